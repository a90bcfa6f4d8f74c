// Stand-in for System.Windows.Forms.DataVisualization.Charting (Mono's throws and draws nothing):
// only the members the program calls; it keeps what is set on it and draws it through ZedGraph.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Z = ZedGraph;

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
        /// <summary>
        /// Nothing here reads the offset, while the library shifts the axis labels and gridlines by
        /// it.
        /// </summary>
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

        protected override void InsertItem(int index, DataPoint item) { base.InsertItem(index, item); series.Chart?.Invalidate(); }
        protected override void ClearItems() { base.ClearItems(); series.Chart?.Invalidate(); }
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
        internal Chart Chart { get; set; }
    }

    public class SeriesCollection : NamedCollection<Series>
    {
        private readonly Chart chart;
        internal SeriesCollection(Chart chart) : base(s => s.Name) { this.chart = chart; }
        public Series Add(string name) { var series = new Series(name); Add(series); return series; }
        protected override void InsertItem(int index, Series item) { base.InsertItem(index, item); item.Chart = chart; chart.Invalidate(); }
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

    /// <summary>A control that draws its series through a ZedGraph pane, built anew at each paint.</summary>
    public class Chart : Control, ISupportInitialize
    {
        public Chart()
        {
            Series = new SeriesCollection(this);
            BackColor = Color.White;
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
        }

        public SeriesCollection Series { get; }
        public ChartAreaCollection ChartAreas { get; } = new ChartAreaCollection();
        public LegendCollection Legends { get; } = new LegendCollection();
        public void BeginInit() { }
        public void EndInit() { }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Width < 2 || Height < 2) return;
            var pane = new Z.GraphPane(ClientRectangle, "", "", "") { IsFontsScaled = false };
            pane.Title.IsVisible = false;
            pane.Border.IsVisible = false;
            pane.Fill = new Z.Fill(BackColor);
            pane.Chart.Fill = new Z.Fill(BackColor);
            pane.Legend.Position = Z.LegendPos.Right;
            pane.Legend.IsVisible = Legends.Count == 0 || Legends.Any(l => l.Enabled);
            pane.Legend.FontSpec.Size = 9;
            // Only the first area is drawn, and every series goes on it whatever its ChartArea
            // names, while the library draws each area with the series assigned to it.
            var area = ChartAreas.FirstOrDefault() ?? new ChartArea();
            bool dates = Series.Any(s => s.XValueType == ChartValueType.DateTime || s.XValueType == ChartValueType.Date || s.XValueType == ChartValueType.Time);
            bool text = !dates && Series.Any(s => s.XValueType == ChartValueType.String);
            pane.XAxis.Type = dates ? Z.AxisType.Date : text ? Z.AxisType.Text : Z.AxisType.Linear;
            SetAxis(pane.XAxis, area.AxisX, dates);
            SetAxis(pane.YAxis, area.AxisY, false);
            if (text) pane.XAxis.Scale.TextLabels = Series.OrderByDescending(s => s.Points.Count).First().Points.Select(p => p.AxisLabel).ToArray();

            // Stacked columns are summed point by point, so every stacked series gets one value per X of the chart.
            bool stacked = Series.Any(s => s.ChartType == SeriesChartType.StackedColumn);
            // One stacked series makes every bar series stack here, while the library stacks only
            // the StackedColumn series.
            pane.BarSettings.Type = stacked ? Z.BarType.Stack : Z.BarType.Cluster;
            var allX = Series.SelectMany(s => s.Points).Select(p => p.XValue).Distinct().OrderBy(x => x).ToArray();
            var colours = new Z.ColorSymbolRotator();
            var drawn = new List<(Series series, Z.CurveItem curve)>();
            foreach (var series in Series)
            {
                var points = series.Points.Where(p => p.YValues.Length > 0).ToList();
                var xs = points.Select(p => p.XValue).ToArray();
                var ys = points.Select(p => p.YValues[0]).ToArray();
                if (series.ChartType == SeriesChartType.StackedColumn)
                {
                    ys = allX.Select(x => points.Where(p => p.XValue == x).Select(p => p.YValues[0]).FirstOrDefault()).ToArray();
                    xs = allX;
                }
                var colour = series.Color.IsEmpty ? colours.NextColor : series.Color;
                string label = series.LegendText != "" ? series.LegendText : series.Name;
                Z.CurveItem curve;
                // Every type but Line, Pie, Point and Area included, is drawn as a bar here, while
                // the library draws each type in its own form.
                if (series.ChartType == SeriesChartType.Line)
                {
                    var line = pane.AddCurve(label, xs, ys, colour, Z.SymbolType.None);
                    line.Line.Width = series.BorderWidth;
                    curve = line;
                }
                else
                {
                    var bar = pane.AddBar(label, xs, ys, colour);
                    bar.Bar.Fill = new Z.Fill(colour);
                    curve = bar;
                }
                curve.Label.IsVisible = Legends.FirstOrDefault(l => l.Name == series.Legend)?.Enabled ?? true;
                drawn.Add((series, curve));
            }
            // A date axis left automatic ends half a day around the points, so each day's label sits under its column.
            if (dates && allX.Length > 0)
            {
                if (double.IsNaN(area.AxisX.Minimum)) pane.XAxis.Scale.Min = allX[0] - 0.5;
                if (double.IsNaN(area.AxisX.Maximum)) pane.XAxis.Scale.Max = allX[allX.Length - 1] + 0.5;
            }
            pane.AxisChange(e.Graphics);
            // AxisChange picks its own date unit, so the day unit that the interval asks for is set after it.
            if (dates && area.AxisX.Interval > 0 && area.AxisX.IntervalType == DateTimeIntervalType.Days)
                pane.XAxis.Scale.MajorUnit = pane.XAxis.Scale.MinorUnit = Z.DateUnit.Day;
            AddValueLabels(pane, drawn);
            pane.Draw(e.Graphics);
        }

        private static void SetAxis(Z.Axis axis, Axis from, bool dates)
        {
            axis.Title.Text = from.Title;
            axis.Title.IsVisible = from.Title != "";
            axis.Title.FontSpec.Size = 10;
            axis.Scale.FontSpec.Size = 9;
            axis.MajorGrid.IsVisible = axis is Z.YAxis;
            if (!double.IsNaN(from.Minimum)) axis.Scale.Min = from.Minimum;
            if (!double.IsNaN(from.Maximum)) axis.Scale.Max = from.Maximum;
            // On a date axis only a Days interval is applied here, while the library also honours
            // the other interval types.
            if (from.Interval <= 0 || dates && from.IntervalType != DateTimeIntervalType.Days) return;
            axis.Scale.MajorStep = axis.Scale.MinorStep = from.Interval;
            if (dates) axis.Scale.Format = "d-MMM";
        }

        // The value of each point of a series that asks for it, written above its column or line point.
        private static void AddValueLabels(Z.GraphPane pane, List<(Series series, Z.CurveItem curve)> drawn)
        {
            var values = new Z.ValueHandler(pane, true);
            int cluster = 0;
            foreach (var (series, curve) in drawn)
            {
                for (int i = 0; series.IsValueShownAsLabel && i < curve.Points.Count; i++)
                {
                    values.GetValues(curve, i, out double x, out _, out double top);
                    if (curve is Z.BarItem bar) x = values.BarCenterValue(bar, bar.GetBarWidth(pane), i, x, cluster);
                    var text = new Z.TextObj(curve.Points[i].Y.ToString("0.##"), x, top, Z.CoordType.AxisXYScale, Z.AlignH.Center, Z.AlignV.Bottom);
                    text.FontSpec.Size = 8;
                    text.FontSpec.Border.IsVisible = text.FontSpec.Fill.IsVisible = false;
                    pane.GraphObjList.Add(text);
                }
                if (curve is Z.BarItem) cluster++;
            }
        }
    }
}
