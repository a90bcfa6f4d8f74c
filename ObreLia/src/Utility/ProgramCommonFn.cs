using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using ObreLia.EF;
using ObreLia.GraphRelatedFn;
using System.Linq.Expressions;

namespace ObreLia.Utility
{
    public partial class ProgramCommonFn
    {
        private static IntPtr[] StepTable;

        private static void TaskbarOpenContextForRange(ref int next, ref int exit, ref int resume, Exception exception, ref ProgramCommonFn.TaskbarRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref List<DayTabCount<DateTime, double?>> values, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref List<DateTime>.Enumerator dayEnumerator, ref ProgramCommonFn.TaskbarCountDayClosure dayClosure, ref List<DayTabCount<DateTime, double?>> secondValues, ref ProgramCommonFn.TaskbarUniqueCountDayClosure valueClosure, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // A fresh closure holds the requested range so later query expressions can read the
            // start and end dates from it.
            ProgramCommonFn.TaskbarRangeClosure closureInstance = new ProgramCommonFn.TaskbarRangeClosure();
            closure = closureInstance;
            // The start and end dates are captured before the context is created, as the queries
            // built from this closure compare against these fields.
            closure.RangeStart = startDate;
            closure.RangeEnd = endDate;
            // A new context is opened for each chart fill; the path that ends the work must
            // dispose it, as the disposal state elsewhere does.
            NirvanaDbContext context = new NirvanaDbContext();
            dbContext = context;
            next = 1;
        }

        private static void ProductivityReturn(ref int next, ref int exit, ref int resume, Exception exception, ref ProgramCommonFn.ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<DayProductivityMinutes<DateTime, string, int>> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<DayProductivityMinutes<DateTime, string, int>> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProgramCommonFn.ProductivityItemClosure itemClosure, ref List<DayProductivityMinutes<DateTime, string, int>> dayRows, ref string[] labels, ref int index, ref ProgramCommonFn.ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // Clears any pending handler so the next step runs with no cleanup path queued.
            exit = default;
        }

        private static void CategorySetAxisY(ref int next, ref int exit, ref int resume, Exception exception, ref ProgramCommonFn.CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<DayCategoryMinutes<DateTime, string, int>> rows, ref List<DateTime>.Enumerator dayEnumerator, ref ProgramCommonFn.CategoryDayClosure dayClosure, ref ProgramCommonFn.CategoryCellClosure cellClosure, ref IEnumerable<DayCategoryMinutes<DateTime, string, int>> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // The Y axis is pinned at zero so bars of every series share one baseline instead of
            // the chart choosing an automatic minimum.
            chart.ChartAreas[0].AxisY.Minimum = 0;
            // Ten units of headroom are added above the largest plotted value before rounding up,
            // so the tallest bar never touches the top edge. Example: maxValue 42.3 gives a
            // maximum of Math.Ceiling(52.3) = 53. With no category (no point) the maximum is 10.
            chart.ChartAreas[0].AxisY.Maximum = Math.Ceiling(Math.Max(maxValue, 0) + 10);
            // Handler 5 with branch 152 chooses where execution resumes after the axis range is
            // set.
            exit = 5;
            resume = 152;
        }

        private static void TaskbarUniqueDayLoopHead(ref int next, ref int exit, ref int resume, Exception exception, ref ProgramCommonFn.TaskbarRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref List<DayTabCount<DateTime, double?>> values, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref List<DateTime>.Enumerator dayEnumerator, ref ProgramCommonFn.TaskbarCountDayClosure dayClosure, ref List<DayTabCount<DateTime, double?>> secondValues, ref ProgramCommonFn.TaskbarUniqueCountDayClosure valueClosure, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // A true MoveNext gives 1 * -3 + 22 = 19, which continues the per-date loop; a false
            // one gives 22, which leaves it. Changing either constant changes the jump target for
            // both outcomes.
            int nextState = (dayEnumerator.MoveNext() ? 1 : 0) * -3 + 22;
            next = nextState;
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
            double num = double.MinValue;
            maxValue = num;
            // The series enumerator is stored by reference so later states can keep walking it to
            // find the maximum; the state that exhausts it is responsible for disposing it.
            IEnumerator<Series> enumerator4 = chart.Series.GetEnumerator();
            seriesEnumerator = enumerator4;
            next = 133;
        }

        private static void TaskbarAddZeroForMissingDay(ref int next, ref int exit, ref int resume, Exception exception, ref ProgramCommonFn.TaskbarRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref List<DayTabCount<DateTime, double?>> values, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref List<DateTime>.Enumerator dayEnumerator, ref ProgramCommonFn.TaskbarCountDayClosure dayClosure, ref List<DayTabCount<DateTime, double?>> secondValues, ref ProgramCommonFn.TaskbarUniqueCountDayClosure valueClosure, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // A day with no matching record still gets a point with value zero, so every date in
            // the range appears on the X axis and the series stay aligned day by day. The Date
            // property drops any time-of-day part.
            secondSeries.Points.AddXY(dayClosure.CountDay.Date, 0);
            next = 14;
        }

        private static void ProductivityNextMinutesItem(ref int next, ref int exit, ref int resume, Exception exception, ref ProgramCommonFn.ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<DayProductivityMinutes<DateTime, string, int>> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<DayProductivityMinutes<DateTime, string, int>> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProgramCommonFn.ProductivityItemClosure itemClosure, ref List<DayProductivityMinutes<DateTime, string, int>> dayRows, ref string[] labels, ref int index, ref ProgramCommonFn.ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // A true MoveNext gives 69 - 13 = 56 to process the next item; exhausting the
            // enumerator gives 69. The enumerator is a struct held by reference, so it must be
            // advanced through this ref and not a copy, or the loop would never move on.
            int nextState = (itemEnumerator.MoveNext() ? 1 : 0) * -13 + 69;
            next = nextState;
        }

        private static void CategoryNextDay(ref int next, ref int exit, ref int resume, Exception exception, ref ProgramCommonFn.CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<DayCategoryMinutes<DateTime, string, int>> rows, ref List<DateTime>.Enumerator dayEnumerator, ref ProgramCommonFn.CategoryDayClosure dayClosure, ref ProgramCommonFn.CategoryCellClosure cellClosure, ref IEnumerable<DayCategoryMinutes<DateTime, string, int>> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // Same pattern as the other date loops: a remaining date gives 124 - 9 = 115, the end
            // of the list gives 124.
            int nextState = (dayEnumerator.MoveNext() ? 1 : 0) * -9 + 124;
            next = nextState;
        }

        private static void CategoryEndSeriesFinally(ref int next, ref int exit, ref int resume, Exception exception, ref ProgramCommonFn.CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<DayCategoryMinutes<DateTime, string, int>> rows, ref List<DateTime>.Enumerator dayEnumerator, ref ProgramCommonFn.CategoryDayClosure dayClosure, ref ProgramCommonFn.CategoryCellClosure cellClosure, ref IEnumerable<DayCategoryMinutes<DateTime, string, int>> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // Selects handler 4 as the cleanup path for the steps that follow.
            exit = 4;
        }

        private static void ProductivityOpenSeriesPoints(ref int next, ref int exit, ref int resume, Exception exception, ref ProgramCommonFn.ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<DayProductivityMinutes<DateTime, string, int>> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<DayProductivityMinutes<DateTime, string, int>> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProgramCommonFn.ProductivityItemClosure itemClosure, ref List<DayProductivityMinutes<DateTime, string, int>> dayRows, ref string[] labels, ref int index, ref ProgramCommonFn.ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // Points of the current series are walked to compare each value against the running
            // maximum; this needs seriesEnumerator to be positioned on a valid series first.
            IEnumerator<DataPoint> enumerator9 = seriesEnumerator.Current.Points.GetEnumerator();
            pointEnumerator = enumerator9;
            next = 80;
        }

        private static void ProductivityDisposeContext(ref int next, ref int exit, ref int resume, Exception exception, ref ProgramCommonFn.ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<DayProductivityMinutes<DateTime, string, int>> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<DayProductivityMinutes<DateTime, string, int>> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProgramCommonFn.ProductivityItemClosure itemClosure, ref List<DayProductivityMinutes<DateTime, string, int>> dayRows, ref string[] labels, ref int index, ref ProgramCommonFn.ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // The context is released once the data has been read; nothing after this point may
            // query through it.
            dbContext.Dispose();
            // Handler 3 follows disposal so the next step does not dispose the context a second
            // time.
            exit = 3;
        }

        private static void ProductivityCheckPointEnumerator(ref int next, ref int exit, ref int resume, Exception exception, ref ProgramCommonFn.ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<DayProductivityMinutes<DateTime, string, int>> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<DayProductivityMinutes<DateTime, string, int>> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProgramCommonFn.ProductivityItemClosure itemClosure, ref List<DayProductivityMinutes<DateTime, string, int>> dayRows, ref string[] labels, ref int index, ref ProgramCommonFn.ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // A null enumerator goes to 87 and a non-null one to 86, so this step must run before
            // any dispose of the point enumerator; skipping the null check would throw when no
            // series was walked.
            next = 86 + ((pointEnumerator != null) ? 0 : 1) * 1;
        }

        private static void ProductivityLeavePlotLoop(ref int next, ref int exit, ref int resume, Exception exception, ref ProgramCommonFn.ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<DayProductivityMinutes<DateTime, string, int>> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<DayProductivityMinutes<DateTime, string, int>> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProgramCommonFn.ProductivityItemClosure itemClosure, ref List<DayProductivityMinutes<DateTime, string, int>> dayRows, ref string[] labels, ref int index, ref ProgramCommonFn.ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // Handler 5 with branch 77 chooses where execution resumes after this step.
            exit = 5;
            resume = 77;
        }

        private static int WeekNumberCountWeeks(ref int next, ref int exit, ref int resume, ref int yearShift, ref int dayNumber, ref int week, ref DateTime date)
        {
            // Counts how many Sundays-aligned weeks precede this day: subtracting the weekday
            // index (Sunday = 0) moves day back to the start of its week, then integer division by
            // 7 gives the number of whole weeks before it. Example: day 10 falling on a Wednesday
            // (3) gives (10 - 3) / 7 + 1 = 2. If day is smaller than the weekday index the
            // numerator is negative and C# division truncates toward zero, so small negatives
            // still yield 1.
            int dayOrdinal = (dayNumber - (int)date.DayOfWeek) / 7 + 1;
            week = dayOrdinal;
            // Dispatch depends on whether the date falls Sunday through Wednesday (index below 4)
            // or Thursday through Saturday: the former goes to state 164, the latter to 163. The
            // caller's later states decide how that split adjusts the week figure.
            int nextState = (((int)date.DayOfWeek < 4) ? 1 : 0) * 1 + 163;
            next = nextState;
            // The result travels through the week reference and the state value; the return value
            // itself is always the default of zero and carries nothing.
            return default;
        }

    }
}
