using System.Reflection;
using System.Windows.Forms.DataVisualization.Charting;
using ObreLia.CustomControl;
using ObreLia.EF;
using ObreLia.GraphRelatedFn;
using ObreLia.Model;
using ObreLia.Utility;

namespace ObreLia.Tests
{
    public class WeekViewTests
    {
        /// <summary>
        /// Sunday (0) goes back 6 days and Monday (1) goes back 0, so the week runs from Monday to
        /// Sunday.
        /// </summary>
        private static readonly DateTime Monday = DateTime.Today.AddDays(-(((int)DateTime.Today.DayOfWeek + 6) % 7));

        /// <summary>Adds one tracked minute per time given, all of one application and class, as the tracker does.</summary>
        private static void Track(string app, string productivity, params DateTime[] minutes)
        {
            using var db = new NirvanaDbContext();
            foreach (var minute in minutes)
            {
                // The minutes given are already whole, so they also serve as the rounded times.
                db.ActiveApplications.Add(new ActiveApplication { ExeName = app, RecordTs = minute, RoundedRecordTs = minute, ProductivityClassification = productivity });
                db.TaskbarCounts.Add(new TaskbarCount { AppInTaskbarCount = 1, AppInTaskbarUniqueCount = 1, RecordTs = minute, RoundedRecordTs = minute });
            }
            db.SaveChanges();
        }

        private static DateTime[] Minutes(DateTime from, int count) => Enumerable.Range(0, count).Select(i => from.AddMinutes(i)).ToArray();

        private static T Private<T>(ucAnalysisWeek view, string name) =>
            (T)typeof(ucAnalysisWeek).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);

        private static void Click(ucAnalysisWeek view, string handler) =>
            typeof(ucAnalysisWeek).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { null, EventArgs.Empty });

        [Fact]
        public void LoadMyData_ShowsTheCurrentWeekAndMovesByWeeks()
        {
            using var database = new TestDatabase();
            Track("editor.exe", "Highly-productive", Minutes(Monday.AddHours(9), 90));
            // Sunday from 23:50 to 23:59 is still inside the week.
            Track("chat.exe", "Personal", Minutes(Monday.AddDays(6).AddHours(23).AddMinutes(50), 10));
            // The Sunday before falls in the previous week.
            Track("old.exe", "Unproductive", Minutes(Monday.AddDays(-1).AddHours(12), 5));

            using var view = new ucAnalysisWeek();
            // The five-minute check that the year's log exists runs from the start.
            Assert.True(ucAnalysisWeek.tmr5Min.Enabled);
            // The timer is static, so it is stopped here and does not keep running into later
            // tests.
            ucAnalysisWeek.tmr5Min.Stop();

            var perApp = Private<Chart>(view, "chartCP1").Series[0].Points;
            Assert.Equal(new[] { "editor.exe", "chat.exe" }, perApp.Select(p => p.AxisLabel));
            Assert.Equal(new[] { 90d, 10d }, perApp.Select(p => p.YValues[0]));
            // 90 + 10 = 100 minutes; the 100 minutes over the two days that have data give a
            // 50-minute daily average.
            Assert.Equal("1h 40m", Private<Label>(view, "lblTotal").Text);
            Assert.Equal("0h 50m", Private<Label>(view, "lblAvgDaily").Text);
            // lblCalendar shows the 90 Highly-productive minutes, lblSM the 10 Personal ones and
            // lblConference the Unproductive ones.
            Assert.Equal("1h 30m", Private<Label>(view, "lblCalendar").Text);
            Assert.Equal("0h 10m", Private<Label>(view, "lblSM").Text);
            Assert.Equal("0h 0m", Private<Label>(view, "lblConference").Text);

            // One week back, where only old.exe's 5 Unproductive minutes exist.
            Click(view, "PictureBox1_Click");
            Assert.Equal("0h 5m", Private<Label>(view, "lblConference").Text);
            Assert.Equal(new[] { "old.exe" }, Private<Chart>(view, "chartCP1").Series[0].Points.Select(p => p.AxisLabel));

            // Two steps forward lead past the current week into the empty next one.
            Click(view, "PictureBox2_Click");
            Click(view, "PictureBox2_Click");
            Assert.Equal("0h 0m", Private<Label>(view, "lblCalendar").Text);

            // Returns to the current week from any other week.
            Click(view, "Label5_Click");
            Assert.Equal("1h 30m", Private<Label>(view, "lblCalendar").Text);
        }

        [Fact]
        public void DailySums_CountWholeDaysByClassAndApplication()
        {
            using var database = new TestDatabase();
            DateTime tuesday = Monday.AddDays(1), sunday = Monday.AddDays(6);
            Track("a.exe", "Highly-productive", Minutes(Monday, 3));
            Track("a.exe", "Highly-productive", Minutes(tuesday.AddHours(10), 2));
            Track("b.exe", "Highly-productive", Minutes(tuesday.AddHours(11), 4));
            Track("b.exe", "Moderately-productive", Minutes(tuesday.AddHours(12), 1));
            Track("c.exe", "Unproductive", Minutes(sunday.AddHours(23).AddMinutes(59), 1));
            // The minute before Monday and the Monday after Sunday both fall outside the range.
            Track("a.exe", "Personal", Monday.AddMinutes(-1), sunday.AddDays(1));
            // d.exe is not among the apps asked for, so it is left out.
            Track("d.exe", "Personal", Minutes(tuesday, 7));

            var sums = DatabaseAccess.GetSumForEachApp(Monday, sunday, new[] { "a.exe", "b.exe", "c.exe" });
            var (sTI, sTB, sCB, sOB) = GraphFn.GetDailyTimeSums(sums, Monday, sunday);
            var total = GraphFn.GetDailyCount(sTI, sTB, sCB, sOB);

            Assert.Equal(3, sums.Single(s => s.AppName == "a.exe" && s.Day == Monday).Minutes);
            Assert.Equal(Enumerable.Range(0, 7).Select(i => Monday.AddDays(i)), sTI.Select(n => n.Day));
            // Highly-productive per day: Monday 3, and Tuesday 2 + 4 = 6.
            Assert.Equal(new[] { 3, 6, 0, 0, 0, 0, 0 }, sTI.Select(n => n.timespent));
            Assert.Equal(1, sTB[1].timespent);
            Assert.Equal(1, sCB[6].timespent);
            // The Personal minutes are all outside the range or belong to an app that was not
            // asked for.
            Assert.Equal(0, sOB.Sum(n => n.timespent));
            // Tuesday's total is 6 + 1 = 7.
            Assert.Equal(new[] { 3, 7, 0, 0, 0, 0, 1 }, total.Select(n => n.timespent));
        }

        [Fact]
        public void Runs_JoinConsecutiveMinutesAndSplitAtEachHour()
        {
            using var database = new TestDatabase();
            // 10:58 to 11:01 is one run of a.exe; b.exe at 11:02 and a.exe again at 11:05 start
            // new runs.
            Track("a.exe", "Personal", Minutes(Monday.AddHours(10).AddMinutes(58), 4));
            Track("b.exe", "Personal", Monday.AddHours(11).AddMinutes(2));
            Track("a.exe", "Personal", Monday.AddHours(11).AddMinutes(5));

            var runs = DatabaseAccess.GetAggregateUptoTime(Monday, Monday);
            var slots = Helper.GenerateHourlyTimeSlots();
            // Fills the slots in place. Hour 10 gets 10:58 and 10:59 (2). Hour 11 gets 11:00 and
            // 11:01 plus the two single minutes (4).
            Helper.GetTimeBuckets(runs, slots);

            Assert.Equal(new[] { ("a.exe", 4), ("b.exe", 1), ("a.exe", 1) }, runs.Select(r => (r.AppName, r.Minutes)));
            Assert.Equal(Enumerable.Range(0, 24), slots.Select(s => s.Hour));
            Assert.Equal(2, slots[10].Minutes);
            Assert.Equal(4, slots[11].Minutes);
            Assert.Equal(6, slots.Sum(s => s.Minutes));
        }

        [Fact]
        public void FormatTimeSpan_GivesHoursAndMinutes() => Assert.Equal("5h 12m", GraphFn.FormatTimeSpan(312));
    }
}
