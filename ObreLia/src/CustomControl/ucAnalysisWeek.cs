/*
 * Shows one Monday-to-Sunday week of tracked activity. The week's bounds are kept in two fields
 * that the constructor, the previous/next handlers and the this-week handler set. Each of them
 * then calls LoadMyData. LoadMyData queries the database for that range and builds hourly, per-app
 * and per-category sums. It then draws three charts and fills the total labels. A static
 * five-minute timer separately checks that the current year has its archive table and creates one
 * when it is missing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Timers;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Microsoft.EntityFrameworkCore;
using Microsoft.Win32;
using ObreLia.GraphRelatedFn;
using ObreLia.Utility;

namespace ObreLia.CustomControl
{
    public partial class ucAnalysisWeek : UserControl
    {
        // Track the week's boundaries
        private DateTime _startOfWeek;
        private DateTime _endOfWeek;
        /// <summary>
        /// Static, so one field is shared by every instance of the control; the constructor assigns
        /// it.
        /// </summary>
        public static System.Timers.Timer tmr5Min;  // 5 min timer
     
        /// <summary>
        /// Compares the current year as text with the archived year list and creates that year's
        /// table only when it is absent, so later ticks in the same year create nothing.
        /// </summary>
        private void tmr5Min_Timer(object? sender, ElapsedEventArgs e)
        {
            List<string> yearList = DatabaseAccess.GetArchYear();
            string yr =  DateTime.Now.Year.ToString();
            if (!yearList.Contains(yr))
                DatabaseAccess.CreateLastLogTableVar(yr);
        }

        // Function to get start of the week
        private DateTime GetStartOfWeek(DateTime dt)
        {
            // Calculate the start of the week
            int daysToSubtract;
            // DayOfWeek runs from Sunday = 0 to Saturday = 6, so Wednesday (3) subtracts 2 to
            // reach Monday; Sunday would give -1 and land on the next Monday, hence the fixed 6.
            if (dt.DayOfWeek == DayOfWeek.Sunday)
                daysToSubtract = 6;
            else
                daysToSubtract = (int)dt.DayOfWeek - 1;
            // The start is the Monday at midnight, so the first hours of the week are included.
            DateTime startOfWeek = dt.Date.Subtract(TimeSpan.FromDays(daysToSubtract));
            return startOfWeek;
        }

        // Function to end of the week
        private DateTime GetEndOfWeek(DateTime dt)
        {
            // Calculate the start of the week
            DateTime startOfWeek = GetStartOfWeek(dt);
            // Calculate the end of the week by adding 6 days to the start of the week
            DateTime endOfWeek1 = startOfWeek.AddDays(6);

            // Monday plus 6 days gives the Sunday of the same week, at midnight; the reads take
            // the range by whole days, so Sunday is counted to its end.
            return endOfWeek1;
        }



        /// <summary>
        /// Takes both bounds from one DateTime.Now reading, so they fall in the same week even if
        /// midnight passes during construction.
        /// </summary>
        public ucAnalysisWeek()
        {
            InitializeComponent();

            DateTime startOfWeek;
            DateTime endOfWeek;

            DateTime now = DateTime.Now;

            startOfWeek = GetStartOfWeek(now);

            endOfWeek = GetEndOfWeek(now);

            _startOfWeek = startOfWeek;
            _endOfWeek = endOfWeek;

            LoadMyData();

            (string a, string b) = GraphFn.getTotalTimeWorkedAndAvgTime(_startOfWeek, _endOfWeek);

            lblTotal.Text = a;
            lblAvgDaily.Text = b;

            // 300000 ms is five minutes; Elapsed is hooked before Start so the first tick is
            // handled.
            tmr5Min = new System.Timers.Timer(300000); // 5 mins
           // Hook up the Elapsed event for the timer.
            tmr5Min.Elapsed += this.tmr5Min_Timer;
            tmr5Min.Start();
        }

        // Move to previous week
        private void PictureBox1_Click(object sender, EventArgs e)
        {
            // Moving both bounds by exactly seven days keeps them on a Monday and a Sunday without
            // recomputing them.
            _startOfWeek = _startOfWeek.AddDays(-7);
            _endOfWeek = _endOfWeek.AddDays(-7);
            LoadMyData();
        }

        // Move to next week
        private void PictureBox2_Click(object sender, EventArgs e)
        {
            _startOfWeek = _startOfWeek.AddDays(7);
            _endOfWeek = _endOfWeek.AddDays(7);
            LoadMyData();
        }

        public void LoadMyData()
        {
            HashSet<string> appsSet = DatabaseAccess.GetDistinctAppsName();
            SingleRunMetrics queryResult = new SingleRunMetrics();
            AppDBSchema[] singleRunForEachApp;
            List<TimeTracker> hourlyTimeslots = new List<TimeTracker>();
            List<SingleRunMetrics> dailySums = new List<SingleRunMetrics>();
            List<NWS> sW = new List<NWS>();
            List<NWS> sTI = new List<NWS>();
            List<NWS> sTB = new List<NWS>();
            List<NWS> sCB = new List<NWS>();
            List<NWS> sOB = new List<NWS>();

            // GetSumForEachApp takes an array, so the set is copied; the order follows the set's
            // enumeration.
            string[] apps = new string[appsSet.Count];
            int i = 0;
            foreach (string app in appsSet)
            {
                apps[i++] = app;
            }

            dailySums = DatabaseAccess.GetSumForEachApp(_startOfWeek, _endOfWeek, apps);

            singleRunForEachApp = DatabaseAccess.GetAggregateUptoTime(_startOfWeek, _endOfWeek);
            queryResult = Helper.WeeklyApp(_startOfWeek, _endOfWeek);
            hourlyTimeslots = Helper.GenerateHourlyTimeSlots();
            // The result isn't assigned, so LoadGraph1 relies on this call writing the buckets
            // into hourlyTimeslots.
            Helper.GetTimeBuckets(singleRunForEachApp, hourlyTimeslots);

            (sTI, sTB, sCB, sOB) = GraphFn.GetDailyTimeSums(dailySums, _startOfWeek, _endOfWeek);
            // Built from the four category lists, so it must come after GetDailyTimeSums.
            sW = GraphFn.GetDailyCount(sTI, sTB, sCB, sOB);
            GraphFn.LoadGraph1(chartCP3, hourlyTimeslots);
            GraphFn.LoadGraph2(chartCP1,  queryResult, _startOfWeek, _endOfWeek);
            GraphFn.LoadGraph3(chartCP2, sW, sTI, sTB, sCB, sOB);
            (string a, string b) = GraphFn.getTotalTimeWorkedAndAvgTime(_startOfWeek, _endOfWeek);

            lblTotal.Text = a;
            lblAvgDaily.Text =  b;

            // Each label shows the week's total of timespent for one category list.
            lblCalendar.Text = GraphFn.FormatTimeSpan(sTI.Sum(item => item.timespent));
            lblEmail.Text = GraphFn.FormatTimeSpan(sTB.Sum(item => item.timespent));
            lblConference.Text = GraphFn.FormatTimeSpan(sCB.Sum(item => item.timespent));

            lblSM.Text = GraphFn.FormatTimeSpan(sOB.Sum(item => item.timespent));
        }

        private void Label5_Click(object sender, EventArgs e)
        {
            // Resets the view to the week that contains today.
            _startOfWeek = DateTime.Now;
            _startOfWeek = GetStartOfWeek(_startOfWeek);
            _endOfWeek = GetEndOfWeek(DateTime.Now);
            LoadMyData();
        }

        private void lblTimeType_Click(object sender, EventArgs e)
        {
            Control btn = sender as Control;

            // Toggles between White and Lavender; any other background colour becomes White before
            // the data is reloaded.
            if(btn.BackColor == Color.White) 
                btn.BackColor = Color.Lavender;
            else
                btn.BackColor = Color.White;

            LoadMyData();
        }

        private void ucAnalysisWeek_Load(object sender, EventArgs e)
        {
            // The hand cursor is set on load and goes back to the default when the mouse leaves
            // the control.
            this.Cursor = Cursors.Hand;
        }

        private void ucAnalysisWeek_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }
    }
}
