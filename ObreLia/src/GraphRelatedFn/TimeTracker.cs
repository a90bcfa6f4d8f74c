namespace ObreLia.GraphRelatedFn
{
    /// <summary>An hour of the day (0-23) and the minutes tracked in it.</summary>
    public class TimeTracker
    {
        public int Hour { get; set; }
        public double Minutes { get; set; }
    }
}
