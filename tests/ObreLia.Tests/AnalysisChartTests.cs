using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using ObreLia.EF;
using ObreLia.Model;
using ObreLia.Utility;

namespace ObreLia.Tests
{
    /// <summary>The daily charts of My Analysis and the week number, on rows inserted in a fresh database.</summary>
    public class AnalysisChartTests
    {
        /// <summary>
        /// Day1 and Day3 are two days apart, so each range covers three days and the middle day has
        /// no rows.
        /// </summary>
        private static readonly DateTime Day1 = new DateTime(2024, 3, 4), Day3 = new DateTime(2024, 3, 6);

        private static Chart NewChart()
        {
            var chart = new Chart();
            chart.ChartAreas.Add(new ChartArea());
            return chart;
        }

        /// <summary>
        /// Reads the first Y value of each point in plotting order, so missing or extra zero-filled
        /// days change the array length.
        /// </summary>
        private static double[] Values(Chart chart, string series) => chart.Series[series].Points.Select(p => p.YValues[0]).ToArray();

        /// <summary>
        /// Adds one row per minute from the given time, so "count" is the number of tracked minutes
        /// the charts sum.
        /// </summary>
        private static void AddMinutes(NirvanaDbContext db, DateTime at, int count, string productivity, string category = null)
        {
            for (int i = 0; i < count; i++)
                db.ActiveApplications.Add(new ActiveApplication { ExeName = "app.exe", RecordTs = at.AddMinutes(i), RoundedRecordTs = at.AddMinutes(i), ProductivityClassification = productivity, CategoryClassificationByUser = category });
        }

        [Fact]
        public void TaskbarChartAveragesEachDayAndZeroFillsOnlyTheAllAppsSeries()
        {
            using var database = new TestDatabase();
            using (var db = new NirvanaDbContext())
            {
                db.TaskbarCounts.Add(new TaskbarCount { AppInTaskbarCount = 4, AppInTaskbarUniqueCount = 2, RecordTs = Day1.AddHours(9) });
                db.TaskbarCounts.Add(new TaskbarCount { AppInTaskbarCount = 7, AppInTaskbarUniqueCount = 3, RecordTs = Day1.AddHours(10) });
                // 23:54 on Day3 is still inside the range, so this row is plotted on Day3.
                db.TaskbarCounts.Add(new TaskbarCount { AppInTaskbarCount = 30, AppInTaskbarUniqueCount = 9, RecordTs = Day3.AddHours(23.9) });
                // Midnight after Day3 falls outside the range, so 99 must not appear in either
                // series.
                db.TaskbarCounts.Add(new TaskbarCount { AppInTaskbarCount = 99, AppInTaskbarUniqueCount = 99, RecordTs = Day3.AddDays(1) });
                db.SaveChanges();
            }
            var chart = NewChart();

            ProgramCommonFn.LoadDailyTaskbarChart(Day1, Day3, ref chart);

            // Day1 is (4 + 7) / 2 = 5.5. The empty middle day is plotted as 0 in this series.
            Assert.Equal(new[] { 5.5, 0, 30 }, Values(chart, "Apps in taskbar"));
            // The unique series has no zero fill, so it has only two points: (2 + 3) / 2 = 2.5 and
            // 9.
            Assert.Equal(new[] { 2.5, 9 }, Values(chart, "Unique apps in taskbar"));
            Assert.Equal(Day1.ToOADate(), chart.Series["Apps in taskbar"].Points[0].XValue);
            Assert.Equal(0, chart.ChartAreas[0].AxisY.Minimum);
            // In every chart test the maximum is the largest plotted value plus 10: here 30 + 10.
            Assert.Equal(40, chart.ChartAreas[0].AxisY.Maximum);
        }

        [Fact]
        public void ProductivityChartSumsTheMinutesOfEachClassPerDay()
        {
            using var database = new TestDatabase();
            using (var db = new NirvanaDbContext())
            {
                AddMinutes(db, Day1.AddHours(9), 3, "Highly-productive");
                AddMinutes(db, Day1.AddHours(11), 2, "Unproductive");
                AddMinutes(db, Day1.AddHours(12), 1, "Moderately-productive");
                AddMinutes(db, Day1.AddHours(13), 4, "Personal");
                // The two minutes at 23:30 and 23:31 both fall on Day3.
                AddMinutes(db, Day3.AddHours(23.5), 2, "Highly-productive");
                db.SaveChanges();
            }
            var chart = NewChart();

            ProgramCommonFn.LoadDailyProductivityChart(Day1, Day3, ref chart);

            // Series come in the fixed class order, not in the order the rows were inserted.
            Assert.Equal(new[] { "Highly-productive", "Moderately-productive", "Unproductive", "Personal" }, chart.Series.Select(s => s.Name));
            Assert.Equal(new double[] { 3, 0, 2 }, Values(chart, "Highly-productive"));
            Assert.Equal(new double[] { 1, 0, 0 }, Values(chart, "Moderately-productive"));
            Assert.Equal(new double[] { 2, 0, 0 }, Values(chart, "Unproductive"));
            Assert.Equal(new double[] { 4, 0, 0 }, Values(chart, "Personal"));
            Assert.Equal(14, chart.ChartAreas[0].AxisY.Maximum);
        }

        [Fact]
        public void CategoryChartHasOneZeroFilledSeriesPerUserCategory()
        {
            using var database = new TestDatabase();
            using (var db = new NirvanaDbContext())
            {
                db.CategoryClassificationByUsers.Add(new CategoryClassificationByUser { CategoryClassification = "Work" });
                db.CategoryClassificationByUsers.Add(new CategoryClassificationByUser { CategoryClassification = "Study" });
                AddMinutes(db, Day1.AddHours(9), 3, "Highly-productive", "Work");
                // "Other" has no row among the user categories, so its two minutes get no series.
                AddMinutes(db, Day1.AddHours(10), 2, "Personal", "Other");
                AddMinutes(db, Day3.AddHours(20), 12, "Highly-productive", "Study");
                db.SaveChanges();
            }
            var chart = NewChart();

            ProgramCommonFn.LoadDailyCategoryChart(Day1, Day3, ref chart);

            // Sorted because this test does not fix the series order.
            Assert.Equal(new[] { "Study", "Work" }, chart.Series.Select(s => s.Name).OrderBy(n => n));
            Assert.Equal(new double[] { 3, 0, 0 }, Values(chart, "Work"));
            Assert.Equal(new double[] { 0, 0, 12 }, Values(chart, "Study"));
            // 12 + 10.
            Assert.Equal(22, chart.ChartAreas[0].AxisY.Maximum);
        }

        [Fact]
        public void CategoryChartWithoutUserCategoriesStaysEmpty()
        {
            using var database = new TestDatabase();
            var chart = NewChart();

            // With no user categories there are no series, and the maximum falls back to 0 + 10.
            ProgramCommonFn.LoadDailyCategoryChart(Day1, Day1, ref chart);

            Assert.Empty(chart.Series);
            Assert.Equal(10, chart.ChartAreas[0].AxisY.Maximum);
        }

        /// <summary>
        /// ISO 8601 weeks. 2019-12-30 is week 1 of 2020 because that week's Thursday is 2020-01-02.
        /// 2021-01-03 belongs to the week of Thursday 2020-12-31, which is week 53. 2022-01-01
        /// belongs to the week of 2021-12-30, which is week 52.
        /// </summary>
        [Theory]
        [InlineData("2024-06-15", 24)]
        [InlineData("2024-01-01", 1)]
        [InlineData("2019-12-30", 1)]
        [InlineData("2020-12-31", 53)]
        [InlineData("2021-01-03", 53)]
        [InlineData("2022-01-01", 52)]
        [InlineData("2021-01-04", 1)]
        public void WeekNumberCountsMondayWeeksInTheYearOfTheirThursday(string date, int week)
        {
            Assert.Equal(week, ProgramCommonFn.GetWeekNumber(DateTime.Parse(date, System.Globalization.CultureInfo.InvariantCulture)));
        }
    }
}
