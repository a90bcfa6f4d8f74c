/*
 * Shows one day's activity as a date label, three charts and four summary labels, all rebuilt
 * together by LoadMyData for the day held in selectedDate. The arrow pictures move selectedDate
 * one day back or forward. The refresh picture and a five-minute timer reload the same day, and
 * the timer's callback is handed to the UI thread before it touches any control. Chart filling and
 * totals come from ProgramCommonFn and GraphFn, each called with the same day as both start and
 * end.
 */
using Microsoft.EntityFrameworkCore;
using ObreLia.EF;
using ObreLia.GraphRelatedFn;
using ObreLia.Model;
using ObreLia.Utility;
using System;
using System.Resources;
using System.Timers;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace ObreLia.CustomControl;

public partial class ucAnalysisDay : UserControl
{
    /// <summary>
    /// Static, so every new instance replaces the timer this field refers to; the interval of
    /// 300000 ms is five minutes.
    /// </summary>
    public static System.Timers.Timer tmr5Min;
    private string currentView;
    /// <summary>
    /// Starts at today's midnight and only ever moves in whole days, so its time part stays zero.
    /// </summary>
    private DateTime selectedDate;
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Label lblDate;
    private System.Windows.Forms.DataVisualization.Charting.Chart chartMain;
    private System.Windows.Forms.PictureBox picPrevious;
    private System.Windows.Forms.PictureBox picNext;
    private System.Windows.Forms.PictureBox picRefresh;
    private System.Windows.Forms.PictureBox picCalendar;
    private System.Windows.Forms.FlowLayoutPanel flpTop;
    private System.Windows.Forms.DataVisualization.Charting.Chart chartProductivity;
    private System.Windows.Forms.DataVisualization.Charting.Chart chartCategory;
    private System.Windows.Forms.Label lblTotalTimeWorked;
    private System.Windows.Forms.Label lblTotalTimeWorkedCaption;
    private System.Windows.Forms.Label lblNonProductiveTime;
    private System.Windows.Forms.Label lblProductiveTime;
    private System.Windows.Forms.Label lblProductiveCaption;
    private System.Windows.Forms.Label lblNonProductiveCaption;
    private System.Windows.Forms.Panel pnlSummary;
    private System.Windows.Forms.FlowLayoutPanel flpProductive;
    private System.Windows.Forms.FlowLayoutPanel flpNonProductive;
    private System.Windows.Forms.Label lblAverageTime;
    private System.Windows.Forms.Label lblAverageTimeCaption;

    public ucAnalysisDay()
    {
        InitializeComponent();
        selectedDate = DateTime.Today;
        tmr5Min = new System.Timers.Timer(300000);
        tmr5Min.Elapsed += Tmr5Min_Elapsed;
        tmr5Min.Start();
        // Loads at once, so the control is filled before the first tick five minutes later.
        LoadMyData();
    }

    /// <summary>Fills the date label, the three charts and the totals for selectedDate.</summary>
    private void LoadMyData()
    {
        // Date drops any time part, so the start and end passed below are the same midnight value.
        DateTime day = selectedDate.Date;
        lblDate.Text = day.ToString("dddd, d MMMM yyyy");
        // Each chart is cleared before its loader runs, so a reload starts from no series instead
        // of adding to the previous ones.
        chartMain.Series.Clear();
        ProgramCommonFn.LoadDailyTaskbarChart(day, day, ref chartMain);
        chartProductivity.Series.Clear();
        ProgramCommonFn.LoadDailyProductivityChart(day, day, ref chartProductivity);
        chartCategory.Series.Clear();
        ProgramCommonFn.LoadDailyCategoryChart(day, day, ref chartCategory);
        (string total, string average) = GraphFn.getTotalTimeWorkedAndAvgTime(day, day);
        lblTotalTimeWorked.Text = total;
        lblAverageTime.Text = average;
        (string productive, string nonProductive) = GraphFn.GetProductiveAndNonProductiveTime(day, day);
        lblProductiveTime.Text = productive;
        lblNonProductiveTime.Text = nonProductive;
    }

    private void picRefresh_Click(object sender, EventArgs e)
    {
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

    private void picPrevious_Click(object sender, EventArgs e)
    {
        // AddDays crosses month and year ends, so 1 January 2024 minus one day gives 31 December
        // 2023.
        selectedDate = selectedDate.AddDays(-1);
        LoadMyData();
    }

    private void picNext_Click(object sender, EventArgs e)
    {
        selectedDate = selectedDate.AddDays(1);
        LoadMyData();
    }

    /// <summary>
    /// Fires on a timer thread, so the reload is marshalled to the UI thread.
    /// </summary>
    private void Tmr5Min_Elapsed(object sender, ElapsedEventArgs e)
    {
        BeginInvoke(new Action(LoadMyData));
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
