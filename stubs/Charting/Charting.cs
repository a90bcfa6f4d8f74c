// Stand-in for System.Windows.Forms.DataVisualization.Charting (Mono's throws and draws nothing):
// only the members the program calls; it keeps what is set on it.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType { Point, Line, Column, StackedColumn, Bar, StackedBar, Pie, Area, Spline }
    public enum ChartValueType { Auto, Double, Int32, String, DateTime, Date, Time }
    public enum DateTimeIntervalType { Auto, NotSet, Number, Years, Months, Weeks, Days, Hours, Minutes, Seconds }

    /// <summary>A list of chart elements that can be found by their name.</summary>
    public class NamedCollection<T> : Collection<T> where T : class
    {
        private readonly Func<T, string> nameOf;
        internal NamedCollection(Func<T, string> nameOf) { this.nameOf = nameOf; }
        public T this[string name] => this.FirstOrDefault(item => nameOf(item) == name)
            ?? throw new ArgumentException("No chart element named " + name);
        public int IndexOf(string name) => this.Select(nameOf).ToList().IndexOf(name);
        protected override void InsertItem(int index, T item)
        {
            if (IndexOf(nameOf(item)) >= 0) throw new ArgumentException("A chart element named " + nameOf(item) + " already exists.");
            base.InsertItem(index, item);
        }
    }

    public class Axis
    {
        public double Minimum { get; set; } = double.NaN;
        public double Maximum { get; set; } = double.NaN;
        public double Interval { get; set; }
        public double IntervalOffset { get; set; }
        public DateTimeIntervalType IntervalType { get; set; } = DateTimeIntervalType.Auto;
        public string Title { get; set; } = "";
    }

    public class ChartArea
    {
        public ChartArea() : this("ChartArea1") { }
        public ChartArea(string name) { Name = name; }
        public string Name { get; set; }
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
    }

    public class Legend
    {
        public Legend() : this("Legend1") { }
        public Legend(string name) { Name = name; }
        public string Name { get; set; }
        public bool Enabled { get; set; } = true;
    }

    public class DataPoint
    {
        public DataPoint() { }
        public DataPoint(double xValue, double yValue) { XValue = xValue; YValues = new[] { yValue }; }
        public double XValue { get; set; }
        public double[] YValues { get; set; } = new double[0];
        public string AxisLabel { get; set; } = "";
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        private readonly Series series;
        internal DataPointCollection(Series series) { this.series = series; }

        /// <summary>Adds a point; a date X is kept as its OLE automation value, a text X as the point's label.</summary>
        public int AddXY(object xValue, params object[] yValue)
        {
            var point = new DataPoint { YValues = yValue.Select(y => Convert.ToDouble(y ?? 0d)).ToArray() };
            switch (xValue)
            {
                case DateTime date:
                    point.XValue = date.ToOADate();
                    if (series.XValueType == ChartValueType.Auto) series.XValueType = ChartValueType.DateTime;
                    break;
                case string text:
                    point.AxisLabel = text;
                    point.XValue = Count + 1;
                    if (series.XValueType == ChartValueType.Auto) series.XValueType = ChartValueType.String;
                    break;
                default:
                    point.XValue = Convert.ToDouble(xValue);
                    break;
            }
            Add(point);
            return Count - 1;
        }

        public int AddY(object yValue) => AddXY(Count + 1d, yValue);
    }

    public class Series
    {
        public Series() : this("Series" + Guid.NewGuid().ToString("N").Substring(0, 6)) { }
        public Series(string name) { Name = name; Points = new DataPointCollection(this); }
        public string Name { get; set; }
        public SeriesChartType ChartType { get; set; } = SeriesChartType.Column;
        public ChartValueType XValueType { get; set; } = ChartValueType.Auto;
        public string ChartArea { get; set; } = "";
        public string Legend { get; set; } = "";
        public string LegendText { get; set; } = "";
        public Color Color { get; set; } = Color.Empty;
        public bool IsValueShownAsLabel { get; set; }
        public int BorderWidth { get; set; } = 1;
        public DataPointCollection Points { get; }
    }

    public class SeriesCollection : NamedCollection<Series>
    {
        internal SeriesCollection() : base(s => s.Name) { }
        public Series Add(string name) { var series = new Series(name); Add(series); return series; }
    }

    public class ChartAreaCollection : NamedCollection<ChartArea>
    {
        internal ChartAreaCollection() : base(a => a.Name) { }
        public ChartArea Add(string name) { var area = new ChartArea(name); Add(area); return area; }
    }

    public class LegendCollection : NamedCollection<Legend>
    {
        internal LegendCollection() : base(l => l.Name) { }
    }

    public class Chart : Control, ISupportInitialize
    {
        public SeriesCollection Series { get; } = new SeriesCollection();
        public ChartAreaCollection ChartAreas { get; } = new ChartAreaCollection();
        public LegendCollection Legends { get; } = new LegendCollection();
        public void BeginInit() { }
        public void EndInit() { }
    }
}
