using System;
using System.Collections.Generic;

namespace ObreLia.GraphRelatedFn
{
    /// <summary>
    /// Tracked minutes: one application's on one day under one productivity class, or, for the
    /// weekly aggregate, the minutes of each application over the range.
    /// </summary>
    public class SingleRunMetrics
    {
        public string AppName { get; set; }
        public DateTime Day { get; set; }
        public string ProductivityClassification { get; set; }
        public int Minutes { get; set; }
        public Dictionary<string, int> MinutesByApp { get; set; } = new Dictionary<string, int>();
    }
}
