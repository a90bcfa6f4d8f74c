using System;

namespace ObreLia.GraphRelatedFn
{
    /// <summary>A run: an application kept in the foreground for consecutive tracked minutes.</summary>
    public class AppDBSchema
    {
        public string AppName { get; set; }
        public DateTime Start { get; set; }
        public int Minutes { get; set; }
    }
}
