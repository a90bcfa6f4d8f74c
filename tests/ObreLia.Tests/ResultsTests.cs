using System.Collections.Generic;
using ObreLia.CustomControl;
using ObreLia.EF;
using ObreLia.Model;
using ObreLia.Utility;

namespace ObreLia.Tests
{
    public class ResultsTests : IDisposable
    {
        /// <summary>
        /// Captured per test instance and restored in Dispose, because the tests replace static
        /// state.
        /// </summary>
        private readonly loggedUser savedUser = staticCl.loggedUserObj;
        private readonly List<ModelResult>[] savedLists = { staticCl.liModelResults, staticCl.liModelResultsDay, staticCl.liModelResultsWeek, staticCl.liModelResultsMonth };

        public ResultsTests()
        {
            // Goals: 50%, and 60 productive minutes for a day or a week, 120 for a month.
            staticCl.loggedUserObj = new loggedUser { ProductivityPercentMinLimit = 50, MinTotHrPerDayLimit = 1, MinTotalHrPerWeekLimit = 1, MinTotalHrPerMonthLimit = 2 };
        }

        public void Dispose()
        {
            staticCl.loggedUserObj = savedUser;
            staticCl.liModelResults = savedLists[0];
            staticCl.liModelResultsDay = savedLists[1];
            staticCl.liModelResultsWeek = savedLists[2];
            staticCl.liModelResultsMonth = savedLists[3];
        }

        /// <summary>
        /// Tracked minutes (total, Highly-productive) and taskbar counts per day: a Saturday and the
        /// Sunday after it (two weeks), a week that spans May and June, and June of an earlier year.
        /// </summary>
        private static void InsertTrackedDays()
        {
            // Each day starts at 9:00. The first Productive minutes are Highly-productive and the
            // rest Moderately-productive. Days without taskbar rows average 0 open apps.
            var days = new (string Day, int Total, int Productive, int[] OpenApps)[]
            {
                ("2023-06-01", 10, 10, new int[0]),
                ("2024-05-18", 80, 60, new[] { 2, 4 }),
                ("2024-05-19", 40, 10, new[] { 5 }),
                ("2024-05-20", 30, 30, new[] { 3 }),
                ("2024-05-31", 10, 10, new int[0]),
                ("2024-06-01", 20, 0, new int[0]),
            };
            using var db = new NirvanaDbContext();
            foreach (var (text, total, productive, openApps) in days)
            {
                var day = DateTime.Parse(text).AddHours(9);
                for (int i = 0; i < total; i++)
                    db.ActiveApplications.Add(new ActiveApplication { ExeName = "app", RecordTs = day.AddMinutes(i), RoundedRecordTs = day.AddMinutes(i), ProductivityClassification = i < productive ? "Highly-productive" : "Moderately-productive" });
                foreach (int count in openApps)
                    db.TaskbarCounts.Add(new TaskbarCount { AppInTaskbarCount = count, RecordTs = day, RoundedRecordTs = day });
            }
            db.SaveChanges();
        }

        private static string[] Show(List<ModelResult> results) =>
            results.Select(r => $"{r.ResultType} {r.dt:yyyy-MM-dd} {r.TotMins} {r.ProdMins} {r.ProdPercent}% {r.AvgOpenApp} {r.ProductivityPass} {r.HourlyPass}").ToArray();

        [Fact]
        public void RefreshResults_GivesOneCheckedResultPerTrackedDay()
        {
            using var database = new TestDatabase();
            InsertTrackedDays();

            ProgramCommonFn.RefreshResults();

            // HourlyPass compares productive minutes, not total minutes, with the limit. On 18 May
            // 60 >= 60 passes, on 20 May 30 < 60 fails. 60 / 80 gives 75%, and (2 + 4) / 2 gives 3
            // open apps.
            Assert.Equal(new[]
            {
                "Daily 2023-06-01 10 10 100% 0 True False",
                "Daily 2024-05-18 80 60 75% 3 True True",
                "Daily 2024-05-19 40 10 25% 5 False False",
                "Daily 2024-05-20 30 30 100% 3 True False",
                "Daily 2024-05-31 10 10 100% 0 True False",
                "Daily 2024-06-01 20 0 0% 0 False False",
            }, Show(staticCl.liModelResultsDay));
            // The combined list is the daily list itself, not a copy.
            Assert.Same(staticCl.liModelResultsDay, staticCl.liModelResults);
        }

        [Fact]
        public void RefreshResults_GroupsWeeksFromSunday()
        {
            using var database = new TestDatabase();
            InsertTrackedDays();

            ProgramCommonFn.RefreshResults();

            // Weeks start on Sunday. 18 May is a Saturday and stays in the week of 12 May. The
            // week of 19 May is 70 minutes with 40 productive: 57%, (5 + 3) / 2 = 4 apps, and 40 <
            // 60 fails. The week of 26 May spans May and June.
            Assert.Equal(new[]
            {
                "Weekly 2023-05-28 10 10 100% 0 True False",
                "Weekly 2024-05-12 80 60 75% 3 True True",
                "Weekly 2024-05-19 70 40 57% 4 True False",
                "Weekly 2024-05-26 30 10 33% 0 False False",
            }, Show(staticCl.liModelResultsWeek));
        }

        [Fact]
        public void RefreshResults_GroupsMonthsByYearAndMonth_AndFollowsAChangedGoal()
        {
            using var database = new TestDatabase();
            InsertTrackedDays();

            ProgramCommonFn.RefreshResults();
            // May 2024: 160 minutes with 110 productive, so 68.75 is shown as 69%. 110 < 120 fails
            // the hourly goal.
            Assert.Equal(new[]
            {
                "Monthly 2023-06-01 10 10 100% 0 True False",
                "Monthly 2024-05-01 160 110 69% 3 True False",
                "Monthly 2024-06-01 20 0 0% 0 False False",
            }, Show(staticCl.liModelResultsMonth));

            // With the month limit at 60, the same 110 minutes pass, so each refresh reads the
            // current goals.
            staticCl.loggedUserObj.MinTotalHrPerMonthLimit = 1;
            ProgramCommonFn.RefreshResults();
            Assert.True(staticCl.liModelResultsMonth[1].HourlyPass);
        }

        /// <summary>
        /// Limits are hours times 60: 300, 600 and 1200 minutes. 294 / 600 = 49% fails the 50%
        /// goal.
        /// </summary>
        [Theory]
        [InlineData("Daily", 600, 294, false, false)]
        [InlineData("Daily", 600, 300, true, true)]
        [InlineData("Weekly", 600, 599, true, false)]
        [InlineData("Weekly", 600, 600, true, true)]
        [InlineData("Monthly", 1200, 1199, true, false)]
        [InlineData("Monthly", 1200, 1200, true, true)]
        [InlineData("Yearly", 600, 0, false, true)] // no period: HourlyPass stays as it was
        public void CheckGoals_PercentAgainstMinimum_MinutesAgainstThePeriodsLimit(string period, int total, int productive, bool productivityPass, bool hourlyPass)
        {
            staticCl.loggedUserObj = new loggedUser { ProductivityPercentMinLimit = 50, MinTotHrPerDayLimit = 5, MinTotalHrPerWeekLimit = 10, MinTotalHrPerMonthLimit = 20 };
            // Flags start opposite to the expected result, so each assert shows that CheckGoals
            // wrote the value. For "Yearly", HourlyPass starts equal, because it must stay
            // untouched.
            var result = new ModelResult { ResultType = period, TotMins = total, ProdMins = productive, ProductivityPass = !productivityPass, HourlyPass = period == "Yearly" ? hourlyPass : !hourlyPass };

            result.CheckGoals();

            Assert.Equal((productivityPass, hourlyPass), (result.ProductivityPass, result.HourlyPass));
        }

        [Fact]
        public void MyResults_ListsEachPeriodWithItsFiguresAndVerdicts()
        {
            var saved = (staticCl.ucMyResultObj, staticCl.ucMyResultsDailyObj, staticCl.ucMyResultsWeeklyObj, staticCl.ucMyResultsMonthlyObj);
            try
            {
                using var database = new TestDatabase();
                InsertTrackedDays();
                ProgramCommonFn.RefreshResults();

                using var results = new ucMyResults();
                // Building ucMyResults fills the static weekly control that is read here.
                var grid = (DataGridView)staticCl.ucMyResultsWeeklyObj.Controls["dgvResults"];
                Assert.Equal(4, grid.Rows.Count);
                // Row 2 is the week of 19 May. Minutes are shown as h:mm (70 becomes "1:10"), and
                // the verdicts as Yes/No.
                Assert.Equal(new object[] { new DateTime(2024, 5, 19).ToString("dd MMM yyyy"), "1:10", "0:40", "57%", 4, "Yes", "No" }, grid.Rows[2].Cells.Cast<DataGridViewCell>().Select(c => c.Value));
            }
            finally
            {
                (staticCl.ucMyResultObj, staticCl.ucMyResultsDailyObj, staticCl.ucMyResultsWeeklyObj, staticCl.ucMyResultsMonthlyObj) = saved;
            }
        }
    }
}
