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

// The steps of LoadDailyTaskbarChart and its closures.
namespace ObreLia.Utility
{
    public partial class ProgramCommonFn
    {
        private static void TaskbarOpenContextForRange(ref int next, ref int exit, ref int resume, Exception exception, ref ProgramCommonFn.TaskbarRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref List<DayTabCount<DateTime, double?>> values, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref List<DateTime>.Enumerator dayEnumerator, ref ProgramCommonFn.TaskbarCountDayClosure dayClosure, ref List<DayTabCount<DateTime, double?>> secondValues, ref ProgramCommonFn.TaskbarUniqueCountDayClosure valueClosure, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // A fresh closure holds the requested range so later query expressions can read the
            // start and end dates from it.
            closure = new ProgramCommonFn.TaskbarRangeClosure();
            // The start and end dates are captured before the context is created, as the queries
            // built from this closure compare against these fields.
            closure.RangeStart = startDate;
            closure.RangeEnd = endDate;
            // A new context is opened for each chart fill; the path that ends the work must
            // dispose it, as the disposal state elsewhere does.
            dbContext = new NirvanaDbContext();
            next = 1;
        }

        private static void TaskbarUniqueDayLoopHead(ref int next, ref int exit, ref int resume, Exception exception, ref ProgramCommonFn.TaskbarRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref List<DayTabCount<DateTime, double?>> values, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref List<DateTime>.Enumerator dayEnumerator, ref ProgramCommonFn.TaskbarCountDayClosure dayClosure, ref List<DayTabCount<DateTime, double?>> secondValues, ref ProgramCommonFn.TaskbarUniqueCountDayClosure valueClosure, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // A true MoveNext gives 1 * -3 + 22 = 19, which continues the per-date loop; a false
            // one gives 22, which leaves it. Changing either constant changes the jump target for
            // both outcomes.
            next = (dayEnumerator.MoveNext() ? 1 : 0) * -3 + 22;
        }

        private static void TaskbarAddZeroForMissingDay(ref int next, ref int exit, ref int resume, Exception exception, ref ProgramCommonFn.TaskbarRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref List<DayTabCount<DateTime, double?>> values, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref List<DateTime>.Enumerator dayEnumerator, ref ProgramCommonFn.TaskbarCountDayClosure dayClosure, ref List<DayTabCount<DateTime, double?>> secondValues, ref ProgramCommonFn.TaskbarUniqueCountDayClosure valueClosure, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // A day with no matching record still gets a point with value zero, so every date in
            // the range appears on the X axis and the series stay aligned day by day. The Date
            // property drops any time-of-day part.
            secondSeries.Points.AddXY(dayClosure.CountDay.Date, 0);
            next = 14;
        }

        private static void TaskbarFinish(ref int next, ref int exit, ref int resume, Exception exception, ref ProgramCommonFn.TaskbarRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref System.DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref System.Collections.Generic.List<ObreLia.GraphRelatedFn.DayTabCount<DateTime, System.Nullable<double>>> values, ref System.Collections.Generic.List<System.DateTime> dates, ref TimeSpan span, ref System.Func<int, DateTime> dateSelector, ref System.Collections.Generic.IEnumerator<System.DateTime> dateEnumerator, ref DateTime currentDate, ref System.Collections.Generic.List<System.DateTime>.Enumerator dayEnumerator, ref ProgramCommonFn.TaskbarCountDayClosure dayClosure, ref System.Collections.Generic.List<ObreLia.GraphRelatedFn.DayTabCount<DateTime, System.Nullable<double>>> secondValues, ref ProgramCommonFn.TaskbarUniqueCountDayClosure valueClosure, ref double maxValue, ref System.Collections.Generic.IEnumerator<System.Windows.Forms.DataVisualization.Charting.Series> seriesEnumerator, ref System.Collections.Generic.IEnumerator<System.Windows.Forms.DataVisualization.Charting.DataPoint> pointEnumerator, ref System.Windows.Forms.DataVisualization.Charting.DataPoint point, ref double pointValue, System.DateTime startDate, System.DateTime endDate, ref Chart chart)
        {
            exit = TaskbarReturn;
        }

        private static void TaskbarOpenPointEnumerator(ref int next, ref int exit, ref int resume, Exception exception, ref ProgramCommonFn.TaskbarRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref System.DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref System.Collections.Generic.List<ObreLia.GraphRelatedFn.DayTabCount<DateTime, System.Nullable<double>>> values, ref System.Collections.Generic.List<System.DateTime> dates, ref TimeSpan span, ref System.Func<int, DateTime> dateSelector, ref System.Collections.Generic.IEnumerator<System.DateTime> dateEnumerator, ref DateTime currentDate, ref System.Collections.Generic.List<System.DateTime>.Enumerator dayEnumerator, ref ProgramCommonFn.TaskbarCountDayClosure dayClosure, ref System.Collections.Generic.List<ObreLia.GraphRelatedFn.DayTabCount<DateTime, System.Nullable<double>>> secondValues, ref ProgramCommonFn.TaskbarUniqueCountDayClosure valueClosure, ref double maxValue, ref System.Collections.Generic.IEnumerator<System.Windows.Forms.DataVisualization.Charting.Series> seriesEnumerator, ref System.Collections.Generic.IEnumerator<System.Windows.Forms.DataVisualization.Charting.DataPoint> pointEnumerator, ref System.Windows.Forms.DataVisualization.Charting.DataPoint point, ref double pointValue, System.DateTime startDate, System.DateTime endDate, ref Chart chart)
        {
            // This starts a fresh walk over the points of the current series. It needs seriesEnumerator to
            // be positioned on a series, and it replaces any earlier pointEnumerator, so a walk that was in
            // progress over a previous series is dropped.
            pointEnumerator = ((System.Collections.ObjectModel.Collection<System.Windows.Forms.DataVisualization.Charting.DataPoint>)seriesEnumerator.Current.Points).GetEnumerator();
            // The next step hops to the loop head, which calls MoveNext on pointEnumerator before the
            // point check reads pointEnumerator.Current.
            next = 27;
        }

        private static void TaskbarLeaveDayLoop(ref int next, ref int exit, ref int resume, Exception exception, ref ProgramCommonFn.TaskbarRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref System.DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref System.Collections.Generic.List<ObreLia.GraphRelatedFn.DayTabCount<DateTime, System.Nullable<double>>> values, ref System.Collections.Generic.List<System.DateTime> dates, ref TimeSpan span, ref System.Func<int, DateTime> dateSelector, ref System.Collections.Generic.IEnumerator<System.DateTime> dateEnumerator, ref DateTime currentDate, ref System.Collections.Generic.List<System.DateTime>.Enumerator dayEnumerator, ref ProgramCommonFn.TaskbarCountDayClosure dayClosure, ref System.Collections.Generic.List<ObreLia.GraphRelatedFn.DayTabCount<DateTime, System.Nullable<double>>> secondValues, ref ProgramCommonFn.TaskbarUniqueCountDayClosure valueClosure, ref double maxValue, ref System.Collections.Generic.IEnumerator<System.Windows.Forms.DataVisualization.Charting.Series> seriesEnumerator, ref System.Collections.Generic.IEnumerator<System.Windows.Forms.DataVisualization.Charting.DataPoint> pointEnumerator, ref System.Windows.Forms.DataVisualization.Charting.DataPoint point, ref double pointValue, System.DateTime startDate, System.DateTime endDate, ref Chart chart)
        {
            exit = TaskbarLeave;
            resume = 17;
        }

        private static void TaskbarCheckSeriesEnumerator(ref int next, ref int exit, ref int resume, Exception exception, ref ProgramCommonFn.TaskbarRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref System.DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref System.Collections.Generic.List<ObreLia.GraphRelatedFn.DayTabCount<DateTime, System.Nullable<double>>> values, ref System.Collections.Generic.List<System.DateTime> dates, ref TimeSpan span, ref System.Func<int, DateTime> dateSelector, ref System.Collections.Generic.IEnumerator<System.DateTime> dateEnumerator, ref DateTime currentDate, ref System.Collections.Generic.List<System.DateTime>.Enumerator dayEnumerator, ref ProgramCommonFn.TaskbarCountDayClosure dayClosure, ref System.Collections.Generic.List<ObreLia.GraphRelatedFn.DayTabCount<DateTime, System.Nullable<double>>> secondValues, ref ProgramCommonFn.TaskbarUniqueCountDayClosure valueClosure, ref double maxValue, ref System.Collections.Generic.IEnumerator<System.Windows.Forms.DataVisualization.Charting.Series> seriesEnumerator, ref System.Collections.Generic.IEnumerator<System.Windows.Forms.DataVisualization.Charting.DataPoint> pointEnumerator, ref System.Windows.Forms.DataVisualization.Charting.DataPoint point, ref double pointValue, System.DateTime startDate, System.DateTime endDate, ref Chart chart)
        {
            int flag;
            // seriesEnumerator is null when no series enumerator was ever created. In that case its
            // disposal is skipped rather than failing on a null enumerator.
            if (seriesEnumerator != null)
                flag = 0;
            else
            {
                flag = 1;
            }
            // A live enumerator leads to step 38 and a null one to step 39.
            next = 1 * flag + 38;
        }

        private static void TaskbarCollectDate(ref int next, ref int exit, ref int resume, Exception exception, ref ProgramCommonFn.TaskbarRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref System.DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref System.Collections.Generic.List<ObreLia.GraphRelatedFn.DayTabCount<DateTime, System.Nullable<double>>> values, ref System.Collections.Generic.List<System.DateTime> dates, ref TimeSpan span, ref System.Func<int, DateTime> dateSelector, ref System.Collections.Generic.IEnumerator<System.DateTime> dateEnumerator, ref DateTime currentDate, ref System.Collections.Generic.List<System.DateTime>.Enumerator dayEnumerator, ref ProgramCommonFn.TaskbarCountDayClosure dayClosure, ref System.Collections.Generic.List<ObreLia.GraphRelatedFn.DayTabCount<DateTime, System.Nullable<double>>> secondValues, ref ProgramCommonFn.TaskbarUniqueCountDayClosure valueClosure, ref double maxValue, ref System.Collections.Generic.IEnumerator<System.Windows.Forms.DataVisualization.Charting.Series> seriesEnumerator, ref System.Collections.Generic.IEnumerator<System.Windows.Forms.DataVisualization.Charting.DataPoint> pointEnumerator, ref System.Windows.Forms.DataVisualization.Charting.DataPoint point, ref double pointValue, System.DateTime startDate, System.DateTime endDate, ref Chart chart)
        {
            // This step is the same as the other date-collecting step except for the step it goes
            // to next. It reads dateEnumerator.Current before advancing, so dateEnumerator must already sit on a
            // valid date.
            currentDate = dateEnumerator.Current;
            // Only the date part is added, so every time on one calendar day gives the same entry.
            dates.Add(currentDate.Date);
            int moved;
            if (dateEnumerator.MoveNext())
                moved = 1;
            else
            {
                moved = 0;
            }
            // While dates remain the next step is 3 (1 * -2 + 5), and once the range is used up it
            // is 5.
            next = moved * -2 + 5;
        }

        private static void TaskbarDateLoopHead(ref int next, ref int exit, ref int resume, Exception exception, ref ProgramCommonFn.TaskbarRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref System.DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref System.Collections.Generic.List<ObreLia.GraphRelatedFn.DayTabCount<DateTime, System.Nullable<double>>> values, ref System.Collections.Generic.List<System.DateTime> dates, ref TimeSpan span, ref System.Func<int, DateTime> dateSelector, ref System.Collections.Generic.IEnumerator<System.DateTime> dateEnumerator, ref DateTime currentDate, ref System.Collections.Generic.List<System.DateTime>.Enumerator dayEnumerator, ref ProgramCommonFn.TaskbarCountDayClosure dayClosure, ref System.Collections.Generic.List<ObreLia.GraphRelatedFn.DayTabCount<DateTime, System.Nullable<double>>> secondValues, ref ProgramCommonFn.TaskbarUniqueCountDayClosure valueClosure, ref double maxValue, ref System.Collections.Generic.IEnumerator<System.Windows.Forms.DataVisualization.Charting.Series> seriesEnumerator, ref System.Collections.Generic.IEnumerator<System.Windows.Forms.DataVisualization.Charting.DataPoint> pointEnumerator, ref System.Windows.Forms.DataVisualization.Charting.DataPoint point, ref double pointValue, System.DateTime startDate, System.DateTime endDate, ref Chart chart)
        {
            int moved;
            // This only advances dateEnumerator and adds nothing. It serves as the first MoveNext before
            // the date-collecting step, and it sends an empty range straight to step 5, so Current
            // is never read.
            if (dateEnumerator.MoveNext())
                moved = 1;
            else
            {
                moved = 0;
            }
            // This uses the same step numbers as the date-collecting step above, so both the first
            // advance and each later advance end in the same places.
            next = moved * -2 + 5;
        }

        private static void TaskbarOpenDayEnumerator(ref int next, ref int exit, ref int resume, Exception exception, ref ProgramCommonFn.TaskbarRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref System.DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref System.Collections.Generic.List<ObreLia.GraphRelatedFn.DayTabCount<DateTime, System.Nullable<double>>> values, ref System.Collections.Generic.List<System.DateTime> dates, ref TimeSpan span, ref System.Func<int, DateTime> dateSelector, ref System.Collections.Generic.IEnumerator<System.DateTime> dateEnumerator, ref DateTime currentDate, ref System.Collections.Generic.List<System.DateTime>.Enumerator dayEnumerator, ref ProgramCommonFn.TaskbarCountDayClosure dayClosure, ref System.Collections.Generic.List<ObreLia.GraphRelatedFn.DayTabCount<DateTime, System.Nullable<double>>> secondValues, ref ProgramCommonFn.TaskbarUniqueCountDayClosure valueClosure, ref double maxValue, ref System.Collections.Generic.IEnumerator<System.Windows.Forms.DataVisualization.Charting.Series> seriesEnumerator, ref System.Collections.Generic.IEnumerator<System.Windows.Forms.DataVisualization.Charting.DataPoint> pointEnumerator, ref System.Windows.Forms.DataVisualization.Charting.DataPoint point, ref double pointValue, System.DateTime startDate, System.DateTime endDate, ref Chart chart)
        {
            // This is a List enumerator, a struct, stored through ref. Advancing a copy would
            // leave dayEnumerator unchanged, so it must always be used through this ref.
            System.Collections.Generic.List<System.DateTime>.Enumerator enumerator = dates.GetEnumerator();
            dayEnumerator = enumerator;
            // dates must be complete before this point. Adding to the list while dayEnumerator is
            // walking it makes the next MoveNext throw.
            next = 10;
        }

        /// <summary>
        /// Unconditional hop to step 30. It carries no data of its own and only links two steps of the
        /// value-series chart.
        /// </summary>
        private static void TaskbarGoToPointLoopHead(ref int next, ref int exit, ref int resume, Exception exception, ref TaskbarRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref List<GraphRelatedFn.DayTabCount<DateTime, double?>> values, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime>? dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref List<DateTime>.Enumerator dayEnumerator, ref TaskbarCountDayClosure dayClosure, ref List<GraphRelatedFn.DayTabCount<DateTime, double?>> secondValues, ref TaskbarUniqueCountDayClosure valueClosure, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            next = 30;
        }

        /// <summary>
        /// Cleanup step for the day loop in the value-series chart.
        /// </summary>
        private static void TaskbarDisposeDayEnumerator(ref int next, ref int exit, ref int resume, Exception exception, ref TaskbarRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref List<GraphRelatedFn.DayTabCount<DateTime, double?>> values, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime>? dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref List<DateTime>.Enumerator dayEnumerator, ref TaskbarCountDayClosure dayClosure, ref List<GraphRelatedFn.DayTabCount<DateTime, double?>> secondValues, ref TaskbarUniqueCountDayClosure valueClosure, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // Releases the date list enumerator. The finally block then ends through
            // exit.
            dayEnumerator.Dispose();
            exit = TaskbarEndFinally;
        }

        private static void TaskbarDayLoopHead(ref int next, ref int exit, ref int resume, Exception exception, ref TaskbarRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref List<DayTabCount<DateTime, double?>> values, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref List<DateTime>.Enumerator dayEnumerator, ref TaskbarCountDayClosure dayClosure, ref List<DayTabCount<DateTime, double?>> secondValues, ref TaskbarUniqueCountDayClosure valueClosure, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // The date list enumerator is a struct copied through ref, so MoveNext advances the
            // caller's copy. State 11 handles the current date, and state 15 follows once the list
            // is exhausted. An empty list goes straight to state 15.
            next = dayEnumerator.MoveNext() ? 11 : 15;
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
            next = num * 1 + 29;
        }

        private static void TaskbarGoToDayLoopHead(ref int next, ref int exit, ref int resume, Exception exception, ref TaskbarRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref List<DayTabCount<DateTime, double?>> values, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref List<DateTime>.Enumerator dayEnumerator, ref TaskbarCountDayClosure dayClosure, ref List<DayTabCount<DateTime, double?>> secondValues, ref TaskbarUniqueCountDayClosure valueClosure, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // Unconditional move to state 14.
            next = 14;
        }

        private static void TaskbarGoToUniqueDayLoopHead(ref int next, ref int exit, ref int resume, Exception exception, ref TaskbarRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref List<DayTabCount<DateTime, double?>> values, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref List<DateTime>.Enumerator dayEnumerator, ref TaskbarCountDayClosure dayClosure, ref List<DayTabCount<DateTime, double?>> secondValues, ref TaskbarUniqueCountDayClosure valueClosure, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // Unconditional move to state 21.
            next = 21;
        }

        /// <summary>
        /// Completion marker for the two-series chart build. It releases nothing and only sets
        /// exit to TaskbarEndFinally.
        /// </summary>
        private static void TaskbarEndContextFinally(ref int next,
            ref int exit, ref int resume,
            Exception exception, ref TaskbarRangeClosure closure, ref NirvanaDbContext dbContext,
            ref object lockObject, ref Series firstSeries, ref Series secondSeries,
            ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref List<DayTabCount<DateTime, double?>> values, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator,
            ref DateTime currentDate, ref List<DateTime>.Enumerator dayEnumerator, ref TaskbarCountDayClosure dayClosure, ref List<DayTabCount<DateTime, double?>> secondValues, ref TaskbarUniqueCountDayClosure valueClosure, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator,
            ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, 
            ref Chart chart)
        {
            exit = TaskbarEndFinally;
        }

        /// <summary>
        /// Cleanup step for the two-series build. It releases the series enumerator opened before
        /// the point scan.
        /// </summary>
        private static void TaskbarDisposeSeriesEnumerator(ref int next,
            ref int exit, ref int resume,
            Exception exception, ref TaskbarRangeClosure closure, ref NirvanaDbContext dbContext,
            ref object lockObject, ref Series firstSeries, ref Series secondSeries,
            ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref List<DayTabCount<DateTime, double?>> values, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator,
            ref DateTime currentDate, ref List<DateTime>.Enumerator dayEnumerator, ref TaskbarCountDayClosure dayClosure, ref List<DayTabCount<DateTime, double?>> secondValues, ref TaskbarUniqueCountDayClosure valueClosure, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator,
            ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, 
            ref Chart chart)
        {
            // Dispose must come before exit is set, because TaskbarEndFinally is the value that marks
            // this path as finished.
            seriesEnumerator.Dispose();
            exit = TaskbarEndFinally;
        }

        /// <summary>
        /// Cleanup step for the two-series build. It releases the data point enumerator of the
        /// current series.
        /// </summary>
        private static void TaskbarDisposePointEnumerator(ref int next,
            ref int exit, ref int resume,
            Exception exception, ref TaskbarRangeClosure closure, ref NirvanaDbContext dbContext,
            ref object lockObject, ref Series firstSeries, ref Series secondSeries,
            ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref List<DayTabCount<DateTime, double?>> values, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator,
            ref DateTime currentDate, ref List<DateTime>.Enumerator dayEnumerator, ref TaskbarCountDayClosure dayClosure, ref List<DayTabCount<DateTime, double?>> secondValues, ref TaskbarUniqueCountDayClosure valueClosure, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator,
            ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, 
            ref Chart chart)
        {
            // This disposes only the point enumerator. The series enumerator has its own cleanup
            // step.
            pointEnumerator.Dispose();
            exit = TaskbarEndFinally;
        }

        /// <summary>
        /// Attaches both series to the chart and sets up a daily date axis, then starts the scan
        /// for the largest value.
        /// </summary>
        private static void TaskbarAddSeriesAndAxisX(ref int next,
            ref int exit, ref int resume,
            Exception exception, ref TaskbarRangeClosure closure, ref NirvanaDbContext dbContext,
            ref object lockObject, ref Series firstSeries, ref Series secondSeries,
            ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref List<DayTabCount<DateTime, double?>> values, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator,
            ref DateTime currentDate, ref List<DateTime>.Enumerator dayEnumerator, ref TaskbarCountDayClosure dayClosure, ref List<DayTabCount<DateTime, double?>> secondValues, ref TaskbarUniqueCountDayClosure valueClosure, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator,
            ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate,
            ref Chart chart)
        {
            // The series must be added before the next line, because chart.Series[0] must exist
            // there. After these adds, index 0 is firstSeries.
            chart.Series.Add(firstSeries);
            chart.Series.Add(secondSeries);
            // Only the first series gets the DateTime X value type. The axis settings assume at
            // least one chart area at index 0.
            chart.Series[0].XValueType = ChartValueType.DateTime;
            // An interval of 1 with type Days puts one label per day. The offset of 1 shifts the
            // first label by one day from the axis start.
            chart.ChartAreas[0].AxisX.Interval = 1;
            chart.ChartAreas[0].AxisX.IntervalType = DateTimeIntervalType.Days;
            chart.ChartAreas[0].AxisX.IntervalOffset = 1;
            // The scan starts from double.MinValue, so the first point value always replaces it,
            // including negative values and zero.
            maxValue = double.MinValue;
            // The enumerator opened here is released by the cleanup step that disposes
            // seriesEnumerator. Block 25 begins the walk over the series.
            seriesEnumerator = chart.Series.GetEnumerator();
            next = 25;
        }

        /// <summary>
        /// Loop body over the day list in the two-series build. It checks whether any stored value
        /// belongs to the current day.
        /// </summary>
        private static void TaskbarCheckDayHasCount(ref int next,
            ref int exit, ref int resume,
            Exception exception, ref TaskbarRangeClosure closure, ref NirvanaDbContext dbContext,
            ref object lockObject, ref Series firstSeries, ref Series secondSeries,
            ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref List<DayTabCount<DateTime, double?>> values, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator,
            ref DateTime currentDate, ref List<DateTime>.Enumerator dayEnumerator, ref TaskbarCountDayClosure dayClosure, ref List<DayTabCount<DateTime, double?>> secondValues, ref TaskbarUniqueCountDayClosure valueClosure, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator,
            ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate,
            ref Chart chart)
        {
            // A new closure object is made for each day, so the predicate tests this day and not a
            // value left over from an earlier pass.
            dayClosure = new TaskbarCountDayClosure();
            // Current is read from the struct enumerator held by ref. MoveNext must already have
            // returned true, or Current is undefined.
            dayClosure.CountDay = dayEnumerator.Current;
            // The Count() result is compared with 0 as a long. When no value matches the day, the
            // equality is 1, which is then compared with 0 and gives false, so the step goes to
            // block 12. When one or more values match, it goes to block 13.
            next = ((System.Convert.ToInt32((values.Where(dayClosure.IsOnCountDay).Count() == System.Convert.ToInt64(false))) == System.Convert.ToInt32(false)) ? 1 : 0) * System.Convert.ToInt32(true) + 12;
        }

        /// <summary>
        /// Chooses the next step from whether another series remains in seriesEnumerator.
        /// </summary>
        private static void TaskbarSeriesLoopHead(ref int next, ref int exit, ref int resume, Exception exception, ref ProgramCommonFn.TaskbarRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref DateTime day, ref System.Linq.Expressions.ParameterExpression firstParameter, ref System.Linq.Expressions.ParameterExpression secondParameter, ref List<GraphRelatedFn.DayTabCount<DateTime, double?>> values, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref List<DateTime>.Enumerator dayEnumerator, ref ProgramCommonFn.TaskbarCountDayClosure dayClosure, ref List<GraphRelatedFn.DayTabCount<DateTime, double?>> secondValues, ref ProgramCommonFn.TaskbarUniqueCountDayClosure valueClosure, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // MoveNext true gives 1 * -10 + 36 = 26; false gives 0 + 36 = 36. So 26 handles the next
            // series and 36 is taken once every series has been seen.
            next = ((seriesEnumerator.MoveNext() ? 1 : 0) * -10) + 36;
        }

        private static void TaskbarSetAxisY(ref int next, ref int exit, ref int resume, Exception exception, ref ProgramCommonFn.TaskbarRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref DateTime day, ref System.Linq.Expressions.ParameterExpression firstParameter, ref System.Linq.Expressions.ParameterExpression secondParameter, ref List<GraphRelatedFn.DayTabCount<DateTime, double?>> values, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref List<DateTime>.Enumerator dayEnumerator, ref ProgramCommonFn.TaskbarCountDayClosure dayClosure, ref List<GraphRelatedFn.DayTabCount<DateTime, double?>> secondValues, ref ProgramCommonFn.TaskbarUniqueCountDayClosure valueClosure, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // The Y axis always starts at zero, so bar heights compare against a common baseline.
            chart.ChartAreas[0].AxisY.Minimum = 0.0;
            // The top leaves room above the largest value held in maxValue and rounds up to a whole
            // number. For example, maxValue = 72.3 gives Math.Ceiling(82.3) = 83. ChartAreas[0] needs the
            // chart to have at least one area, otherwise the indexer throws.
            chart.ChartAreas[0].AxisY.Maximum = Math.Ceiling(maxValue + 10.0);
            // Exit and resume are set together: the dispatcher leaves the protected region and goes
            // on at resume.
            exit = TaskbarLeave;
            resume = 44;
        }

        /// <summary>
        /// Branches on whether the database context exists.
        /// </summary>
        private static void TaskbarCheckContext(ref int next, ref int exit, ref int resume, Exception exception, ref ProgramCommonFn.TaskbarRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref DateTime day, ref System.Linq.Expressions.ParameterExpression firstParameter, ref System.Linq.Expressions.ParameterExpression secondParameter, ref List<GraphRelatedFn.DayTabCount<DateTime, double?>> values, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref List<DateTime>.Enumerator dayEnumerator, ref ProgramCommonFn.TaskbarCountDayClosure dayClosure, ref List<GraphRelatedFn.DayTabCount<DateTime, double?>> secondValues, ref ProgramCommonFn.TaskbarUniqueCountDayClosure valueClosure, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // A non-null context gives 0 + 42 = 42; a null context gives 1 + 42 = 43.
            next = ((dbContext != null) ? 0 : 1) * 1 + 42;
        }

        /// <summary>
        /// Adds one point per date and then moves to the next date.
        /// </summary>
        private static void TaskbarAddDayUniqueAverage(ref int next, ref int exit, ref int resume, Exception exception, ref ProgramCommonFn.TaskbarRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref DateTime day, ref System.Linq.Expressions.ParameterExpression firstParameter, ref System.Linq.Expressions.ParameterExpression secondParameter, ref List<GraphRelatedFn.DayTabCount<DateTime, double?>> values, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref List<DateTime>.Enumerator dayEnumerator, ref ProgramCommonFn.TaskbarCountDayClosure dayClosure, ref List<GraphRelatedFn.DayTabCount<DateTime, double?>> secondValues, ref ProgramCommonFn.TaskbarUniqueCountDayClosure valueClosure, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // The X value is the date with its time part removed, so every point sits on a whole day.
            // If no entry in secondValues matches the filter, FirstOrDefault returns the default of the
            // element type.
            firstSeries.Points.AddXY(valueClosure.UniqueCountDay.Date, secondValues.Where(valueClosure.MatchesUniqueCountDay).FirstOrDefault().AvgTabCount);
            // MoveNext true gives -3 + 22 = 19, which adds the next date's point; false gives 22 and
            // leaves the loop. The point is added before MoveNext is called, so Current must already
            // hold a valid date on entry.
            next = ((dayEnumerator.MoveNext() ? 1 : 0) * -3) + 22;
        }

        private static void TaskbarLeaveSeriesLoop(ref int next, ref int exit, ref int resume, Exception exception, ref ProgramCommonFn.TaskbarRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref DateTime day, ref System.Linq.Expressions.ParameterExpression firstParameter, ref System.Linq.Expressions.ParameterExpression secondParameter, ref List<GraphRelatedFn.DayTabCount<DateTime, double?>> values, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref List<DateTime>.Enumerator dayEnumerator, ref ProgramCommonFn.TaskbarCountDayClosure dayClosure, ref List<GraphRelatedFn.DayTabCount<DateTime, double?>> secondValues, ref ProgramCommonFn.TaskbarUniqueCountDayClosure valueClosure, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // Same pair as the axis-scaling step sets (48, 40 here against 48, 44 there); only the
            // second value differs.
            exit = TaskbarLeave;
            resume = 40;
        }

        /// <summary>
        /// Only exit is set; next and resume are left as they were.
        /// </summary>
        private static void TaskbarEndSeriesFinally(ref int next, ref int exit, ref int resume, Exception exception, ref ProgramCommonFn.TaskbarRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref DateTime day, ref System.Linq.Expressions.ParameterExpression firstParameter, ref System.Linq.Expressions.ParameterExpression secondParameter, ref List<GraphRelatedFn.DayTabCount<DateTime, double?>> values, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref List<DateTime>.Enumerator dayEnumerator, ref ProgramCommonFn.TaskbarCountDayClosure dayClosure, ref List<GraphRelatedFn.DayTabCount<DateTime, double?>> secondValues, ref ProgramCommonFn.TaskbarUniqueCountDayClosure valueClosure, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            exit = TaskbarEndFinally;
        }

        private static void TaskbarCheckPointEnumerator(ref int next, ref int exit, ref int resume, Exception exception, ref TaskbarRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref List<DayTabCount<DateTime, double?>> values, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref List<DateTime>.Enumerator dayEnumerator, ref TaskbarCountDayClosure dayClosure, ref List<DayTabCount<DateTime, double?>> secondValues, ref TaskbarUniqueCountDayClosure valueClosure, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            int num;
            if (pointEnumerator != null)
                num = 0;
            else
                num = 1;
            // Picks the next step from whether pointEnumerator is set: a non-null enumerator gives 33
            // and a null one gives 34.
            next = num * 1 + 33;
        }

        private static void TaskbarEndDateFinally(ref int next, ref int exit, ref int resume, Exception exception, ref TaskbarRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref List<DayTabCount<DateTime, double?>> values, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref List<DateTime>.Enumerator dayEnumerator, ref TaskbarCountDayClosure dayClosure, ref List<DayTabCount<DateTime, double?>> secondValues, ref TaskbarUniqueCountDayClosure valueClosure, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // Only exit changes here; next and every other reference are left as they
            // came in.
            exit = TaskbarEndFinally;
        }

        private static void TaskbarEndPointFinally(ref int next, ref int exit, ref int resume, Exception exception, ref TaskbarRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref List<DayTabCount<DateTime, double?>> values, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref List<DateTime>.Enumerator dayEnumerator, ref TaskbarCountDayClosure dayClosure, ref List<DayTabCount<DateTime, double?>> secondValues, ref TaskbarUniqueCountDayClosure valueClosure, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // Only exit is written, to 49, the same value the earlier routine with this
            // parameter list sets.
            exit = TaskbarEndFinally;
        }

        private static void TaskbarCheckDateEnumerator(ref int next, ref int exit, ref int resume, Exception exception, ref TaskbarRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref List<DayTabCount<DateTime, double?>> values, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref List<DateTime>.Enumerator dayEnumerator, ref TaskbarCountDayClosure dayClosure, ref List<DayTabCount<DateTime, double?>> secondValues, ref TaskbarUniqueCountDayClosure valueClosure, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            int num;
            // The test is on the DateTime enumerator: a non-null one gives step 7 and a null one
            // gives 8.
            if (dateEnumerator != null)
                num = 0;
            else
                num = 1;
            next = num * 1 + 7;
        }

        private static void TaskbarRaiseMaximum(ref int next, ref int exit, ref int resume, Exception exception, ref TaskbarRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref List<ObreLia.GraphRelatedFn.DayTabCount<DateTime, double?>> values, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref List<DateTime>.Enumerator dayEnumerator, ref TaskbarCountDayClosure dayClosure, ref List<ObreLia.GraphRelatedFn.DayTabCount<DateTime, double?>> secondValues, ref TaskbarUniqueCountDayClosure valueClosure, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // Each visit folds one data point's first Y value into the running maximum in maxValue. Because
            // maxValue is only raised by Math.Max, its starting value sets the floor. For example, a start
            // of 0 with points 3, 7 and 5 ends at 7.
            pointValue = point.YValues[0];
            maxValue = Math.Max(maxValue, pointValue);
            // Sets the next state in next from whether another data point remains. State 28 handles the
            // next point and state 31 follows once the points run out.
            if (pointEnumerator.MoveNext())
            {
                next = 28;
            }
            else
            {
                next = 31;
            }
        }

        private static void TaskbarPointLoopHead(ref int next, ref int exit, ref int resume, Exception exception, ref TaskbarRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref List<ObreLia.GraphRelatedFn.DayTabCount<DateTime, double?>> values, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref List<DateTime>.Enumerator dayEnumerator, ref TaskbarCountDayClosure dayClosure, ref List<ObreLia.GraphRelatedFn.DayTabCount<DateTime, double?>> secondValues, ref TaskbarUniqueCountDayClosure valueClosure, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // This does the same branch as the running-maximum step but reads no value first. It only
            // advances the data-point enumerator pointEnumerator.
            if (pointEnumerator.MoveNext())
            {
                next = 28;
            }
            else
            {
                next = 31;
            }
        }

        private static void TaskbarLeavePointLoop(ref int next, ref int exit, ref int resume, Exception exception, ref TaskbarRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref List<ObreLia.GraphRelatedFn.DayTabCount<DateTime, double?>> values, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref List<DateTime>.Enumerator dayEnumerator, ref TaskbarCountDayClosure dayClosure, ref List<ObreLia.GraphRelatedFn.DayTabCount<DateTime, double?>> secondValues, ref TaskbarUniqueCountDayClosure valueClosure, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // This writes both exit and resume, while most other steps in the flow set only next.
            exit = TaskbarLeave;
            resume = 35;
        }

        private static void TaskbarCheckDayHasUniqueCount(ref int next, ref int exit, ref int resume, Exception exception, ref TaskbarRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref List<ObreLia.GraphRelatedFn.DayTabCount<DateTime, double?>> values, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref List<DateTime>.Enumerator dayEnumerator, ref TaskbarCountDayClosure dayClosure, ref List<ObreLia.GraphRelatedFn.DayTabCount<DateTime, double?>> secondValues, ref TaskbarUniqueCountDayClosure valueClosure, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // Holds the current date from dayEnumerator so that the secondValues filter can compare entries against it.
            // Current is only meaningful after a successful MoveNext on dayEnumerator.
            valueClosure = new TaskbarUniqueCountDayClosure() { UniqueCountDay = dayEnumerator.Current };
            // Moves to state 20 when at least one entry in secondValues passes the filter for the current date,
            // and to state 21 when none do. Count() walks the whole list even though only a non-zero
            // result is needed.
            next = secondValues.Where(valueClosure.IsOnUniqueCountDay).Count() != 0 ? 20 : 21;
        }

        private static void TaskbarDisposeDateEnumerator(ref int next, ref int exit, ref int resume, Exception exception, ref TaskbarRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref List<ObreLia.GraphRelatedFn.DayTabCount<DateTime, double?>> values, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref List<DateTime>.Enumerator dayEnumerator, ref TaskbarCountDayClosure dayClosure, ref List<ObreLia.GraphRelatedFn.DayTabCount<DateTime, double?>> secondValues, ref TaskbarUniqueCountDayClosure valueClosure, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // Disposes the date enumerator dateEnumerator and then ends the finally block through exit.
            dateEnumerator.Dispose();
            exit = TaskbarEndFinally;
        }

        private sealed partial class TaskbarRangeClosure
        {
            public DateTime RangeStart;
            public DateTime RangeEnd;
            public Func<int, DateTime> DayAtSelector;
            private static nint[] handles;
            private static DateTime AddDaysToStart(ref int next, ref int exit, ref int resume, TaskbarRangeClosure closure, int days)
            {
                // Day n is the start date plus n days, keeping its time of day: a start of 1 March
                // 08:00 with n = 2 gives 3 March 08:00. A negative n moves back in time.
                DateTime date = closure.RangeStart.AddDays(days);
                exit = 0;
                return date;
            }
            static TaskbarRangeClosure() => TaskbarInitRangeHandles();
        }

        private sealed partial class TaskbarCountDayClosure
        {
            public DateTime CountDay;
            private static nint[] handles;
            private static bool IsSameDay(ref int next, ref int exit, ref int resume, DayValue item, TaskbarCountDayClosure closure)
            {
                // Only the right-hand side is cut to .Date, so a DayOfMonth value carrying a time
                // of day never equals it.
                bool matches = item.DayOfMonth == closure.CountDay.Date;
                exit = 0;
                return matches;
            }
            private static bool IsSameDaySecond(ref int next, ref int exit, ref int resume, DayValue item, TaskbarCountDayClosure closure)
            {
                bool matches = item.DayOfMonth == closure.CountDay.Date;
                exit = 0;
                return matches;
            }
            static TaskbarCountDayClosure() => TaskbarInitCountDayHandles();
        }

        private sealed partial class TaskbarUniqueCountDayClosure
        {
            public DateTime UniqueCountDay;
            private static nint[] handles;
            private static bool IsSameDay(ref int next, ref int exit, ref int resume, DayValue item, TaskbarUniqueCountDayClosure closure)
            {
                bool matches = item.DayOfMonth == closure.UniqueCountDay.Date;
                exit = 0;
                return matches;
            }
            private static bool IsSameDaySecond(ref int next, ref int exit, ref int resume, DayValue item, TaskbarUniqueCountDayClosure closure)
            {
                bool matches = item.DayOfMonth == closure.UniqueCountDay.Date;
                exit = 0;
                return matches;
            }
            static TaskbarUniqueCountDayClosure() => TaskbarInitUniqueCountDayHandles();
        }
    }
}
