using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms.DataVisualization.Charting;
using ObreLia.GraphRelatedFn;
using Microsoft.EntityFrameworkCore;
using ObreLia.EF;
using ObreLia.Utility;


namespace ObreLia.Utility
{
    public partial class ProgramCommonFn
    {
        /// <summary>
        /// Each step in this class takes the full set of working values by ref and hands control
        /// back by writing the next step number. The order of the steps is set only by those
        /// numbers, so renumbering one step means changing every step that jumps to it.
        /// </summary>
        private static void CategoryLeaveNameLoop(ref int next, ref int exit, ref int resume, Exception exception, ref CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<DayCategoryMinutes<DateTime, string, int>> rows, ref List<DateTime>.Enumerator dayEnumerator, ref CategoryDayClosure dayClosure, ref CategoryCellClosure cellClosure, ref IEnumerable<DayCategoryMinutes<DateTime, string, int>> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // This step changes only the two secondary state values and leaves state as it is.
            // exit becomes 5 and resume becomes 105, so the outer dispatcher is the one that
            // decides where to go next.
            exit = 5;
            resume = 105;
        }

        private static void CategoryGoToPointLoopHead(ref int next, ref int exit, ref int resume, Exception exception, ref CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<DayCategoryMinutes<DateTime, string, int>> rows, ref List<DateTime>.Enumerator dayEnumerator, ref CategoryDayClosure dayClosure, ref CategoryCellClosure cellClosure, ref IEnumerable<DayCategoryMinutes<DateTime, string, int>> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // The only effect here is moving to state 138. No other parameter is read or changed.
            next = 138;
        }

        private static void ProductivitySumIdleAndNextLabel(ref int next, ref int exit, ref int resume, Exception exception, ref ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<DayProductivityMinutes<DateTime, string, int>> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<DayProductivityMinutes<DateTime, string, int>> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProductivityItemClosure itemClosure, ref List<DayProductivityMinutes<DateTime, string, int>> dayRows, ref string[] labels, ref int index, ref ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // IdleMins is rebuilt from the whole of list on every pass, filtered by the labelClosure
            // predicate, so it replaces any earlier value rather than adding to it. An empty match
            // gives a sum of zero, not an error. The projection delegate is cached in a static
            // field on first use and reused afterwards, so the delegate is created only once.
            itemClosure.DayItem.IdleMins = Enumerable.Sum(dayRows.Where<DayProductivityMinutes<DateTime, string, int>>(labelClosure.IsPersonal), MinuteSelectors.SelectIdleMinutes ?? (MinuteSelectors.SelectIdleMinutes = new Func<DayProductivityMinutes<DateTime, string, int>, int>(MinuteSelectors.Instance.IdleMinutesOf)));
            // The index is advanced before the bounds test, so the test always sees the next
            // file's position and not the one just handled.
            int num = index + 1;
            index = num;
            // The loop continues at state 57 while i is still a valid index into labels, and
            // leaves through state 68 once it has run past the end. For example, with three log
            // files, i takes the values 1 and 2 and goes to 57, then reaches 3 and goes to 68. An
            // empty array never reaches this step with a valid index, so the bounds check has to
            // stay after the increment.
            int num2 = num < labels.Length ? 57 : 68;
            next = num2;
        }

        private static void TaskbarDayLoopHead(ref int next, ref int exit, ref int resume, Exception exception, ref TaskbarRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref List<DayTabCount<DateTime, double?>> values, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref List<DateTime>.Enumerator dayEnumerator, ref TaskbarCountDayClosure dayClosure, ref List<DayTabCount<DateTime, double?>> secondValues, ref TaskbarUniqueCountDayClosure valueClosure, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // The date list enumerator is a struct copied through ref, so MoveNext advances the
            // caller's copy. State 11 handles the current date, and state 15 follows once the list
            // is exhausted. An empty list goes straight to state 15.
            int num = dayEnumerator.MoveNext() ? 11 : 15;
            next = num;
        }

        private static void ProductivityCheckSeriesEnumerator(ref int next, ref int exit, ref int resume, Exception exception, ref ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<DayProductivityMinutes<DateTime, string, int>> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<DayProductivityMinutes<DateTime, string, int>> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProductivityItemClosure itemClosure, ref List<DayProductivityMinutes<DateTime, string, int>> dayRows, ref string[] labels, ref int index, ref ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // When seriesEnumerator is null the step goes to state 92, and when it is set it goes to state
            // 91. The arithmetic maps null to 1 and non-null to 0, then adds 91. Only the state 91
            // path may call into the series enumerator.
            int num = seriesEnumerator != null ? 0 : 1;
            int num2 = num * 1 + 91;
            next = num2;
        }

        private static void TaskbarCheckPointHasValue(ref int next, ref int exit, ref int resume, Exception exception, ref TaskbarRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref List<DayTabCount<DateTime, double?>> values, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref List<DateTime>.Enumerator dayEnumerator, ref TaskbarCountDayClosure dayClosure, ref List<DayTabCount<DateTime, double?>> secondValues, ref TaskbarUniqueCountDayClosure valueClosure, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // The point is read from the enumerator's Current before its Y values are checked.
            // This step is valid only after MoveNext has returned true.
            point = pointEnumerator.Current;
            // A data point with no Y values goes to state 30, and one with at least one Y value
            // goes to state 29. Any later step that reads YValues[0] depends on this split,
            // because an empty YValues array would throw on that index.
            int num = point.YValues.Length != 0 ? 0 : 1;
            int num2 = num * 1 + 29;
            next = num2;
        }

        private static void TaskbarGoToDayLoopHead(ref int next, ref int exit, ref int resume, Exception exception, ref TaskbarRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref List<DayTabCount<DateTime, double?>> values, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref List<DateTime>.Enumerator dayEnumerator, ref TaskbarCountDayClosure dayClosure, ref List<DayTabCount<DateTime, double?>> secondValues, ref TaskbarUniqueCountDayClosure valueClosure, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // Unconditional move to state 14.
            next = 14;
        }

        private static void CategoryCheckDateEnumerator(ref int next, ref int exit, ref int resume, Exception exception, ref CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<DayCategoryMinutes<DateTime, string, int>> rows, ref List<DateTime>.Enumerator dayEnumerator, ref CategoryDayClosure dayClosure, ref CategoryCellClosure cellClosure, ref IEnumerable<DayCategoryMinutes<DateTime, string, int>> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // Same null split for the date enumerator: null goes to state 112, and non-null goes
            // to state 111. This lets the next step dispose or walk the enumerator only when one
            // exists.
            int num = dateEnumerator != null ? 0 : 1;
            int num2 = num * 1 + 111;
            next = num2;
        }

        private static void TaskbarGoToUniqueDayLoopHead(ref int next, ref int exit, ref int resume, Exception exception, ref TaskbarRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref List<DayTabCount<DateTime, double?>> values, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref List<DateTime>.Enumerator dayEnumerator, ref TaskbarCountDayClosure dayClosure, ref List<DayTabCount<DateTime, double?>> secondValues, ref TaskbarUniqueCountDayClosure valueClosure, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // Unconditional move to state 21.
            next = 21;
        }

        private static void CategoryNextSeriesToAdd(ref int next, ref int exit, ref int resume, Exception exception, ref CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<DayCategoryMinutes<DateTime, string, int>> rows, ref List<DateTime>.Enumerator dayEnumerator, ref CategoryDayClosure dayClosure, ref CategoryCellClosure cellClosure, ref IEnumerable<DayCategoryMinutes<DateTime, string, int>> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // The series enumerator advances in place through ref. State 128 processes the current
            // series, and state 130 is reached when no series are left. This includes the case
            // where the list is empty from the start.
            int num = seriesListEnumerator.MoveNext() ? 128 : 130;
            next = num;
        }

        private static void ProductivityGoToPlotLoopHead(ref int next, ref int exit, ref int resume, Exception exception, ref ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<DayProductivityMinutes<DateTime, string, int>> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<DayProductivityMinutes<DateTime, string, int>> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProductivityItemClosure itemClosure, ref List<DayProductivityMinutes<DateTime, string, int>> dayRows, ref string[] labels, ref int index, ref ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // Unconditional move to state 74.
            next = 74;
        }

        private static void ProductivityGoToPointLoopHead(ref int next, ref int exit, ref int resume, Exception exception, ref ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<DayProductivityMinutes<DateTime, string, int>> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<DayProductivityMinutes<DateTime, string, int>> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProductivityItemClosure itemClosure, ref List<DayProductivityMinutes<DateTime, string, int>> dayRows, ref string[] labels, ref int index, ref ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // Unconditional move to state 83.
            next = 83;
        }

        private static void ProductivitySumProductiveMinutes(ref int next, ref int exit, ref int resume, Exception exception, ref ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<DayProductivityMinutes<DateTime, string, int>> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<DayProductivityMinutes<DateTime, string, int>> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProductivityItemClosure itemClosure, ref List<DayProductivityMinutes<DateTime, string, int>> dayRows, ref string[] labels, ref int index, ref ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // ProductiveMins is set the same way as IdleMins: a fresh sum over the entries of list
            // that pass the labelClosure predicate, with the projection delegate cached in a static
            // field after the first call. A window with no matching entries gets zero. The next
            // step is state 66 no matter what the sum is.
            itemClosure.DayItem.ProductiveMins = Enumerable.Sum(dayRows.Where<DayProductivityMinutes<DateTime, string, int>>(labelClosure.IsHighlyProductive), MinuteSelectors.SelectProductiveMinutes ?? (MinuteSelectors.SelectProductiveMinutes = new Func<DayProductivityMinutes<DateTime, string, int>, int>(MinuteSelectors.Instance.ProductiveMinutesOf)));
            next = 66;
        }

        private static void ProductivityOpenPlotItems(ref int next, ref int exit, ref int resume, Exception exception, ref ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<DayProductivityMinutes<DateTime, string, int>> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<DayProductivityMinutes<DateTime, string, int>> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProductivityItemClosure itemClosure, ref List<DayProductivityMinutes<DateTime, string, int>> dayRows, ref string[] labels, ref int index, ref ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // The enumerator is a struct, so it is stored into the ref field itemEnumerator right
            // away. Later steps then advance this stored copy, and the local is discarded. Calling
            // GetEnumerator again would restart the walk from the first item.
            List<ProductiveNeutral>.Enumerator enumerator = items.GetEnumerator();
            itemEnumerator = enumerator;
            // The walk over items begins at state 72 once the enumerator is
            // stored.
            next = 72;
        }
    }
}
