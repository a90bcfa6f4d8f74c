using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using ObreLia.EF;
using ObreLia.GraphRelatedFn;
using ObreLia.Model;

namespace ObreLia.Utility
{
    /// <summary>
    /// The week view's reads of ActiveApplications, where each row is one tracked minute. That one
    /// table is the log of every year.
    /// </summary>
    public static class DatabaseAccess
    {
        /// <summary>The years that have tracked minutes in the log.</summary>
        public static List<string> GetArchYear()
        {
            using var db = new NirvanaDbContext();
            return db.ActiveApplications.Select(a => a.RoundedRecordTs.Year).Distinct().ToList()
                     .OrderBy(year => year).Select(year => year.ToString()).ToList();
        }

        /// <summary>
        /// The log has no table per year, so this makes sure the one log table exists by bringing the
        /// schema up to date; an up-to-date database is left as it is.
        /// </summary>
        public static void CreateLastLogTableVar(string year)
        {
            using var db = new NirvanaDbContext();
            db.Database.Migrate();
        }

        /// <summary>Every application name the tracker has recorded.</summary>
        public static HashSet<string> GetDistinctAppsName()
        {
            using var db = new NirvanaDbContext();
            return new HashSet<string>(db.ActiveApplications.Select(a => a.ExeName).Distinct().ToList());
        }

        /// <summary>The minutes of each of the given applications on each day from start to end, by productivity class.</summary>
        public static List<SingleRunMetrics> GetSumForEachApp(DateTime start, DateTime end, string[] apps)
        {
            using var db = new NirvanaDbContext();
            // A list: an array's Contains in the query binds to the span overload, which EF cannot evaluate.
            var names = apps.ToList();
            return RowsInRange(db, start, end).Where(a => names.Contains(a.ExeName))
                .Select(a => new { a.ExeName, a.RoundedRecordTs, a.ProductivityClassification }).ToList()
                .GroupBy(a => new { a.ExeName, a.RoundedRecordTs.Date, a.ProductivityClassification })
                .Select(g => new SingleRunMetrics
                             {
                                 AppName = g.Key.ExeName,
                                 Day = g.Key.Date,
                                 ProductivityClassification = g.Key.ProductivityClassification,
                                 Minutes = g.Count()
                             })
                .ToList();
        }

        /// <summary>The runs from start to end: consecutive minutes of one application make one run.</summary>
        public static AppDBSchema[] GetAggregateUptoTime(DateTime start, DateTime end)
        {
            using var db = new NirvanaDbContext();
            var runs = new List<AppDBSchema>();
            foreach (var row in RowsInRange(db, start, end).OrderBy(a => a.RoundedRecordTs).ThenBy(a => a.Id)
                                                    .Select(a => new { a.ExeName, a.RoundedRecordTs }).ToList())
            {
                var last = runs.LastOrDefault();
                if (last != null && last.AppName == row.ExeName && last.Start.AddMinutes(last.Minutes) == row.RoundedRecordTs)
                    last.Minutes++;
                else
                    runs.Add(new AppDBSchema { AppName = row.ExeName, Start = row.RoundedRecordTs, Minutes = 1 });
            }
            return runs.ToArray();
        }

        /// <summary>The tracked minutes of the days from start to end, both days included.</summary>
        internal static IQueryable<ActiveApplication> RowsInRange(NirvanaDbContext db, DateTime start, DateTime end)
        {
            DateTime from = start.Date, to = end.Date.AddDays(1);
            return db.ActiveApplications.Where(a => a.RoundedRecordTs >= from && a.RoundedRecordTs < to);
        }
    }
}
