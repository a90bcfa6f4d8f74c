using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using ObreLia.EF;
using ObreLia.GraphRelatedFn;
using System.Linq.Expressions;
using Series = System.Windows.Forms.DataVisualization.Charting.Series;
using System.Windows.Forms;
using CategoryMinutes = ObreLia.GraphRelatedFn.DayCategoryMinutes<System.DateTime, string, int>;
using ClassifiedMinutes = ObreLia.GraphRelatedFn.DayProductivityMinutes<System.DateTime, string, int>;
using DayValue = ObreLia.GraphRelatedFn.DayTabCount<System.DateTime, System.Nullable<double>>;

// The steps of LoadDailyCategoryChart and its closures.
namespace ObreLia.Utility
{
    public partial class ProgramCommonFn
    {
        private static void CategorySetAxisY(ref int next, ref int exit, ref int resume, Exception exception, ref ProgramCommonFn.CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<DayCategoryMinutes<DateTime, string, int>> rows, ref List<DateTime>.Enumerator dayEnumerator, ref ProgramCommonFn.CategoryDayClosure dayClosure, ref ProgramCommonFn.CategoryCellClosure cellClosure, ref IEnumerable<DayCategoryMinutes<DateTime, string, int>> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // The Y axis is pinned at zero so bars of every series share one baseline instead of
            // the chart choosing an automatic minimum.
            chart.ChartAreas[0].AxisY.Minimum = 0;
            // Ten units of headroom are added above the largest plotted value before rounding up,
            // so the tallest bar never touches the top edge. Example: maxValue 42.3 gives a
            // maximum of Math.Ceiling(52.3) = 53. With no category (no point) the maximum is 10.
            chart.ChartAreas[0].AxisY.Maximum = Math.Ceiling(Math.Max(maxValue, 0) + 10);
            // ChartLeave with resume 152 chooses where execution resumes after the axis range is
            // set.
            exit = ChartLeave;
            resume = 152;
        }

        private static void CategorySetAxisX(ref int next, ref int exit, ref int resume, Exception exception, ref ProgramCommonFn.CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<DayCategoryMinutes<DateTime, string, int>> rows, ref List<DateTime>.Enumerator dayEnumerator, ref ProgramCommonFn.CategoryDayClosure dayClosure, ref ProgramCommonFn.CategoryCellClosure cellClosure, ref IEnumerable<DayCategoryMinutes<DateTime, string, int>> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // Only the first series is marked as date-typed; the X axis settings below assume the
            // points were added with DateTime X values. With no category there is no series to mark.
            if (chart.Series.Count != 0) chart.Series[0].XValueType = ChartValueType.DateTime;
            // One gridline and label per calendar day, matching the one-point-per-day filling of
            // the series.
            chart.ChartAreas[0].AxisX.Interval = 1;
            chart.ChartAreas[0].AxisX.IntervalType = DateTimeIntervalType.Days;
            // Shifts the day labels by one interval so they line up with the day points rather
            // than with the axis origin.
            chart.ChartAreas[0].AxisX.IntervalOffset = 1;
            // Starting at the smallest double guarantees the first point examined becomes the
            // running maximum, including values that are zero or negative.
            maxValue = double.MinValue;
            // The series enumerator is stored by reference so later states can keep walking it to
            // find the maximum; the finally block at 145 disposes it.
            seriesEnumerator = chart.Series.GetEnumerator();
            next = 133;
        }

        private static void CategoryNextDay(ref int next, ref int exit, ref int resume, Exception exception, ref ProgramCommonFn.CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<DayCategoryMinutes<DateTime, string, int>> rows, ref List<DateTime>.Enumerator dayEnumerator, ref ProgramCommonFn.CategoryDayClosure dayClosure, ref ProgramCommonFn.CategoryCellClosure cellClosure, ref IEnumerable<DayCategoryMinutes<DateTime, string, int>> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // Same pattern as the other date loops: a remaining date gives 124 - 9 = 115, the end
            // of the list gives 124.
            next = (dayEnumerator.MoveNext() ? 1 : 0) * -9 + 124;
        }

        private static void CategoryEndSeriesFinally(ref int next, ref int exit, ref int resume, Exception exception, ref ProgramCommonFn.CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<DayCategoryMinutes<DateTime, string, int>> rows, ref List<DateTime>.Enumerator dayEnumerator, ref ProgramCommonFn.CategoryDayClosure dayClosure, ref ProgramCommonFn.CategoryCellClosure cellClosure, ref IEnumerable<DayCategoryMinutes<DateTime, string, int>> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // Ends this finally block (exit CategoryEndFinally).
            exit = CategoryEndFinally;
        }

        private static void CategoryCheckPointValues(ref int next, ref int exit, ref int resume, Exception exception, ref ProgramCommonFn.CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref System.DateTime day, ref ParameterExpression firstParameter, ref System.Collections.Generic.List<string> names, ref System.Collections.Generic.List<Series> seriesList, ref System.Collections.Generic.List<string>.Enumerator nameEnumerator, ref Series series, ref System.Collections.Generic.List<DateTime> dates, ref TimeSpan span, ref System.Func<int, DateTime> dateSelector, ref System.Collections.Generic.IEnumerator<System.DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref System.Collections.Generic.List<ObreLia.GraphRelatedFn.DayCategoryMinutes<System.DateTime, string, int>> rows, ref System.Collections.Generic.List<System.DateTime>.Enumerator dayEnumerator, ref ProgramCommonFn.CategoryDayClosure dayClosure, ref ProgramCommonFn.CategoryCellClosure cellClosure, ref IEnumerable<ObreLia.GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> cellRows, ref System.Collections.Generic.List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref System.Collections.Generic.IEnumerator<System.Windows.Forms.DataVisualization.Charting.Series> seriesEnumerator, ref System.Collections.Generic.IEnumerator<System.Windows.Forms.DataVisualization.Charting.DataPoint> pointEnumerator, ref System.Windows.Forms.DataVisualization.Charting.DataPoint point, ref double pointValue, System.DateTime startDate, System.DateTime endDate, ref Chart chart)
        {
            // This reads the current point of pointEnumerator, so pointEnumerator must already have been advanced by
            // a successful MoveNext. Reading Current before that is not defined for the
            // enumerator.
            point = pointEnumerator.Current;
            int flag;
            // A point whose YValues array has length zero counts as empty. Only the array length
            // is tested, so a point holding a zero value still counts as non-empty.
            if (point.YValues.Length != 0)
                flag = 0;
            else
            {
                flag = 1;
            }
            // The next step is chosen by whether the point has Y values: a point with values leads
            // to step 137, and an empty point leads to step 138. The order of the two outcomes
            // must match the steps the caller numbers.
            next = flag * 1 + 183 - 46;
        }

        private static void CategoryAddDate(ref int next, ref int exit, ref int resume, Exception exception, ref ProgramCommonFn.CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref System.DateTime day, ref ParameterExpression firstParameter, ref System.Collections.Generic.List<string> names, ref System.Collections.Generic.List<Series> seriesList, ref System.Collections.Generic.List<string>.Enumerator nameEnumerator, ref Series series, ref System.Collections.Generic.List<DateTime> dates, ref TimeSpan span, ref System.Func<int, DateTime> dateSelector, ref System.Collections.Generic.IEnumerator<System.DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref System.Collections.Generic.List<ObreLia.GraphRelatedFn.DayCategoryMinutes<System.DateTime, string, int>> rows, ref System.Collections.Generic.List<System.DateTime>.Enumerator dayEnumerator, ref ProgramCommonFn.CategoryDayClosure dayClosure, ref ProgramCommonFn.CategoryCellClosure cellClosure, ref IEnumerable<ObreLia.GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> cellRows, ref System.Collections.Generic.List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref System.Collections.Generic.IEnumerator<System.Windows.Forms.DataVisualization.Charting.Series> seriesEnumerator, ref System.Collections.Generic.IEnumerator<System.Windows.Forms.DataVisualization.Charting.DataPoint> pointEnumerator, ref System.Windows.Forms.DataVisualization.Charting.DataPoint point, ref double pointValue, System.DateTime startDate, System.DateTime endDate, ref Chart chart)
        {
            // This reads dateEnumerator.Current before advancing, so the caller must already have advanced
            // dateEnumerator once with MoveNext returning true.
            currentDate = dateEnumerator.Current;
            // Only the date part is kept. Two times on the same day, such as 09:00 and 17:30, both
            // add the same midnight value, so dates can hold duplicates if dateEnumerator yields more
            // than one time per day.
            dates.Add(currentDate.Date);
            int moved;
            if (dateEnumerator.MoveNext())
                moved = 1;
            else
            {
                moved = 0;
            }
            // The step after the date is stored depends on the enumerator: when another date
            // exists the next step is 107 (1 * -2 + 109), and once the range is exhausted it is
            // 109. The current date is added before MoveNext, so the last date is never lost.
            next = moved * -2 + 109;
        }

        private static void CategoryEndPointFinally(ref int next, ref int exit, ref int resume, Exception exception, ref ProgramCommonFn.CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref System.DateTime day, ref ParameterExpression firstParameter, ref System.Collections.Generic.List<string> names, ref System.Collections.Generic.List<Series> seriesList, ref System.Collections.Generic.List<string>.Enumerator nameEnumerator, ref Series series, ref System.Collections.Generic.List<DateTime> dates, ref TimeSpan span, ref System.Func<int, DateTime> dateSelector, ref System.Collections.Generic.IEnumerator<System.DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref System.Collections.Generic.List<ObreLia.GraphRelatedFn.DayCategoryMinutes<System.DateTime, string, int>> rows, ref System.Collections.Generic.List<System.DateTime>.Enumerator dayEnumerator, ref ProgramCommonFn.CategoryDayClosure dayClosure, ref ProgramCommonFn.CategoryCellClosure cellClosure, ref IEnumerable<ObreLia.GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> cellRows, ref System.Collections.Generic.List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref System.Collections.Generic.IEnumerator<System.Windows.Forms.DataVisualization.Charting.Series> seriesEnumerator, ref System.Collections.Generic.IEnumerator<System.Windows.Forms.DataVisualization.Charting.DataPoint> pointEnumerator, ref System.Windows.Forms.DataVisualization.Charting.DataPoint point, ref double pointValue, System.DateTime startDate, System.DateTime endDate, ref Chart chart)
        {
            exit = CategoryEndFinally;
        }

        private static void CategoryLeaveDayLoop(ref int next, ref int exit, ref int resume, Exception exception, ref ProgramCommonFn.CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref System.DateTime day, ref ParameterExpression firstParameter, ref System.Collections.Generic.List<string> names, ref System.Collections.Generic.List<Series> seriesList, ref System.Collections.Generic.List<string>.Enumerator nameEnumerator, ref Series series, ref System.Collections.Generic.List<DateTime> dates, ref TimeSpan span, ref System.Func<int, DateTime> dateSelector, ref System.Collections.Generic.IEnumerator<System.DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref System.Collections.Generic.List<ObreLia.GraphRelatedFn.DayCategoryMinutes<System.DateTime, string, int>> rows, ref System.Collections.Generic.List<System.DateTime>.Enumerator dayEnumerator, ref ProgramCommonFn.CategoryDayClosure dayClosure, ref ProgramCommonFn.CategoryCellClosure cellClosure, ref IEnumerable<ObreLia.GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> cellRows, ref System.Collections.Generic.List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref System.Collections.Generic.IEnumerator<System.Windows.Forms.DataVisualization.Charting.Series> seriesEnumerator, ref System.Collections.Generic.IEnumerator<System.Windows.Forms.DataVisualization.Charting.DataPoint> pointEnumerator, ref System.Windows.Forms.DataVisualization.Charting.DataPoint point, ref double pointValue, System.DateTime startDate, System.DateTime endDate, ref Chart chart)
        {
            exit = ChartLeave;
            resume = 126;
        }

        /// <summary>
        /// One step of the chart-building state machine for the name-based series. Each step reads and
        /// writes the shared locals by reference and picks the next step by setting next.
        /// </summary>
        private static void CategoryCheckContext(ref int next, ref int exit, ref int resume, Exception exception, ref CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime>? dates, ref TimeSpan span, ref Func<int, DateTime>? dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> rows, ref List<DateTime>.Enumerator dayEnumerator, ref CategoryDayClosure dayClosure, ref CategoryCellClosure cellClosure, ref IEnumerable<GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // Chooses the cleanup path by whether the database context was ever created: 150 when one
            // exists to release, 151 when it is still null. For example, if the context was never
            // opened, the next step is 151.
            next = (dbContext != null ? (0) : (1)) * 1 + 150;
        }

        /// <summary>
        /// Cleanup step run after the name loop ends. The list enumerator is a struct held by
        /// reference, so disposing it here acts on the same instance the loop advanced.
        /// </summary>
        private static void CategoryDisposeNameEnumerator(ref int next, ref int exit, ref int resume, Exception exception, ref CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime>? dates, ref TimeSpan span, ref Func<int, DateTime>? dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> rows, ref List<DateTime>.Enumerator dayEnumerator, ref CategoryDayClosure dayClosure, ref CategoryCellClosure cellClosure, ref IEnumerable<GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            nameEnumerator.Dispose();
            // Ends this finally block; the dispatcher picks where to continue, rather than jumping there
            // directly.
            exit = CategoryEndFinally;
        }

        /// <summary>
        /// Loop head over the series names.
        /// </summary>
        private static void CategoryNextName(ref int next, ref int exit, ref int resume, Exception exception, ref CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime>? dates, ref TimeSpan span, ref Func<int, DateTime>? dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> rows, ref List<DateTime>.Enumerator dayEnumerator, ref CategoryDayClosure dayClosure, ref CategoryCellClosure cellClosure, ref IEnumerable<GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // A further name leads to 101, where its series is built; an exhausted list leads to 103.
            // For example, two names give 101, 101 and then 103.
            next = (nameEnumerator.MoveNext() ? (1) : (0)) * -2 + 103;
        }

        /// <summary>
        /// Starts the walk over the finished series list. Take this enumerator only after every series
        /// has been added, because changing a List&lt;T&gt; during enumeration makes the next MoveNext
        /// throw.
        /// </summary>
        private static void CategoryOpenSeriesList(ref int next, ref int exit, ref int resume, Exception exception, ref CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime>? dates, ref TimeSpan span, ref Func<int, DateTime>? dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> rows, ref List<DateTime>.Enumerator dayEnumerator, ref CategoryDayClosure dayClosure, ref CategoryCellClosure cellClosure, ref IEnumerable<GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            seriesListEnumerator = seriesList.GetEnumerator();
            next = 127;
        }

        /// <summary>
        /// Unconditional hop to step 123.
        /// </summary>
        private static void CategoryGoToDayLoopHead(ref int next, ref int exit, ref int resume, Exception exception, ref CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime>? dates, ref TimeSpan span, ref Func<int, DateTime>? dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> rows, ref List<DateTime>.Enumerator dayEnumerator, ref CategoryDayClosure dayClosure, ref CategoryCellClosure cellClosure, ref IEnumerable<GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            next = 123;
        }

        /// <summary>
        /// Entry step. It captures the requested range in the closure so the date selector built later
        /// can read the start date without it being passed in.
        /// </summary>
        private static void CategoryOpenContext(ref int next, ref int exit, ref int resume, Exception exception, ref CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime>? dates, ref TimeSpan span, ref Func<int, DateTime>? dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> rows, ref List<DateTime>.Enumerator dayEnumerator, ref CategoryDayClosure dayClosure, ref CategoryCellClosure cellClosure, ref IEnumerable<GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            closure = new CategoryRangeClosure()
            {
                CategoryStartDate = startDate,
                CategoryEndDate = endDate
            };
            // Creates a fresh database context for this build. The step at 149 later checks it against
            // null to decide whether it must be released.
            dbContext = new NirvanaDbContext();
            next = 99;
        }

        /// <summary>
        /// Builds the lazy sequence of days covered by the range, one entry per calendar offset from
        /// the start.
        /// </summary>
        private static void CategoryBuildDateRange(ref int next, ref int exit, ref int resume, Exception exception, ref CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime>? dates, ref TimeSpan span, ref Func<int, DateTime>? dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> rows, ref List<DateTime>.Enumerator dayEnumerator, ref CategoryDayClosure dayClosure, ref CategoryCellClosure cellClosure, ref IEnumerable<GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            dates = new List<DateTime>();
            // The span is the end date minus the start date from the closure. Only its whole Days are
            // used later, so any part of a day is dropped. For example, a start at 00:00 and an end
            // the next day at 12:00 gives Days = 1.
            span = closure.CategoryEndDate.Subtract(closure.CategoryStartDate);
            // The selector delegate is cached on the closure, so it is bound once and reused if this
            // step runs again.
            if (closure.CategorySelectDay == null)
            {
                dateSelector = closure.CategoryDayAt;
                closure.CategorySelectDay = dateSelector;
            }
            // Range(0, 1 + Days) includes both ends. For example, Jan 1 to Jan 3 gives Days = 2, so
            // offsets 0, 1 and 2 produce three dates. An end one day before the start gives a count of
            // 0 and no dates. An end two or more days before the start makes the count negative, and
            // Range throws ArgumentOutOfRangeException. The sequence is lazy, so the selector runs
            // only as dateEnumerator advances.
            dateEnumerator = Enumerable.Range(0, 1 + span.Days).Select(closure.CategorySelectDay).GetEnumerator();
            next = 106;
        }

        /// <summary>
        /// Each step in this class takes the full set of working values by ref and hands control
        /// back by writing the next step number. The order of the steps is set only by those
        /// numbers, so renumbering one step means changing every step that jumps to it.
        /// </summary>
        private static void CategoryLeaveNameLoop(ref int next, ref int exit, ref int resume, Exception exception, ref CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<DayCategoryMinutes<DateTime, string, int>> rows, ref List<DateTime>.Enumerator dayEnumerator, ref CategoryDayClosure dayClosure, ref CategoryCellClosure cellClosure, ref IEnumerable<DayCategoryMinutes<DateTime, string, int>> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // This step changes only exit and resume and leaves next as it is.
            // exit becomes 5 and resume becomes 105, so the outer dispatcher is the one that
            // decides where to go next.
            exit = ChartLeave;
            resume = 105;
        }

        private static void CategoryGoToPointLoopHead(ref int next, ref int exit, ref int resume, Exception exception, ref CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<DayCategoryMinutes<DateTime, string, int>> rows, ref List<DateTime>.Enumerator dayEnumerator, ref CategoryDayClosure dayClosure, ref CategoryCellClosure cellClosure, ref IEnumerable<DayCategoryMinutes<DateTime, string, int>> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // The only effect here is moving to state 138. No other parameter is read or changed.
            next = 138;
        }

        private static void CategoryCheckDateEnumerator(ref int next, ref int exit, ref int resume, Exception exception, ref CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<DayCategoryMinutes<DateTime, string, int>> rows, ref List<DateTime>.Enumerator dayEnumerator, ref CategoryDayClosure dayClosure, ref CategoryCellClosure cellClosure, ref IEnumerable<DayCategoryMinutes<DateTime, string, int>> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // Same null split for the date enumerator: null goes to state 112, and non-null goes
            // to state 111. This lets the next step dispose the enumerator only when one
            // exists.
            int num = dateEnumerator != null ? 0 : 1;
            next = num * 1 + 111;
        }

        private static void CategoryNextSeriesToAdd(ref int next, ref int exit, ref int resume, Exception exception, ref CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<DayCategoryMinutes<DateTime, string, int>> rows, ref List<DateTime>.Enumerator dayEnumerator, ref CategoryDayClosure dayClosure, ref CategoryCellClosure cellClosure, ref IEnumerable<DayCategoryMinutes<DateTime, string, int>> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // The series enumerator advances in place through ref. State 128 processes the current
            // series, and state 130 is reached when no series are left. This includes the case
            // where the list is empty from the start.
            next = seriesListEnumerator.MoveNext() ? 128 : 130;
        }

        /// <summary>
        /// Same pattern as the four-series path, but for the named-series build. It resumes at
        /// block 113.
        /// </summary>
        private static void CategoryLeaveDateLoop(ref int next,
            ref int exit, ref int resume,
            Exception exception, ref CategoryRangeClosure closure, ref NirvanaDbContext dbContext,
            ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator,
                    ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<DayCategoryMinutes<DateTime, string, int>> rows, ref List<DateTime>.Enumerator dayEnumerator, ref CategoryDayClosure dayClosure, ref CategoryCellClosure cellClosure, ref IEnumerable<DayCategoryMinutes<DateTime, string, int>> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator,
                    ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate,
                    ref Chart chart)
        {
            exit = ChartLeave;
            resume = 113;
        }

        /// <summary>
        /// One step of the named-series fill. It adds a zero point for the current day to the
        /// series matched by cellClosure, then advances the name enumerator.
        /// </summary>
        private static void CategoryAddZeroPoint(ref int next,
            ref int exit, ref int resume,
            Exception exception, ref CategoryRangeClosure closure, ref NirvanaDbContext dbContext,
            ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator,
            ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<DayCategoryMinutes<DateTime, string, int>> rows, ref List<DateTime>.Enumerator dayEnumerator, ref CategoryDayClosure dayClosure, ref CategoryCellClosure cellClosure, ref IEnumerable<DayCategoryMinutes<DateTime, string, int>> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator,
            ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate,
            ref Chart chart)
        {
            // The zero value keeps each day present on the date axis even with no usage rows for
            // it. If no series matches the predicate, FirstOrDefault yields null and this call
            // throws a NullReferenceException.
            seriesList.FirstOrDefault(cellClosure.IsCellSeries).Points.AddXY(cellClosure.CellDayClosure.CategoryDay.Date, 0);
            // MoveNext true gives 1 * -4 + 121 = 117, which continues the loop over names. False
            // gives 121, which leaves the loop.
            next = System.Convert.ToInt32(nameEnumerator.MoveNext()) * -4 + 121;
        }

        /// <summary>
        /// Loop test over the data points of a series in the named-series build.
        /// </summary>
        private static void CategoryNextPoint(ref int next,
                 ref int exit, ref int resume,
                 Exception exception, ref CategoryRangeClosure closure, ref NirvanaDbContext dbContext,
                 ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator,
                 ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<DayCategoryMinutes<DateTime, string, int>> rows, ref List<DateTime>.Enumerator dayEnumerator, ref CategoryDayClosure dayClosure, ref CategoryCellClosure cellClosure, ref IEnumerable<DayCategoryMinutes<DateTime, string, int>> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator,
                         ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate,
                         ref Chart chart)
        {
            // MoveNext true gives 136 (the loop body), false gives 139 (the exit). Move to the
            // next point only after the previous point has been handled.
            next = System.Convert.ToInt32(pointEnumerator.MoveNext()) * -3 + 139;
        }

        /// <summary>
        /// Final cleanup for the named-series build. It disposes the database context and then sets
        /// exit to CategoryEndFinally.
        /// </summary>
        private static void CategoryDisposeContext(ref int next,
                          ref int exit, ref int resume,
                          Exception exception, ref CategoryRangeClosure closure, ref NirvanaDbContext dbContext,
                          ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator,
                          ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<DayCategoryMinutes<DateTime, string, int>> rows, ref List<DateTime>.Enumerator dayEnumerator, ref CategoryDayClosure dayClosure, ref CategoryCellClosure cellClosure, ref IEnumerable<DayCategoryMinutes<DateTime, string, int>> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator,
                          ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate,
                          ref Chart chart)
        {
            // The context must not be used after this call. Every query must have run and been
            // materialised before this block.
            dbContext.Dispose();
            exit = CategoryEndFinally;
        }

        /// <summary>
        /// Starts one pass over the name list for the date taken from dayEnumerator; the next step is
        /// 116.
        /// </summary>
        private static void CategoryStartDay(ref int next, ref int exit, ref int resume, Exception exception, ref ProgramCommonFn.CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref System.Linq.Expressions.ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref System.Linq.Expressions.ParameterExpression secondParameter, ref List<GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> rows, ref List<DateTime>.Enumerator dayEnumerator, ref ProgramCommonFn.CategoryDayClosure dayClosure, ref ProgramCommonFn.CategoryCellClosure cellClosure, ref IEnumerable<GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // A fresh holder is made for every date, so anything that captures it sees that date and
            // not a later one.
            dayClosure = new ProgramCommonFn.CategoryDayClosure();
            // Current is only valid after MoveNext on dayEnumerator has returned true; read here before
            // the enumerator moves on.
            dayClosure.CategoryDay = dayEnumerator.Current;
            // List<T>.Enumerator is a struct and is kept through a ref parameter, so later MoveNext
            // calls advance this same copy. Assigning it again restarts the walk over names from the
            // first entry.
            nameEnumerator = names.GetEnumerator();
            next = 116;
        }

        private static void CategoryLeaveCellLoop(ref int next, ref int exit, ref int resume, Exception exception, ref ProgramCommonFn.CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref System.Linq.Expressions.ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref System.Linq.Expressions.ParameterExpression secondParameter, ref List<GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> rows, ref List<DateTime>.Enumerator dayEnumerator, ref ProgramCommonFn.CategoryDayClosure dayClosure, ref ProgramCommonFn.CategoryCellClosure cellClosure, ref IEnumerable<GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // Sets exit and resume together.
            exit = ChartLeave;
            resume = 123;
        }

        private static void CategoryGoToSeriesListHead(ref int next, ref int exit, ref int resume, Exception exception, ref ProgramCommonFn.CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref System.Linq.Expressions.ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref System.Linq.Expressions.ParameterExpression secondParameter, ref List<GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> rows, ref List<DateTime>.Enumerator dayEnumerator, ref ProgramCommonFn.CategoryDayClosure dayClosure, ref ProgramCommonFn.CategoryCellClosure cellClosure, ref IEnumerable<GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            next = 129;
        }

        private static void CategoryGoToCellLoopHead(ref int next, ref int exit, ref int resume, Exception exception, ref ProgramCommonFn.CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref System.Linq.Expressions.ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref System.Linq.Expressions.ParameterExpression secondParameter, ref List<GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> rows, ref List<DateTime>.Enumerator dayEnumerator, ref ProgramCommonFn.CategoryDayClosure dayClosure, ref ProgramCommonFn.CategoryCellClosure cellClosure, ref IEnumerable<GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            next = 120;
        }

        /// <summary>
        /// Branches on whether the series enumerator has been created.
        /// </summary>
        private static void CategoryCheckSeriesEnumerator(ref int next, ref int exit, ref int resume, Exception exception, ref ProgramCommonFn.CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref System.Linq.Expressions.ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref System.Linq.Expressions.ParameterExpression secondParameter, ref List<GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> rows, ref List<DateTime>.Enumerator dayEnumerator, ref ProgramCommonFn.CategoryDayClosure dayClosure, ref ProgramCommonFn.CategoryCellClosure cellClosure, ref IEnumerable<GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // Non-null gives 146; null gives 147.
            next = ((seriesEnumerator != null) ? 0 : 1) * 1 + 146;
        }

        /// <summary>
        /// Disposes the DataPoint enumerator held in pointEnumerator and then sets exit to CategoryEndFinally, so
        /// release happens before the exit code changes.
        /// </summary>
        private static void CategoryDisposePointEnumerator(ref int next, ref int exit, ref int resume, Exception exception, ref CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<String> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<DayCategoryMinutes<DateTime, string, int>> rows, ref List<DateTime>.Enumerator dayEnumerator, ref CategoryDayClosure dayClosure, ref CategoryCellClosure cellClosure, ref IEnumerable<DayCategoryMinutes<DateTime, string, int>> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // Callers must supply a non-null pointEnumerator; a null one throws here because the call
            // is made without a null check.
            pointEnumerator.Dispose();
            exit = CategoryEndFinally;
        }

        private static void CategoryLeaveSeriesScan(ref int next, ref int exit, ref int resume, Exception exception, ref CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<String> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<DayCategoryMinutes<DateTime, string, int>> rows, ref List<DateTime>.Enumerator dayEnumerator, ref CategoryDayClosure dayClosure, ref CategoryCellClosure cellClosure, ref IEnumerable<DayCategoryMinutes<DateTime, string, int>> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // Sets exit and resume together, exit to 5 and resume to 148; the
            // matching routine further down uses 5 and 132, so the second value tells the two
            // paths apart.
            exit = ChartLeave;
            resume = 148;
        }

        private static void CategoryCheckPointEnumerator(ref int next, ref int exit, ref int resume, Exception exception, ref CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<String> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<DayCategoryMinutes<DateTime, string, int>> rows, ref List<DateTime>.Enumerator dayEnumerator, ref CategoryDayClosure dayClosure, ref CategoryCellClosure cellClosure, ref IEnumerable<DayCategoryMinutes<DateTime, string, int>> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            int num;
            // Chooses the next step from whether pointEnumerator is set: non-null gives 141 and null
            // gives 142.
            if (pointEnumerator != null)
                num = 0;
            else
                num = 1;
            next = num * 1 + 141;
        }

        private static void CategoryAddNameSeries(ref int next, ref int exit, ref int resume, Exception exception, ref CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<String> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<DayCategoryMinutes<DateTime, string, int>> rows, ref List<DateTime>.Enumerator dayEnumerator, ref CategoryDayClosure dayClosure, ref CategoryCellClosure cellClosure, ref IEnumerable<DayCategoryMinutes<DateTime, string, int>> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // Builds one chart series named after the current string from nameEnumerator and
            // appends it to seriesList, so the list keeps the same order as the source strings.
            // nameEnumerator must already be on a valid item before this runs.
            series = new Series(nameEnumerator.Current);
            seriesList.Add(series);
            // Advances nameEnumerator after the add. If another item follows, the step is 1 * -2
            // + 103 = 101, which repeats the add; at the end it is 103. A duplicate name still
            // gets its own new Series here, because nothing checks the list for an existing name.
            next = Convert.ToInt32(nameEnumerator.MoveNext()) * -2 + 103;
        }

        private static void CategoryLeaveAddLoop(ref int next, ref int exit, ref int resume, Exception exception, ref CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<String> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<DayCategoryMinutes<DateTime, string, int>> rows, ref List<DateTime>.Enumerator dayEnumerator, ref CategoryDayClosure dayClosure, ref CategoryCellClosure cellClosure, ref IEnumerable<DayCategoryMinutes<DateTime, string, int>> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // Uses the same exit value of 5 as the routine above, but sets resume to
            // 132 instead of 148.
            exit = ChartLeave;
            resume = 132;
        }

        private static void CategoryEndDateFinally(ref int next, ref int exit, ref int resume, Exception exception, ref CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<ObreLia.GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> rows, ref List<DateTime>.Enumerator dayEnumerator, ref CategoryDayClosure dayClosure, ref CategoryCellClosure cellClosure, ref IEnumerable<ObreLia.GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            exit = CategoryEndFinally;
        }

        private static void CategoryDisposeDayEnumerator(ref int next, ref int exit, ref int resume, Exception exception, ref CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<ObreLia.GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> rows, ref List<DateTime>.Enumerator dayEnumerator, ref CategoryDayClosure dayClosure, ref CategoryCellClosure cellClosure, ref IEnumerable<ObreLia.GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // Disposes the date-list enumerator dayEnumerator before ending the finally block. Skipping this step would
            // leave the enumerator undisposed when its loop ends.
            dayEnumerator.Dispose();
            exit = CategoryEndFinally;
        }

        private static void CategoryAddCellMinutes(ref int next, ref int exit, ref int resume, Exception exception, ref CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<ObreLia.GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> rows, ref List<DateTime>.Enumerator dayEnumerator, ref CategoryDayClosure dayClosure, ref CategoryCellClosure cellClosure, ref IEnumerable<ObreLia.GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // Adds one point to the first series in seriesList that matches the cellClosure filter. X is the date
            // part of a value reached through cellClosure, and Y is the sum over cellRows. FirstOrDefault returns
            // null when no series matches, so Points would then throw a NullReferenceException.
            seriesList.Where(cellClosure.IsCellSeriesSecond).FirstOrDefault().Points.AddXY(cellClosure.CellDayClosure.CategoryDay.Date, cellRows.Sum(MinuteSelectors.Instance.CategoryMinutesOf));
            next = 120;
        }

        private static void CategoryGoToDateLoopHead(ref int next, ref int exit, ref int resume, Exception exception, ref CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<ObreLia.GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> rows, ref List<DateTime>.Enumerator dayEnumerator, ref CategoryDayClosure dayClosure, ref CategoryCellClosure cellClosure, ref IEnumerable<ObreLia.GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            next = 108;
        }

        private static void CategoryDisposeSeriesListEnumerator(ref int next, ref int exit, ref int resume, Exception exception, ref CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<ObreLia.GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> rows, ref List<DateTime>.Enumerator dayEnumerator, ref CategoryDayClosure dayClosure, ref CategoryCellClosure cellClosure, ref IEnumerable<ObreLia.GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // Disposes the series-list enumerator seriesListEnumerator once its loop is over, then ends the finally block.
            seriesListEnumerator.Dispose();
            exit = CategoryEndFinally;
        }

        private static void CategoryGoToSeriesScanHead(ref int next, ref int exit, ref int resume, Exception exception, ref CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<CategoryMinutes> rows, ref List<DateTime>.Enumerator dayEnumerator, ref CategoryDayClosure dayClosure, ref CategoryCellClosure cellClosure, ref IEnumerable<CategoryMinutes> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            next = 143;
        }

        private static void CategoryNextDate(ref int next, ref int exit, ref int resume, Exception exception, ref CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<CategoryMinutes> rows, ref List<DateTime>.Enumerator dayEnumerator, ref CategoryDayClosure dayClosure, ref CategoryCellClosure cellClosure, ref IEnumerable<CategoryMinutes> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // MoveNext gives 1 while dates remain and 0 when the sequence is used up, so the next
            // state is 107 while there is a date to handle and 109 once the date enumeration ends.
            // Swapping the factor or the base would send the loop to the wrong branch.
            next = (dateEnumerator.MoveNext() ? 1 : 0) * -2 + 109;
        }

        private static void CategoryNextCellName(ref int next, ref int exit, ref int resume, Exception exception, ref CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<CategoryMinutes> rows, ref List<DateTime>.Enumerator dayEnumerator, ref CategoryDayClosure dayClosure, ref CategoryCellClosure cellClosure, ref IEnumerable<CategoryMinutes> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // Same pattern for categories: 117 while a category is left, 121 when the category
            // list is exhausted. An empty category list goes straight to 121 without adding any
            // point.
            next = (nameEnumerator.MoveNext() ? 1 : 0) * -4 + 121;
        }

        private static void CategoryReturn(ref int next, ref int exit, ref int resume, Exception exception, ref CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<CategoryMinutes> rows, ref List<DateTime>.Enumerator dayEnumerator, ref CategoryDayClosure dayClosure, ref CategoryCellClosure cellClosure, ref IEnumerable<CategoryMinutes> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            exit = ChartReturn;
        }

        private static void CategoryDisposeSeriesEnumerator(ref int next, ref int exit, ref int resume, Exception exception, ref CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<CategoryMinutes> rows, ref List<DateTime>.Enumerator dayEnumerator, ref CategoryDayClosure dayClosure, ref CategoryCellClosure cellClosure, ref IEnumerable<CategoryMinutes> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // The series enumerator is disposed here, after the scan, and must not be used again
            // afterwards.
            seriesEnumerator.Dispose();
            exit = CategoryEndFinally;
        }

        private sealed partial class CategoryRangeClosure
        {
            public DateTime CategoryStartDate;
            public DateTime CategoryEndDate;
            public Func<int, DateTime> CategorySelectDay;
            private static nint[] handles;
            private static DateTime AddDaysToStart(ref int next, ref int exit, ref int resume, CategoryRangeClosure closure, int days)
            {
                // Day n is the start plus n days, time of day kept; AddDays throws
                // ArgumentOutOfRangeException if the result passes DateTime.MaxValue.
                DateTime date = closure.CategoryStartDate.AddDays(days);
                exit = 0;
                return date;
            }
            static CategoryRangeClosure() => CategoryFillRangeHandles();
        }

        private sealed partial class CategoryDayClosure
        {
            public DateTime CategoryDay;
            private static nint[] handles;
            static CategoryDayClosure() => CategoryFillDayHandles();
        }

        private sealed partial class CategoryCellClosure
        {
            public string CategoryName;
            public CategoryDayClosure CellDayClosure;
            private static nint[] CellHandles;
            private static bool MatchesCellDay(ref int next, ref int exit, ref int resume, CategoryMinutes item, CategoryCellClosure closure)
            {
                // A matching day selects state 2 and any other day selects 3. The comparison uses
                // the .Date of the stored day, so its time of day is ignored, while
                // item.Date is compared as it stands; a time part on the item therefore gives no
                // match.
                next = (item.Date == closure.CellDayClosure.CategoryDay.Date ? 0 : 1) * 1 + 2;
                return default;
            }
            private static bool RejectCell(ref int next, ref int exit, ref int resume, CategoryMinutes item, CategoryCellClosure closure)
            {
                bool matches = false;
                exit = 0;
                return matches;
            }
        }
    }
}
