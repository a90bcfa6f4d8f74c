using System;

namespace ObreLia.Model
{
    /// <summary>
    /// How many applications had a visible window at one tracked minute, in all and by distinct name.
    /// </summary>
    public class TaskbarCount
    {
        public int Id { get; set; }
        public int AppInTaskbarCount { get; set; }
        public int AppInTaskbarUniqueCount { get; set; }
        public DateTime? RecordTs { get; set; }
        public DateTime? RoundedRecordTs { get; set; }
    }
}
