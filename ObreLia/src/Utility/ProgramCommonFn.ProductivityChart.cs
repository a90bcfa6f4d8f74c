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

// The steps of LoadDailyProductivityChart and its closures.
namespace ObreLia.Utility
{
    public partial class ProgramCommonFn
    {
        private static void ProductivityReturn(ref int next, ref int exit, ref int resume, Exception exception, ref ProgramCommonFn.ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<DayProductivityMinutes<DateTime, string, int>> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<DayProductivityMinutes<DateTime, string, int>> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProgramCommonFn.ProductivityItemClosure itemClosure, ref List<DayProductivityMinutes<DateTime, string, int>> dayRows, ref string[] labels, ref int index, ref ProgramCommonFn.ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // ChartReturn makes the dispatcher return.
            exit = ChartReturn;
        }

        private static void ProductivityNextMinutesItem(ref int next, ref int exit, ref int resume, Exception exception, ref ProgramCommonFn.ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<DayProductivityMinutes<DateTime, string, int>> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<DayProductivityMinutes<DateTime, string, int>> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProgramCommonFn.ProductivityItemClosure itemClosure, ref List<DayProductivityMinutes<DateTime, string, int>> dayRows, ref string[] labels, ref int index, ref ProgramCommonFn.ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // A true MoveNext gives 69 - 13 = 56 to process the next item; exhausting the
            // enumerator gives 69. The enumerator is a struct held by reference, so it must be
            // advanced through this ref and not a copy, or the loop would never move on.
            next = (itemEnumerator.MoveNext() ? 1 : 0) * -13 + 69;
        }

        private static void ProductivityOpenSeriesPoints(ref int next, ref int exit, ref int resume, Exception exception, ref ProgramCommonFn.ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<DayProductivityMinutes<DateTime, string, int>> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<DayProductivityMinutes<DateTime, string, int>> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProgramCommonFn.ProductivityItemClosure itemClosure, ref List<DayProductivityMinutes<DateTime, string, int>> dayRows, ref string[] labels, ref int index, ref ProgramCommonFn.ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // Points of the current series are walked to compare each value against the running
            // maximum; this needs seriesEnumerator to be positioned on a valid series first.
            pointEnumerator = seriesEnumerator.Current.Points.GetEnumerator();
            next = 80;
        }

        private static void ProductivityDisposeContext(ref int next, ref int exit, ref int resume, Exception exception, ref ProgramCommonFn.ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<DayProductivityMinutes<DateTime, string, int>> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<DayProductivityMinutes<DateTime, string, int>> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProgramCommonFn.ProductivityItemClosure itemClosure, ref List<DayProductivityMinutes<DateTime, string, int>> dayRows, ref string[] labels, ref int index, ref ProgramCommonFn.ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // The context is released once the data has been read; nothing after this point may
            // query through it.
            dbContext.Dispose();
            // ProductivityEndFinally ends this finally block after disposal.
            exit = ProductivityEndFinally;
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
            // ChartLeave with resume 77 chooses where execution resumes after this step.
            exit = ChartLeave;
            resume = 77;
        }

        private static void ProductivityCheckPointValues(ref int next, ref int exit, ref int resume, Exception exception, ref ProgramCommonFn.ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref System.DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref System.Linq.IQueryable<ObreLia.GraphRelatedFn.DayProductivityMinutes<System.DateTime, string, int>> query, ref System.Collections.Generic.List<ProductiveNeutral> items, ref TimeSpan span, ref System.Func<int, DateTime> dateSelector, ref System.Collections.Generic.IEnumerator<System.DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref System.Collections.Generic.List<ObreLia.GraphRelatedFn.DayProductivityMinutes<System.DateTime, string, int>> rows, ref System.Collections.Generic.List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProgramCommonFn.ProductivityItemClosure itemClosure, ref System.Collections.Generic.List<ObreLia.GraphRelatedFn.DayProductivityMinutes<System.DateTime, string, int>> dayRows, ref string[] labels, ref int index, ref ProgramCommonFn.ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref System.Collections.Generic.IEnumerator<System.Windows.Forms.DataVisualization.Charting.Series> seriesEnumerator, ref System.Collections.Generic.IEnumerator<System.Windows.Forms.DataVisualization.Charting.DataPoint> pointEnumerator, ref System.Windows.Forms.DataVisualization.Charting.DataPoint currentPoint, ref double pointValue, System.DateTime startDate, System.DateTime endDate, ref Chart chart)
        {
            // This has the same rule as CategoryCheckPointValues: it reads the current point of
            // pointEnumerator, which must have been advanced first.
            currentPoint = pointEnumerator.Current;
            int flag;
            if (currentPoint.YValues.Length != 0)
                flag = 0;
            else
            {
                flag = 1;
            }
            // A point with values leads to step 82 and an empty point to step 83. This differs
            // from CategoryCheckPointValues only in the step numbers it targets.
            next = flag * 1 + 82;
        }

        private static void ProductivitySumNeutralMinutes(ref int next, ref int exit, ref int resume, Exception exception, ref ProgramCommonFn.ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref System.DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref System.Linq.IQueryable<ObreLia.GraphRelatedFn.DayProductivityMinutes<System.DateTime, string, int>> query, ref System.Collections.Generic.List<ProductiveNeutral> items, ref TimeSpan span, ref System.Func<int, DateTime> dateSelector, ref System.Collections.Generic.IEnumerator<System.DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref System.Collections.Generic.List<ObreLia.GraphRelatedFn.DayProductivityMinutes<System.DateTime, string, int>> rows, ref System.Collections.Generic.List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProgramCommonFn.ProductivityItemClosure itemClosure, ref System.Collections.Generic.List<ObreLia.GraphRelatedFn.DayProductivityMinutes<System.DateTime, string, int>> dayRows, ref string[] labels, ref int index, ref ProgramCommonFn.ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref System.Collections.Generic.IEnumerator<System.Windows.Forms.DataVisualization.Charting.Series> seriesEnumerator, ref System.Collections.Generic.IEnumerator<System.Windows.Forms.DataVisualization.Charting.DataPoint> pointEnumerator, ref System.Windows.Forms.DataVisualization.Charting.DataPoint currentPoint, ref double pointValue, System.DateTime startDate, System.DateTime endDate, ref Chart chart)
        {
            // NeutralMins is set to the sum over only those entries of dayRows that pass the
            // filter held by labelClosure. If no entry matches, Sum returns zero rather than
            // throwing. The selector delegate is built once and cached in the static field, so
            // later calls reuse it.
            itemClosure.DayItem.NeutralMins = dayRows.Where(labelClosure.IsModeratelyProductive).Sum(ProgramCommonFn.MinuteSelectors.SelectNeutralMinutes ?? (ProgramCommonFn.MinuteSelectors.SelectNeutralMinutes = ProgramCommonFn.MinuteSelectors.Instance.NeutralMinutesOf));
            // The total is written before moving on, so the step that follows can rely on
            // NeutralMins holding this day's value.
            next = 66;
        }

        private static void ProductivityNextSeries(ref int next, ref int exit, ref int resume, Exception exception, ref ProgramCommonFn.ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref System.DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref System.Linq.IQueryable<ObreLia.GraphRelatedFn.DayProductivityMinutes<System.DateTime, string, int>> query, ref System.Collections.Generic.List<ProductiveNeutral> items, ref TimeSpan span, ref System.Func<int, DateTime> dateSelector, ref System.Collections.Generic.IEnumerator<System.DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref System.Collections.Generic.List<ObreLia.GraphRelatedFn.DayProductivityMinutes<System.DateTime, string, int>> rows, ref System.Collections.Generic.List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProgramCommonFn.ProductivityItemClosure itemClosure, ref System.Collections.Generic.List<ObreLia.GraphRelatedFn.DayProductivityMinutes<System.DateTime, string, int>> dayRows, ref string[] labels, ref int index, ref ProgramCommonFn.ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref System.Collections.Generic.IEnumerator<System.Windows.Forms.DataVisualization.Charting.Series> seriesEnumerator, ref System.Collections.Generic.IEnumerator<System.Windows.Forms.DataVisualization.Charting.DataPoint> pointEnumerator, ref System.Windows.Forms.DataVisualization.Charting.DataPoint currentPoint, ref double pointValue, System.DateTime startDate, System.DateTime endDate, ref Chart chart)
        {
            int moved;
            // Advancing seriesEnumerator moves to the next chart series. When a series exists the next step
            // is 79 (1 * -10 + 89), and when none remain it is 89.
            if (seriesEnumerator.MoveNext())
                moved = 1;
            else
            {
                moved = 0;
            }
            next = moved * -10 + 89;
        }

        /// <summary>
        /// Cleanup step for the per-point loop in the productive and neutral chart.
        /// </summary>
        private static void ProductivityDisposePointEnumerator(ref int next, ref int exit, ref int resume, Exception exception, ref ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime>? dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProductivityItemClosure itemClosure, ref List<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> dayRows, ref string[] labels, ref int index, ref ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            pointEnumerator.Dispose();
            // After the point enumerator is released, ProductivityEndFinally ends this finally block.
            exit = ProductivityEndFinally;
        }

        /// <summary>
        /// Unconditional hop to step 68 in the productive and neutral chart.
        /// </summary>
        private static void ProductivityGoToMinutesLoopHead(ref int next, ref int exit, ref int resume, Exception exception, ref ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime>? dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProductivityItemClosure itemClosure, ref List<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> dayRows, ref string[] labels, ref int index, ref ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            next = 68;
        }

        /// <summary>
        /// Loop head over the data points of the current series.
        /// </summary>
        private static void ProductivityNextPoint(ref int next, ref int exit, ref int resume, Exception exception, ref ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime>? dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProductivityItemClosure itemClosure, ref List<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> dayRows, ref string[] labels, ref int index, ref ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // MoveNext advances pointEnumerator, so this step must run exactly once per point. True
            // leads to 81, which handles the point; false leads to 84, which ends the loop. Calling it
            // again before 81 would skip a point.
            next = (pointEnumerator.MoveNext() ? (1) : (0)) * -3 + 84;
        }

        /// <summary>
        /// Unconditional hop to step 49.
        /// </summary>
        private static void ProductivityGoToDateLoopHead(ref int next, ref int exit, ref int resume, Exception exception, ref ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime>? dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProductivityItemClosure itemClosure, ref List<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> dayRows, ref string[] labels, ref int index, ref ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            next = 49;
        }

        /// <summary>
        /// Loop head over the neutral items.
        /// </summary>
        private static void ProductivityNextPlotItem(ref int next, ref int exit, ref int resume, Exception exception, ref ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime>? dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProductivityItemClosure itemClosure, ref List<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> dayRows, ref string[] labels, ref int index, ref ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // True leads to 73 to process the next neutral item; false leads to 75 once all have been
            // seen. An empty list goes straight to 75.
            next = (itemEnumerator.MoveNext() ? (1) : (0)) * -2 + 75;
        }

        private static void ProductivitySumIdleAndNextLabel(ref int next, ref int exit, ref int resume, Exception exception, ref ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<DayProductivityMinutes<DateTime, string, int>> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<DayProductivityMinutes<DateTime, string, int>> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProductivityItemClosure itemClosure, ref List<DayProductivityMinutes<DateTime, string, int>> dayRows, ref string[] labels, ref int index, ref ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // IdleMins is rebuilt from the whole of dayRows on every pass, filtered by the labelClosure
            // predicate, so it replaces any earlier value rather than adding to it. An empty match
            // gives a sum of zero, not an error. The projection delegate is cached in a static
            // field on first use and reused afterwards, so the delegate is created only once.
            itemClosure.DayItem.IdleMins = Enumerable.Sum(dayRows.Where<DayProductivityMinutes<DateTime, string, int>>(labelClosure.IsPersonal), MinuteSelectors.SelectIdleMinutes ?? (MinuteSelectors.SelectIdleMinutes = new Func<DayProductivityMinutes<DateTime, string, int>, int>(MinuteSelectors.Instance.IdleMinutesOf)));
            // The index is advanced before the bounds test, so the test always sees the next
            // label's position and not the one just handled.
            int num = index + 1;
            index = num;
            // The loop continues at state 57 while index is still a valid index into labels, and
            // leaves through state 68 once it has run past the end. For example, with four
            // labels, index takes the values 1 to 3 and goes to 57, then reaches 4 and goes to 68. An
            // empty array never reaches this step with a valid index, so the bounds check has to
            // stay after the increment.
            next = num < labels.Length ? 57 : 68;
        }

        private static void ProductivityCheckSeriesEnumerator(ref int next, ref int exit, ref int resume, Exception exception, ref ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<DayProductivityMinutes<DateTime, string, int>> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<DayProductivityMinutes<DateTime, string, int>> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProductivityItemClosure itemClosure, ref List<DayProductivityMinutes<DateTime, string, int>> dayRows, ref string[] labels, ref int index, ref ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // When seriesEnumerator is null the step goes to state 92, and when it is set it goes to state
            // 91. The arithmetic maps null to 1 and non-null to 0, then adds 91. Only the state 91
            // path may call into the series enumerator.
            int num = seriesEnumerator != null ? 0 : 1;
            next = num * 1 + 91;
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
            // ProductiveMins is set the same way as IdleMins: a fresh sum over the entries of dayRows
            // that pass the labelClosure predicate, with the projection delegate cached in a static
            // field after the first call. A day with no matching entries gets zero. The next
            // step is state 66 no matter what the sum is.
            itemClosure.DayItem.ProductiveMins = Enumerable.Sum(dayRows.Where<DayProductivityMinutes<DateTime, string, int>>(labelClosure.IsHighlyProductive), MinuteSelectors.SelectProductiveMinutes ?? (MinuteSelectors.SelectProductiveMinutes = new Func<DayProductivityMinutes<DateTime, string, int>, int>(MinuteSelectors.Instance.ProductiveMinutesOf)));
            next = 66;
        }

        private static void ProductivityOpenPlotItems(ref int next, ref int exit, ref int resume, Exception exception, ref ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<DayProductivityMinutes<DateTime, string, int>> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<DayProductivityMinutes<DateTime, string, int>> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProductivityItemClosure itemClosure, ref List<DayProductivityMinutes<DateTime, string, int>> dayRows, ref string[] labels, ref int index, ref ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // The enumerator is a struct, so it is stored into the ref parameter itemEnumerator right
            // away. Later steps then advance this stored copy, and the local is discarded. Calling
            // GetEnumerator again would restart the walk from the first item.
            List<ProductiveNeutral>.Enumerator enumerator = items.GetEnumerator();
            itemEnumerator = enumerator;
            // The walk over items begins at state 72 once the enumerator is
            // stored.
            next = 72;
        }

        /// <summary>
        /// Cleanup step for the four-series chart build. It releases itemEnumerator and
        /// ends this finally block (ProductivityEndFinally).
        /// </summary>
        private static void ProductivityDisposeMinutesEnumerator(ref int next,
            ref int exit, ref int resume,
            Exception exception, ref ProductivityRangeClosure closure, ref NirvanaDbContext dbContext,
            ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries,
            ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<DayProductivityMinutes<DateTime, string, int>> query,
            ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator,
            ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<DayProductivityMinutes<DateTime, string, int>> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProductivityItemClosure itemClosure, ref List<DayProductivityMinutes<DateTime, string, int>> dayRows, ref string[] labels,
            ref int index, ref ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator,
            ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate, 
            ref Chart chart)
        {
            // The enumerator is a struct passed by ref, so this disposes the caller's stored copy
            // rather than a local copy.
            itemEnumerator.Dispose();
            exit = ProductivityEndFinally;
        }

        /// <summary>
        /// Sets the four-series build's exit code to ChartLeave and records 54 as the state to resume at
        /// when the finally blocks end.
        /// </summary>
        private static void ProductivityLeaveDateLoop(ref int next,
                   ref int exit, ref int resume,
                   Exception exception, ref ProductivityRangeClosure closure, ref NirvanaDbContext dbContext,
                   ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries,
                   ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<DayProductivityMinutes<DateTime, string, int>> query,
                   ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator,
                   ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<DayProductivityMinutes<DateTime, string, int>> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProductivityItemClosure itemClosure, ref List<DayProductivityMinutes<DateTime, string, int>> dayRows, ref string[] labels,
                   ref int index, ref ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator,
                   ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate,
                   ref Chart chart)
        {
            // ChartLeave only takes effect together with resume. Set both, or control resumes at
            // a stale block.
            exit = ChartLeave;
            resume = 54;
        }

        /// <summary>
        /// Cleanup step for the four-series build. It releases the series enumerator and ends this
        /// finally block (ProductivityEndFinally).
        /// </summary>
        private static void ProductivityDisposeSeriesEnumerator(ref int next,
                   ref int exit, ref int resume,
                   Exception exception, ref ProductivityRangeClosure closure, ref NirvanaDbContext dbContext,
                   ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries,
                   ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<DayProductivityMinutes<DateTime, string, int>> query,
                   ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator,
                   ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<DayProductivityMinutes<DateTime, string, int>> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProductivityItemClosure itemClosure, ref List<DayProductivityMinutes<DateTime, string, int>> dayRows, ref string[] labels,
                   ref int index, ref ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator,
                   ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate,
                   ref Chart chart)
        {
            seriesEnumerator.Dispose();
            exit = ProductivityEndFinally;
        }

        /// <summary>
        /// Cleanup step for the four-series build. It releases itemEnumerator, the same
        /// work as ProductivityDisposeMinutesEnumerator.
        /// </summary>
        private static void ProductivityDisposePlotEnumerator(ref int next,
                           ref int exit, ref int resume,
                           Exception exception, ref ProductivityRangeClosure closure, ref NirvanaDbContext dbContext,
                           ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries,
                           ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<DayProductivityMinutes<DateTime, string, int>> query,
                           ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator,
                           ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<DayProductivityMinutes<DateTime, string, int>> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProductivityItemClosure itemClosure, ref List<DayProductivityMinutes<DateTime, string, int>> dayRows, ref string[] labels,
                           ref int index, ref ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator,
                           ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate,
                           ref Chart chart)
        {
            // This must run even when the loop stops early. Otherwise the enumerator over the
            // items list is never released.
            itemEnumerator.Dispose();
            exit = ProductivityEndFinally;
        }

        /// <summary>
        /// Only exit changes here; next and resume keep whatever values they already held.
        /// </summary>
        private static void ProductivityEndDateFinally(ref int next, ref int exit, ref int resume, Exception exception, ref ProgramCommonFn.ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref System.Linq.Expressions.ParameterExpression firstParameter, ref System.Linq.Expressions.ParameterExpression secondParameter, ref IQueryable<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProgramCommonFn.ProductivityItemClosure itemClosure, ref List<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> dayRows, ref string[] labels, ref int index, ref ProgramCommonFn.ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            exit = ProductivityEndFinally;
        }

        private static void ProductivityGoToSeriesLoopHead(ref int next, ref int exit, ref int resume, Exception exception, ref ProgramCommonFn.ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref System.Linq.Expressions.ParameterExpression firstParameter, ref System.Linq.Expressions.ParameterExpression secondParameter, ref IQueryable<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProgramCommonFn.ProductivityItemClosure itemClosure, ref List<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> dayRows, ref string[] labels, ref int index, ref ProgramCommonFn.ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            next = 88;
        }

        /// <summary>
        /// Branches on whether the date enumerator exists.
        /// </summary>
        private static void ProductivityCheckDateEnumerator(ref int next, ref int exit, ref int resume, Exception exception, ref ProgramCommonFn.ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref System.Linq.Expressions.ParameterExpression firstParameter, ref System.Linq.Expressions.ParameterExpression secondParameter, ref IQueryable<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProgramCommonFn.ProductivityItemClosure itemClosure, ref List<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> dayRows, ref string[] labels, ref int index, ref ProgramCommonFn.ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // Non-null gives 52; null gives 53.
            next = ((dateEnumerator != null) ? 0 : 1) * 1 + 52;
        }

        private static void ProductivityCheckContext(ref int next, ref int exit, ref int resume, Exception exception, ref ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<DayProductivityMinutes<DateTime, string, int>> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<DayProductivityMinutes<DateTime, string, int>> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProductivityItemClosure itemClosure, ref List<DayProductivityMinutes<DateTime, string, int>> dayRows, ref string[] labels, ref int index, ref ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            int val;
            // Branches on whether the database context exists: a non-null dbContext gives step 95 and
            // a null one gives 96.
            if (dbContext != null)
                val = 0;
            else
                val = 1;
            next = val * 1 + 95;
        }

        private static void ProductivityTestLabelIndex(ref int next, ref int exit, ref int resume, Exception exception, ref ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<DayProductivityMinutes<DateTime, string, int>> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<DayProductivityMinutes<DateTime, string, int>> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProductivityItemClosure itemClosure, ref List<DayProductivityMinutes<DateTime, string, int>> dayRows, ref string[] labels, ref int index, ref ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // Loop test over labels. While index is still inside the array the step
            // is 1 * -11 + 68 = 57, and once index reaches Length it is 68. labels
            // must be non-null, or reading Length throws.
            next = Convert.ToInt32(index < labels.Length) * -11 + 68;
        }

        private static void ProductivityAddDayPoints(ref int next, ref int exit, ref int resume, Exception exception, ref ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<DayProductivityMinutes<DateTime, string, int>> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<DayProductivityMinutes<DateTime, string, int>> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProductivityItemClosure itemClosure, ref List<DayProductivityMinutes<DateTime, string, int>> dayRows, ref string[] labels, ref int index, ref ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // Copies the current ProductiveNeutral row into currentItem before any point is added, so
            // all four series read the same row.
            currentItem = itemEnumerator.Current;
            // Adds one point to each of the four series at the same X value, currentItem.dt. The
            // order is productive, unproductive, neutral, then idle minutes, which keeps the four
            // series aligned point for point. itemEnumerator must be on a valid row, and firstSeries to
            // fourthSeries must be non-null.
            firstSeries.Points.AddXY(currentItem.dt, currentItem.ProductiveMins);
            secondSeries.Points.AddXY(currentItem.dt, currentItem.UnProductiveMins);
            thirdSeries.Points.AddXY(currentItem.dt, currentItem.NeutralMins);
            fourthSeries.Points.AddXY(currentItem.dt, currentItem.IdleMins);
            // Moves to the next row only after all four points are added. If a row remains, the
            // step is 1 * -2 + 75 = 73, which repeats the add; when the list is done, it is 75.
            next = Convert.ToInt32(itemEnumerator.MoveNext()) * -2 + 75;
        }

        private static void ProductivityNextDate(ref int next, ref int exit, ref int resume, Exception exception, ref ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<DayProductivityMinutes<DateTime, string, int>> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<DayProductivityMinutes<DateTime, string, int>> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProductivityItemClosure itemClosure, ref List<DayProductivityMinutes<DateTime, string, int>> dayRows, ref string[] labels, ref int index, ref ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // Advances the DateTime enumerator: if it has another value the step is 48, and when
            // it is exhausted the step is 50. Because the enumerator moves here, the caller must
            // not advance it a second time.
            next = Convert.ToInt32(dateEnumerator.MoveNext()) * -2 + 50;
        }

        private static void ProductivityEndPointFinally(ref int next, ref int exit, ref int resume, Exception exception, ref ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<DayProductivityMinutes<DateTime, string, int>> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<DayProductivityMinutes<DateTime, string, int>> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProductivityItemClosure itemClosure, ref List<DayProductivityMinutes<DateTime, string, int>> dayRows, ref string[] labels, ref int index, ref ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // Only exit is written, to 3; next is left unchanged.
            exit = ProductivityEndFinally;
        }

        private static void ProductivityOpenContext(ref int next, ref int exit, ref int resume, Exception exception, ref ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProductivityItemClosure itemClosure, ref List<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> dayRows, ref string[] labels, ref int index, ref ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // Builds the object holding the range bounds startDate and endDate and opens a new NirvanaDbContext.
            // It then jumps to state 46, so later states depend on closure and dbContext being set here first.
            closure = new ProductivityRangeClosure() { ProductivityStartDate = startDate, ProductivityEndDate = endDate }; dbContext = new NirvanaDbContext();
            next = 46;
        }

        private static void ProductivityRaiseMaximum(ref int next, ref int exit, ref int resume, Exception exception, ref ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProductivityItemClosure itemClosure, ref List<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> dayRows, ref string[] labels, ref int index, ref ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // This is the same running-maximum step as TaskbarRaiseMaximum, but it works on pointValue and maxValue of
            // the wider parameter set. Here it moves on to state 81 while points remain and to state
            // 84 once they are used up.
            pointValue = currentPoint.YValues[0];
            maxValue = Math.Max(maxValue, pointValue);
            if (pointEnumerator.MoveNext())
            {
                next = 81;
            }
            else
            {
                next = 84;
            }
        }

        private static void ProductivityLeaveSeriesLoop(ref int next, ref int exit, ref int resume, Exception exception, ref ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProductivityItemClosure itemClosure, ref List<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> dayRows, ref string[] labels, ref int index, ref ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // This sets exit to ChartLeave and resume to 93.
            exit = ChartLeave;
            resume = 93;
        }

        private static void ProductivityEndSeriesFinally(ref int next, ref int exit, ref int resume, Exception exception, ref ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<ClassifiedMinutes> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<ClassifiedMinutes> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProductivityItemClosure itemClosure, ref List<ClassifiedMinutes> dayRows, ref string[] labels, ref int index, ref ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            exit = ProductivityEndFinally;
        }

        private static void ProductivityAddSeriesToChart(ref int next, ref int exit, ref int resume, Exception exception, ref ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<ClassifiedMinutes> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<ClassifiedMinutes> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProductivityItemClosure itemClosure, ref List<ClassifiedMinutes> dayRows, ref string[] labels, ref int index, ref ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // The four series go in as first, third, second, fourth, so chart.Series indexes
            // differ from the field names: chart.Series[1] is thirdSeries and chart.Series[2] is
            // secondSeries. Anything that later reaches a series by index depends on this order.
            chart.Series.Add(firstSeries);
            chart.Series.Add(thirdSeries);
            chart.Series.Add(secondSeries);
            chart.Series.Add(fourthSeries);

            // Added this line to change the X axis type to date-time
            chart.Series[0].XValueType = ChartValueType.DateTime;

            // With Interval 1 and IntervalType Days, the X axis puts one label and grid step per
            // calendar day; this holds only because XValueType above makes X values DateTime,
            // otherwise the interval counts plain numbers instead of days.
            chart.ChartAreas[0].AxisX.Interval = 1; // Changed to day units 
            chart.ChartAreas[0].AxisX.IntervalType = DateTimeIntervalType.Days;
            // IntervalOffset of 1 moves the first label one interval (one day) past the axis
            // minimum, so labels sit on day boundaries rather than on the raw minimum.
            chart.ChartAreas[0].AxisX.IntervalOffset = 1; // Show 1 day from the start
            // Starting at double.MinValue instead of zero lets any point value, including negative
            // or zero totals, replace it on the first comparison. If no series holds any point,
            // maxValue stays at double.MinValue, so a caller using it for an axis maximum has to
            // handle that case.
            maxValue = double.MinValue;
            // The enumerator is stored through the ref parameter so a later state can walk the
            // series and their points to find the highest value; it must be disposed once that
            // walk ends.
            seriesEnumerator = chart.Series.GetEnumerator();
            next = 78;
        }

        private static void ProductivitySkipUnknownLabel(ref int next, ref int exit, ref int resume, Exception exception, ref ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<ClassifiedMinutes> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<ClassifiedMinutes> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProductivityItemClosure itemClosure, ref List<ClassifiedMinutes> dayRows, ref string[] labels, ref int index, ref ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            next = 66;
        }

        private sealed partial class ProductivityRangeClosure
        {
            public DateTime ProductivityStartDate;
            public DateTime ProductivityEndDate;
            public Func<int, DateTime> ProductivitySelectDay;
            private static nint[] handles;
            private static DateTime AddDaysToStart(ref int next, ref int exit, ref int resume, ProductivityRangeClosure closure, int days)
            {
                // The day at offset days is the start plus that many days, time of day kept; for example a start of 30
                // April with days = 1 gives 1 May, since AddDays carries across month ends.
                DateTime date = closure.ProductivityStartDate.AddDays(days);
                exit = 0;
                return date;
            }
            static ProductivityRangeClosure() => FillProductivityRangeHandles();
        }

        private sealed partial class ProductivityItemClosure
        {
            public ProductiveNeutral DayItem;
            private static nint[] handles;
            private static bool IsRowDate(ref int next, ref int exit, ref int resume, ref DateTime date, ClassifiedMinutes entry, ProductivityItemClosure closure)
            {
                DateTime entryDate = entry.Date;
                date = closure.DayItem.dt;
                // The row's dt is written to the ref date before comparing, so the caller sees the
                // row date even when the entry does not match. Only the row side is cut to .Date;
                // an entry date with a time part never matches.
                bool matches = entryDate == date.Date;
                exit = 0;
                return matches;
            }
            static ProductivityItemClosure() => FillProductivityItemHandles();
        }

        private sealed partial class ProductivityLabelClosure
        {
            public string ClassLabel;
            private static nint[] handles;
            private static bool MatchesClassification(ref int next, ref int exit, ref int resume, ClassifiedMinutes entry, ProductivityLabelClosure closure)
            {
                // String equality here is ordinal and case-sensitive, so classification names must
                // be spelled exactly as stored to be counted; two null values also compare as
                // equal.
                bool matches = entry.ProductivityClassification == closure.ClassLabel;
                exit = 0;
                return matches;
            }
            private static bool MatchesClassificationSecond(ref int next, ref int exit, ref int resume, ClassifiedMinutes entry, ProductivityLabelClosure closure)
            {
                bool matches = entry.ProductivityClassification == closure.ClassLabel;
                exit = 0;
                return matches;
            }
            private static bool MatchesClassificationThird(ref int next, ref int exit, ref int resume, ClassifiedMinutes entry, ProductivityLabelClosure closure)
            {
                bool matches = entry.ProductivityClassification == closure.ClassLabel;
                exit = 0;
                return matches;
            }
            private static bool MatchesClassificationFourth(ref int next, ref int exit, ref int resume, ClassifiedMinutes entry, ProductivityLabelClosure closure)
            {
                bool matches = entry.ProductivityClassification == closure.ClassLabel;
                exit = 0;
                return matches;
            }
            static ProductivityLabelClosure() => FillProductivityLabelHandles();
        }
    }
}
