/*
 * Shows one calendar month's activity with the same charts and totals as the day view, all rebuilt
 * together by LoadMyData for the range startDate to endDate. The Load handler, not the
 * constructor, first sets the range to the current month. The arrow pictures then replace it with
 * the previous or next month, worked out from endDate by the month helpers. A refresh picture and
 * a five-minute timer reload the current range, and the timer's callback is handed to the UI
 * thread first.
 */
using ObreLia.EF;
using ObreLia.GraphRelatedFn;
using ObreLia.Model;
using ObreLia.Utility;
using System;
using System.ComponentModel;
using System.Timers;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace ObreLia.CustomControl;

public partial class ucAnalysisMonth : UserControl
{
    private string currentView;
    /// <summary>
    /// Once the Load handler has run, startDate is the first of a month at midnight and endDate is
    /// the last day of that same month at midnight; before then both hold DateTime's default value.
    /// </summary>
    private DateTime startDate;
    private DateTime endDate;
    /// <summary>
    /// Static, so each new instance replaces the timer this field refers to.
    /// </summary>
    public static System.Timers.Timer tmr5Min;
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Label lblMonth;
    private System.Windows.Forms.DataVisualization.Charting.Chart chartMain;
    private System.Windows.Forms.FlowLayoutPanel flpTop;
    private System.Windows.Forms.Label lblTotalTimeWorked;
    private System.Windows.Forms.Label lblTotalTimeWorkedCaption;
    private System.Windows.Forms.Label lblAverageTime;
    private System.Windows.Forms.FlowLayoutPanel flpProductive;
    private System.Windows.Forms.Label lblAverageTimeCaption;
    private System.Windows.Forms.Label lblProductiveTime;
    private System.Windows.Forms.Label lblProductiveCaption;
    private System.Windows.Forms.Label lblNonProductiveTime;
    private System.Windows.Forms.DataVisualization.Charting.Chart chartProductivity;
    private System.Windows.Forms.DataVisualization.Charting.Chart chartCategory;
    private System.Windows.Forms.Panel pnlSummary;
    private System.Windows.Forms.PictureBox picPrevious;
    private System.Windows.Forms.Label lblNonProductiveCaption;
    private System.Windows.Forms.PictureBox picNext;
    private System.Windows.Forms.FlowLayoutPanel flpNonProductive;
    private System.Windows.Forms.PictureBox picRefresh;
    private System.Windows.Forms.PictureBox picCalendar;

    public ucAnalysisMonth()
    {
        InitializeComponent();
        tmr5Min = new System.Timers.Timer(300000);
        tmr5Min.Elapsed += Tmr5Min_Elapsed;
        tmr5Min.Start();
    }

    /// <summary>Fills the month label, the three charts and the totals for startDate..endDate, the last day included.</summary>
    private void LoadMyData()
    {
        // The label uses startDate alone, since the range never spans two months.
        lblMonth.Text = startDate.ToString("MMMM yyyy");
        chartMain.Series.Clear();
        ProgramCommonFn.LoadDailyTaskbarChart(startDate, endDate, ref chartMain);
        chartProductivity.Series.Clear();
        ProgramCommonFn.LoadDailyProductivityChart(startDate, endDate, ref chartProductivity);
        chartCategory.Series.Clear();
        ProgramCommonFn.LoadDailyCategoryChart(startDate, endDate, ref chartCategory);
        (string total, string average) = GraphFn.getTotalTimeWorkedAndAvgTime(startDate, endDate);
        lblTotalTimeWorked.Text = total;
        lblAverageTime.Text = average;
        (string productive, string nonProductive) = GraphFn.GetProductiveAndNonProductiveTime(startDate, endDate);
        lblProductiveTime.Text = productive;
        lblNonProductiveTime.Text = nonProductive;
    }

    private void picRefresh_Click(object sender, EventArgs e)
    {
        LoadMyData();
    }

    private void ucAnalysisMonth_Load(object sender, EventArgs e)
    {
        // Now rather than Today is fine here, because both helpers keep only the year and month.
        DateTime now = DateTime.Now;
        startDate = GetFirstDayOfMonth(now);
        endDate = GetLastDayOfMonth(now);
        LoadMyData();
    }

    private void picPrevious_Click(object sender, EventArgs e)
    {
        (DateTime first, DateTime last) = GetPreviousMonth(endDate);
        startDate = first;
        endDate = last;
        LoadMyData();
    }

    private void picNext_Click(object sender, EventArgs e)
    {
        (DateTime first, DateTime last) = GetNextMonth(endDate);
        startDate = first;
        endDate = last;
        LoadMyData();
    }

    private void picNavigation_MouseEnter(object sender, EventArgs e)
    {
        Cursor = Cursors.Hand;
    }

    private void picNavigation_MouseLeave(object sender, EventArgs e)
    {
        Cursor = Cursors.Default;
    }

    /// <summary>
    /// Runs on a timer thread, so the reload is marshalled to the UI thread.
    /// </summary>
    private void Tmr5Min_Elapsed(object sender, ElapsedEventArgs e)
    {
        BeginInvoke(new Action(LoadMyData));
    }

    private DateTime GetFirstDayOfMonth(DateTime date)
    {
        return new DateTime(date.Year, date.Month, 1);
    }

    private DateTime GetLastDayOfMonth(DateTime date)
    {
        // Moving a month ahead and stepping back one day finds the month's end and handles month
        // lengths, leap years and year ends: 10 December 2023 gives 10 January 2024, then 1
        // January 2024, then 31 December 2023.
        DateTime firstOfNextMonth = GetFirstDayOfMonth(date.AddMonths(1));
        return firstOfNextMonth.Subtract(TimeSpan.FromDays(1));
    }

    private (DateTime, DateTime) GetPreviousMonth(DateTime date)
    {
        DateTime previousMonth = date.AddMonths(-1);
        DateTime first = GetFirstDayOfMonth(previousMonth);
        DateTime last = GetLastDayOfMonth(previousMonth);
        return (first, last);
    }

    private (DateTime, DateTime) GetNextMonth(DateTime date)
    {
        DateTime nextMonth = date.AddMonths(1);
        DateTime first = GetFirstDayOfMonth(nextMonth);
        DateTime last = GetLastDayOfMonth(nextMonth);
        return (first, last);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
}
