using System;
using System.Collections.Generic;
using System.Linq;
using ObreLia.EF;
using ObreLia.GraphRelatedFn;

namespace ObreLia.Utility
{
    /// <summary>The week view's aggregates: minutes per application and per hour of the day.</summary>
    public static class Helper
    {
        /// <summary>The minutes of each application over the days from start to end.</summary>
        public static SingleRunMetrics WeeklyApp(DateTime start, DateTime end)
        {
            using var db = new NirvanaDbContext();
            var byApp = DatabaseAccess.RowsInRange(db, start, end)
                                      .GroupBy(a => a.ExeName)
                                      .Select(g => new { App = g.Key, Minutes = g.Count() })
                                      .ToDictionary(g => g.App, g => g.Minutes);
            return new SingleRunMetrics { Day = start.Date, Minutes = byApp.Values.Sum(), MinutesByApp = byApp };
        }

        /// <summary>One empty slot for each hour of the day, 0 to 23.</summary>
        public static List<TimeTracker> GenerateHourlyTimeSlots()
        {
            return Enumerable.Range(0, 24).Select(hour => new TimeTracker { Hour = hour }).ToList();
        }

        /// <summary>Adds each run's minutes to the slots of the hours it covers, split at each hour's end.</summary>
        public static void GetTimeBuckets(AppDBSchema[] runs, List<TimeTracker> slots)
        {
            foreach (var run in runs)
            {
                DateTime from = run.Start, to = run.Start.AddMinutes(run.Minutes);
                while (from < to)
                {
                    DateTime hourEnd = from.Date.AddHours(from.Hour + 1);
                    DateTime until = hourEnd < to ? hourEnd : to;
                    slots[from.Hour].Minutes += (until - from).TotalMinutes;
                    from = until;
                }
            }
        }
    }
}
