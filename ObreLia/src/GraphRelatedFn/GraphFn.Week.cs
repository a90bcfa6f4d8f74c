using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;

namespace ObreLia.GraphRelatedFn
{
    /// <summary>The week view's series, charts and time text; every time is in minutes.</summary>
    public static partial class GraphFn
    {
        /// <summary>
        /// Per day from start to end, the minutes of the four productivity classes, in the order of
        /// the week view's four labels: Highly-productive, Moderately-productive, Unproductive, Personal.
        /// </summary>
        public static (List<NWS>, List<NWS>, List<NWS>, List<NWS>) GetDailyTimeSums(List<SingleRunMetrics> dailySums, DateTime start, DateTime end)
        {
            List<NWS> PerDay(string productivity) =>
                Enumerable.Range(0, (end.Date - start.Date).Days + 1)
                          .Select(offset => start.Date.AddDays(offset))
                          .Select(day => new NWS
                                         {
                                             Day = day,
                                             timespent = dailySums.Where(s => s.Day == day && s.ProductivityClassification == productivity).Sum(s => s.Minutes)
                                         })
                          .ToList();
            return (PerDay("Highly-productive"), PerDay("Moderately-productive"), PerDay("Unproductive"), PerDay("Personal"));
        }

        /// <summary>Per day, the minutes of the four series together.</summary>
        public static List<NWS> GetDailyCount(List<NWS> sTI, List<NWS> sTB, List<NWS> sCB, List<NWS> sOB)
        {
            return sTI.Select((day, i) => new NWS { Day = day.Day, timespent = day.timespent + sTB[i].timespent + sCB[i].timespent + sOB[i].timespent })
                      .ToList();
        }

        /// <summary>Minutes per hour of the day.</summary>
        public static void LoadGraph1(Chart chart, List<TimeTracker> hourlySlots)
        {
            chart.Series.Clear();
            var series = chart.Series.Add("Minutes per hour");
            series.ChartType = SeriesChartType.Column;
            foreach (var slot in hourlySlots)
                series.Points.AddXY(slot.Hour.ToString("00") + ":00", slot.Minutes);
        }

        /// <summary>Minutes per application over the range, the most used first.</summary>
        public static void LoadGraph2(Chart chart, SingleRunMetrics weekly, DateTime start, DateTime end)
        {
            chart.Series.Clear();
            chart.ChartAreas[0].AxisX.Title = start.ToString("dd MMM") + " - " + end.ToString("dd MMM");
            var series = chart.Series.Add("Minutes per application");
            series.ChartType = SeriesChartType.Bar;
            foreach (var app in weekly.MinutesByApp.OrderByDescending(app => app.Value))
                series.Points.AddXY(app.Key, app.Value);
        }

        /// <summary>Minutes per day, stacked by productivity class, with the day's total as a line.</summary>
        public static void LoadGraph3(Chart chart, List<NWS> sW, List<NWS> sTI, List<NWS> sTB, List<NWS> sCB, List<NWS> sOB)
        {
            chart.Series.Clear();
            void AddSeries(string name, SeriesChartType type, List<NWS> days)
            {
                var series = chart.Series.Add(name);
                series.ChartType = type;
                foreach (var day in days)
                    series.Points.AddXY(day.Day.ToString("ddd dd"), day.timespent);
            }
            AddSeries("Highly-productive", SeriesChartType.StackedColumn, sTI);
            AddSeries("Moderately-productive", SeriesChartType.StackedColumn, sTB);
            AddSeries("Unproductive", SeriesChartType.StackedColumn, sCB);
            AddSeries("Personal", SeriesChartType.StackedColumn, sOB);
            AddSeries("Total", SeriesChartType.Line, sW);
        }

        /// <summary>Minutes as hours and minutes, e.g. 312 as "5h 12m".</summary>
        public static string FormatTimeSpan(int minutes)
        {
            return $"{minutes / 60}h {minutes % 60}m";
        }
    }
}
