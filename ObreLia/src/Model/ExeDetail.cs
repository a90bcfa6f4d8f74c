namespace ObreLia.Model
{
    /// <summary>
    /// An application the tracker has seen, with the classes the user gave it in Settings.
    /// </summary>
    public class ExeDetail
    {
        public int Id { get; set; }
        public string ExeName { get; set; }
        public bool? IgnoreThisApp { get; set; }
        public string ProductivityClassification { get; set; }
        public string CategoryClassificationByUser { get; set; }
        public string CustomName { get; set; }
    }
}
