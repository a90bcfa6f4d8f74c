using System;

namespace ObreLia.GraphRelatedFn
{
    /// <summary>The minutes of one series on one day.</summary>
    public class NWS
    {
        public DateTime Day { get; set; }
        public int timespent { get; set; }
    }
}
