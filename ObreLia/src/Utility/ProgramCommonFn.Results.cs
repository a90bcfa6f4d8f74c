using System;
using System.Collections.Generic;
using System.Linq;
using ObreLia.EF;
using ObreLia.GraphRelatedFn;

namespace ObreLia.Utility
{
    public partial class ProgramCommonFn
    {
        /// <summary>
        /// Recomputes the results from the tracked data: per day the tracked minutes (one
        /// ActiveApplications row each), the Highly-productive ones among them and the average count
        /// of open applications; then the weeks and months of those days. Each is checked against
        /// the logged user's goals.
        /// </summary>
        public static void RefreshResults()
        {
            using var db = new NirvanaDbContext();
            // EF Core 3.1 cannot translate these groupings for SQLite, so rows are grouped in memory.
            var minutes = db.ActiveApplications.Select(a => new { a.RoundedRecordTs, a.ProductivityClassification }).ToList();
            var openApps = db.TaskbarCounts.Where(t => t.RoundedRecordTs != null).Select(t => new { t.RoundedRecordTs, t.AppInTaskbarCount }).ToList()
                .GroupBy(t => t.RoundedRecordTs.Value.Date)
                .ToDictionary(g => g.Key, g => g.Average(t => t.AppInTaskbarCount));
            var days = new List<Model.ModelResult>();
            foreach (var day in minutes.GroupBy(a => a.RoundedRecordTs.Date).OrderBy(g => g.Key))
            {
                var result = ResultCalculation.CreateResult(day.Key, day.Count(), day.Count(a => a.ProductivityClassification == "Highly-productive"));
                result.AvgOpenApp = openApps.TryGetValue(day.Key, out double average) ? (int)Math.Round(average) : 0;
                days.Add(result);
            }
            var daily = ResultCalculation.Daily(days);
            staticCl.liModelResultsWeek = ResultCalculation.Weekly(daily);
            staticCl.liModelResultsMonth = ResultCalculation.Monthly(daily);
            staticCl.liModelResultsDay = daily;
            staticCl.liModelResults = daily;
        }
    }
}
