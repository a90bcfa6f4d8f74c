using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

// The rows of the projections and groupings that the flattened steps name, each with the one
// constructor its fields need and value equality over all its fields, as anonymous types have.
namespace ObreLia.GraphRelatedFn
{
    /// <summary>A day and its average taskbar count.</summary>
    public sealed class DayTabCount<T0, T1> : ProjectionRow
    {
        public DayTabCount(T0 dayOfMonth, T1 avgTabCount) : base(dayOfMonth, avgTabCount) { DayOfMonth = dayOfMonth; AvgTabCount = avgTabCount; }
        public T0 DayOfMonth { get; }
        public T1 AvgTabCount { get; }
    }

    /// <summary>A day, a user category and its minutes.</summary>
    public sealed class DayCategoryMinutes<T0, T1, T2> : ProjectionRow
    {
        public DayCategoryMinutes(T0 date, T1 categoryClassificationByUser, T2 totalTimeMins) : base(date, categoryClassificationByUser, totalTimeMins) { Date = date; CategoryClassificationByUser = categoryClassificationByUser; TotalTimeMins = totalTimeMins; }
        public T0 Date { get; }
        public T1 CategoryClassificationByUser { get; }
        public T2 TotalTimeMins { get; }
    }

    /// <summary>A week's start and its summed and averaged figures.</summary>
    public sealed class WeekTotals<T0, T1, T2, T3> : ProjectionRow
    {
        public WeekTotals(T0 weekStart, T1 totMins, T2 prodMins, T3 avgOpenApp) : base(weekStart, totMins, prodMins, avgOpenApp) { WeekStart = weekStart; TotMins = totMins; ProdMins = prodMins; AvgOpenApp = avgOpenApp; }
        public T0 WeekStart { get; }
        public T1 TotMins { get; }
        public T2 ProdMins { get; }
        public T3 AvgOpenApp { get; }
    }

    /// <summary>The year and month that monthly results group by.</summary>
    public sealed class YearMonth<T0, T1> : ProjectionRow
    {
        public YearMonth(T0 year, T1 month) : base(year, month) { Year = year; Month = month; }
        public T0 Year { get; }
        public T1 Month { get; }
    }

    /// <summary>One ExeDetails row as the Settings table shows it.</summary>
    public sealed class ExeDetailRow<T0, T1, T2, T3, T4, T5> : ProjectionRow
    {
        public ExeDetailRow(T0 id, T1 exeName, T2 ignoreThisApp, T3 productivityClassification, T4 categoryClassificationByUser, T5 customName) : base(id, exeName, ignoreThisApp, productivityClassification, categoryClassificationByUser, customName)
        { Id = id; ExeName = exeName; IgnoreThisApp = ignoreThisApp; ProductivityClassification = productivityClassification; CategoryClassificationByUser = categoryClassificationByUser; CustomName = customName; }
        public T0 Id { get; }
        public T1 ExeName { get; }
        public T2 IgnoreThisApp { get; }
        public T3 ProductivityClassification { get; }
        public T4 CategoryClassificationByUser { get; }
        public T5 CustomName { get; }
    }

    /// <summary>A day, a productivity class and its minutes.</summary>
    public sealed class DayProductivityMinutes<T0, T1, T2> : ProjectionRow
    {
        public DayProductivityMinutes(T0 date, T1 productivityClassification, T2 totalTimeMins) : base(date, productivityClassification, totalTimeMins) { Date = date; ProductivityClassification = productivityClassification; TotalTimeMins = totalTimeMins; }
        public T0 Date { get; }
        public T1 ProductivityClassification { get; }
        public T2 TotalTimeMins { get; }
    }

    /// <summary>A month and its summed and averaged figures.</summary>
    public sealed class MonthTotals<T0, T1, T2, T3, T4> : ProjectionRow
    {
        public MonthTotals(T0 year, T1 month, T2 totMins, T3 prodMins, T4 avgOpenApp) : base(year, month, totMins, prodMins, avgOpenApp) { Year = year; Month = month; TotMins = totMins; ProdMins = prodMins; AvgOpenApp = avgOpenApp; }
        public T0 Year { get; }
        public T1 Month { get; }
        public T2 TotMins { get; }
        public T3 ProdMins { get; }
        public T4 AvgOpenApp { get; }
    }

    /// <summary>Equality over the values a row was built from, as an anonymous type has.</summary>
    public abstract class ProjectionRow
    {
        private readonly object[] values;
        protected ProjectionRow(params object[] values) { this.values = values; }
        public override bool Equals(object value) => value is ProjectionRow other && other.GetType() == GetType() && ((System.Collections.IStructuralEquatable)values).Equals(other.values, EqualityComparer<object>.Default);
        public override int GetHashCode() => ((System.Collections.IStructuralEquatable)values).GetHashCode(EqualityComparer<object>.Default);
        public override string ToString() => "{ " + string.Join(", ", values) + " }";
    }

    /// <summary>GetLastInputInfo's LASTINPUTINFO: its own size, then the tick of the last input.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct LASTINPUTINFO
    {
        public uint cbSize;
        public uint dwTime;
    }
}
