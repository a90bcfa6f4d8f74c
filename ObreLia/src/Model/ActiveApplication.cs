using System;

namespace ObreLia.Model
{
    /// <summary>
    /// One minute of use of the application in the foreground, as the one-minute tracker records it.
    /// </summary>
    public class ActiveApplication
    {
        public int Id { get; set; }
        public string ExeName { get; set; }
        public DateTime RecordTs { get; set; }
        public DateTime RoundedRecordTs { get; set; }
        public string ProductivityClassification { get; set; }
        public string CategoryClassificationByUser { get; set; }
    }
}
