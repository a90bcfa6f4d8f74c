using System.Data.Common;
using System.IO;
using System.Reflection;
using System.Windows.Forms.DataVisualization.Charting;
using ObreLia.CustomControl;
using ObreLia.EF;
using ObreLia.GraphRelatedFn;
using ObreLia.Model;

namespace ObreLia.Tests
{
    public class AnalysisViewTests
    {
        /// <summary>
        /// A leap day, so the month test also covers a 29-day February.
        /// </summary>
        private static readonly DateTime Day = new DateTime(2024, 2, 29);

        /// <summary>Inserts one tracked minute: its taskbar row and its foreground-application row.</summary>
        private static void Track(DateTime at, int apps = 3, string productivity = "Highly-productive", string category = "Work")
        {
            using var db = new NirvanaDbContext();
            // Each tracked minute writes a taskbar row and a foreground row at the same time, so
            // both chart families see it.
            db.TaskbarCounts.Add(new TaskbarCount { AppInTaskbarCount = apps, AppInTaskbarUniqueCount = apps, RecordTs = at, RoundedRecordTs = at });
            db.ActiveApplications.Add(new ActiveApplication { ExeName = "editor", RecordTs = at, RoundedRecordTs = at, ProductivityClassification = productivity, CategoryClassificationByUser = category });
            db.SaveChanges();
        }

        /// <summary>
        /// These helpers reach private members by name. If a member is renamed in the controls,
        /// GetField or GetMethod returns null and the test fails with a NullReferenceException.
        /// </summary>
        private static T Field<T>(object view, string name) => (T)view.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
        private static void SetField(object view, string name, object value) => view.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(view, value);
        private static void Call(object view, string name, params object[] args) => view.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, args);
        private static string Text(object view, string label) => Field<Label>(view, label).Text;
        private static double[] Ys(object view, string chart, string series) => Field<Chart>(view, chart).Series[series].Points.Select(p => p.YValues[0]).ToArray();

        private static void AddCategories(params string[] names)
        {
            using var db = new NirvanaDbContext();
            db.CategoryClassificationByUsers.AddRange(names.Select(name => new CategoryClassificationByUser { CategoryClassification = name }));
            db.SaveChanges();
        }

        [Fact]
        public void DayView_LoadMyData_ShowsTheSelectedDayAndMovesByADay()
        {
            using var database = new TestDatabase();
            AddCategories("Work", "Mail");
            Track(Day.AddHours(9), apps: 4);
            Track(Day.AddHours(9).AddMinutes(1), apps: 6);
            Track(Day.AddHours(17.5), apps: 2, productivity: "Unproductive", category: "Mail");
            Track(Day.AddDays(1).AddHours(8));
            // The view sits in a shown form, so the update from the other thread has a window to
            // reach.
            using var host = new Form();
            var view = new ucAnalysisDay();
            host.Controls.Add(view);
            host.Show();

            // Sets the date directly instead of going through the control's own navigation.
            SetField(view, "selectedDate", Day);
            Call(view, "LoadMyData");

            Assert.Equal(Day.ToString("dddd, d MMMM yyyy"), Text(view, "lblDate"));
            // Three minutes on one day worked: two Highly-productive minutes and one Unproductive
            // minute.
            Assert.Equal(new[] { "0h 3m", "0h 3m", "0h 2m", "0h 1m" },
                new[] { "lblTotalTimeWorked", "lblAverageTime", "lblProductiveTime", "lblNonProductiveTime" }.Select(l => Text(view, l)));
            // One point for the day: (4 + 6 + 2) / 3 = 4.
            Assert.Equal(new[] { 4d }, Ys(view, "chartMain", "Apps in taskbar"));
            Assert.Equal(new[] { 2d }, Ys(view, "chartProductivity", "Highly-productive"));
            Assert.Equal(new[] { 1d }, Ys(view, "chartProductivity", "Unproductive"));
            // Work covers the two 9:00 minutes, Mail the 17:30 minute.
            Assert.Equal(new[] { 2d, 1d }, new[] { "Work", "Mail" }.Select(c => Ys(view, "chartCategory", c).Single()));

            Call(view, "picNext_Click", null, EventArgs.Empty);
            Assert.Equal(Day.AddDays(1).ToString("dddd, d MMMM yyyy"), Text(view, "lblDate"));
            Assert.Equal("0h 1m", Text(view, "lblTotalTimeWorked"));

            // The 5-minute reload comes from a pool thread and reaches the labels through the UI thread.
            Track(Day.AddDays(1).AddHours(9));
            // A plain thread stands in for the timer's pool thread. Join only waits for the call
            // to return, not for the labels.
            var timerThread = new Thread(() => Call(view, "Tmr5Min_Elapsed", null, null));
            timerThread.Start();
            timerThread.Join();
            // The label still shows the old value because the update waits on the UI thread's
            // message queue.
            Assert.Equal("0h 1m", Text(view, "lblTotalTimeWorked"));
            // Pumping runs the queued update, which now counts the 8:00 and 9:00 minutes of the
            // next day.
            Application.DoEvents();
            Assert.Equal("0h 2m", Text(view, "lblTotalTimeWorked"));
        }

        [Fact]
        public void MonthView_LoadMyData_CoversTheWholeMonthAndMovesByAMonth()
        {
            using var database = new TestDatabase();
            AddCategories("Work");
            Track(new DateTime(2024, 2, 1, 9, 0, 0), apps: 2);
            Track(new DateTime(2024, 2, 1, 9, 1, 0), apps: 4);
            Track(new DateTime(2024, 2, 29, 18, 0, 0), apps: 5, productivity: "Personal");
            Track(new DateTime(2024, 3, 1, 9, 0, 0));
            // Not hosted, because this test makes no call from another thread.
            var view = new ucAnalysisMonth();

            SetField(view, "startDate", new DateTime(2024, 2, 1));
            SetField(view, "endDate", new DateTime(2024, 2, 29));
            Call(view, "LoadMyData");

            Assert.Equal(new DateTime(2024, 2, 1).ToString("MMMM yyyy"), Text(view, "lblMonth"));
            // Three minutes over two days worked: 1.5 is shown as 1m. The Personal minute counts
            // as non-productive.
            Assert.Equal(new[] { "0h 3m", "0h 1m", "0h 2m", "0h 1m" },
                new[] { "lblTotalTimeWorked", "lblAverageTime", "lblProductiveTime", "lblNonProductiveTime" }.Select(l => Text(view, l)));
            var main = Ys(view, "chartMain", "Apps in taskbar");
            // One point per day of February 2024, including the days without rows.
            Assert.Equal(29, main.Length);
            // 1 February: (2 + 4) / 2 = 3.
            Assert.Equal(3d, main[0]);
            Assert.Equal(5d, main[28]);
            Assert.Equal(3d, Ys(view, "chartCategory", "Work").Sum());

            // January has no rows, so every figure is zero, but the chart still gets one point for
            // each of its 31 days.
            Call(view, "picPrevious_Click", null, EventArgs.Empty);
            Assert.Equal(new DateTime(2024, 1, 1).ToString("MMMM yyyy"), Text(view, "lblMonth"));
            Assert.Equal("0h 0m", Text(view, "lblTotalTimeWorked"));
            Assert.Equal(31, Ys(view, "chartMain", "Apps in taskbar").Length);
        }

        /// <summary>
        /// 2024-03-03 is a Sunday, so with a Monday start it belongs to the week of 26 February.
        /// The time of day is always cut to midnight.
        /// </summary>
        [Theory]
        [InlineData("2024-02-29 15:30", DayOfWeek.Monday, "2024-02-26")]
        [InlineData("2024-03-03 08:00", DayOfWeek.Monday, "2024-02-26")]
        [InlineData("2024-02-26 23:59", DayOfWeek.Monday, "2024-02-26")]
        [InlineData("2024-02-29 00:00", DayOfWeek.Sunday, "2024-02-25")]
        public void StartOfWeek_IsMidnightOfTheWeeksFirstDay(string date, DayOfWeek first, string expected)
        {
            Assert.Equal(DateTime.Parse(expected), DateTime.Parse(date).StartOfWeek(first));
        }

        [Fact]
        public void FirstDayOfMonth_IsMidnightOfTheFirst()
        {
            Assert.Equal(new DateTime(2024, 2, 1), new DateTime(2024, 2, 29, 15, 30, 0).FirstDayOfMonth());
        }

        [Fact]
        public void TotalAndAverageText_CountTrackedMinutesThroughTheLastDayAveragedOverDaysWorked()
        {
            using var database = new TestDatabase();
            // 90 minutes on the day before, 1 minute at 23:30 on Day, and 1 minute at midnight
            // after Day that lies outside the range.
            for (int minute = 0; minute < 90; minute++) Track(Day.AddDays(-1).AddHours(9).AddMinutes(minute));
            Track(Day.AddHours(23.5));
            Track(Day.AddDays(1));

            // 91 minutes in total. Averaged over 2 days worked, 45.5 is shown as 45m.
            Assert.Equal(Tuple.Create("1h 31m", "0h 45m"), GraphFn.getTotalTimeWorkedAndAvgTime(Day.AddDays(-1), Day));
            // A range with no rows gives zeros rather than a division by zero.
            Assert.Equal(Tuple.Create("0h 0m", "0h 0m"), GraphFn.getTotalTimeWorkedAndAvgTime(Day.AddDays(-9), Day.AddDays(-8)));
        }

        [Fact]
        public void DayAndRangeTimes_AreTheFirstAndLastMinutesAndTheirAverages()
        {
            using var database = new TestDatabase();
            Track(Day.AddHours(9));
            Track(Day.AddHours(17));
            Track(Day.AddHours(12));
            Track(Day.AddDays(1).AddHours(11));
            Track(Day.AddDays(1).AddHours(19));

            // Any time within the day selects it. Start and end are the earliest and latest
            // minutes, whatever order they were inserted in.
            Assert.Equal(Tuple.Create<TimeSpan?, TimeSpan?>(TimeSpan.FromHours(9), TimeSpan.FromHours(17)), GraphFn.GetDayStartEndTime(Day.AddHours(13)));
            // A day with no rows gives a null pair.
            Assert.Equal(Tuple.Create<TimeSpan?, TimeSpan?>(null, null), GraphFn.GetDayStartEndTime(Day.AddDays(2)));
            // (9 + 11) / 2 = 10 and (17 + 19) / 2 = 18.
            Assert.Equal(Tuple.Create<TimeSpan?, TimeSpan?>(TimeSpan.FromHours(10), TimeSpan.FromHours(18)), GraphFn.GetAverageStartEndTime(Day, Day.AddDays(1)));
            // An empty range gives zeros here, not nulls as for a single day.
            Assert.Equal(Tuple.Create<TimeSpan?, TimeSpan?>(TimeSpan.Zero, TimeSpan.Zero), GraphFn.GetAverageStartEndTime(Day.AddDays(5), Day.AddDays(6)));
        }

        [Fact]
        public void FamilyQueries_ThrowTheDatabaseErrorAfterTheirCleanup()
        {
            using var database = new TestDatabase();
            // Without the database file, every query fails. ThrowsAny accepts any DbException
            // subtype.
            File.Delete(database.Path);

            Assert.ThrowsAny<DbException>(() => GraphFn.getTotalTimeWorkedAndAvgTime(Day, Day));
            Assert.ThrowsAny<DbException>(() => GraphFn.GetAverageStartEndTime(Day, Day));
            Assert.ThrowsAny<DbException>(() => GraphFn.GetDayStartEndTime(Day));
        }

        /// <summary>
        /// Hours are shown without a leading zero. 00:xx is shown as 12 AM and noon as 12 PM. A
        /// null time is shown as "N/A".
        /// </summary>
        [Theory]
        [InlineData(null, "N/A")]
        [InlineData("00:05", "12:05 AM")]
        [InlineData("09:07", "9:07 AM")]
        [InlineData("11:59", "11:59 AM")]
        [InlineData("12:00", "12:00 PM")]
        [InlineData("23:30", "11:30 PM")]
        public void TimeOfDayText_IsTwelveHourClock(string time, string expected)
        {
            Assert.Equal(expected, GraphFn.FormatTimeOfDay(time == null ? null : TimeSpan.Parse(time)));
        }
    }
}
