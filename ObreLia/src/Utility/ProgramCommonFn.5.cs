using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms.DataVisualization.Charting;
using ObreLia.EF;
using ObreLia.GraphRelatedFn;

namespace ObreLia.Utility
{
    public partial class ProgramCommonFn
    {
        /// <summary>
        /// Cleanup step for the four-series chart build. It releases the usage-entry enumerator and
        /// sets state 3.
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
            exit = 3;
        }

        /// <summary>
        /// Branch step in the date walk. It only picks the next block. Its return value is always
        /// the default 0.
        /// </summary>
        private static int WeekNumberCheckYearShift(ref int next, ref int exit, ref int resume, ref int yearShift,
            ref int dayNumber, ref int week, ref DateTime date)
        {
            // Goes to block 171 when yearShift is above zero, and to block 165 when it is zero or
            // negative.
            next = System.Convert.ToInt32((yearShift > System.Convert.ToInt32(false)) ? true : false) * 6 + 165;
            
            int result = default;
            return result;
        }

        /// <summary>
        /// Completion marker for the two-series chart build. It releases nothing and only sets
        /// state 49.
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
            exit = 49;
        }

        /// <summary>
        /// Entry step for the date walk. It always returns 1 and resets state to 0.
        /// </summary>
        private static int WeekNumberReturnWeekOne(ref int next, ref int exit, ref int resume, ref int yearShift,
            ref int dayNumber, ref int week, ref DateTime date)
        {
            exit = System.Convert.ToInt32(false);
            return 1;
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
            // Dispose must come before the state change, because state 49 is the value that marks
            // this path as finished.
            seriesEnumerator.Dispose();
            exit = 49;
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
            exit = 49;
        }

        /// <summary>
        /// Sets the four-series build to state 5 and records 54 as the block to resume at when the
        /// pending step ends.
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
            // State 5 only takes effect together with resume. Set both, or control resumes at
            // a stale block.
            exit = 5;
            resume = 54;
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
            exit = 5;
            resume = 113;
        }

        /// <summary>
        /// One step of the named-series fill. It adds a zero point for the current day to the
        /// series matched by the row closure, then advances the name enumerator.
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
            seriesList.FirstOrDefault(cellClosure.IsCellSeries).Points.AddXY(cellClosure.CellDayClosure.CategoryDay.Date, new object[] { 0 });
            // MoveNext true gives 1 * -4 + 121 = 117, which continues the loop over names. False
            // gives 121, which leaves the loop.
            next = System.Convert.ToInt32(nameEnumerator.MoveNext()) * -4 + 121;
        }

        /// <summary>
        /// Cleanup step for the four-series build. It releases the series enumerator and sets state
        /// 3.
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
            exit = 3;
        }

        /// <summary>
        /// Cleanup step for the four-series build. It releases the usage-entry enumerator, the same
        /// work as the first step in this file.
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
            // entry list is never released.
            itemEnumerator.Dispose();
            exit = 3;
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
        /// Branch step in the date walk. Its return value is always the default 0.
        /// </summary>
        private static int WeekNumberGoToWeek53(ref int next, ref int exit, ref int resume, ref int yearShift,
            ref int dayNumber, ref int week, ref DateTime date)
        {
            // DateTime.Month is always 1 to 12, so the test is always false. That gives (0 - 1) *
            // -1 * 1 * 3 + 167 = 170, so this step always goes to block 170.
            next = (((System.Convert.ToInt32(date.Month > 12) == System.Convert.ToInt32(true)) ? 1 : 0) - 1) * -1 * System.Convert.ToInt32(true) * 3 + 167;
            
            int result = default;
            return result;
        }

        /// <summary>
        /// Final cleanup for the named-series build. It disposes the database context and then sets
        /// state 4.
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
            exit = 4;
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
            TaskbarCountDayClosure newClosure = new TaskbarCountDayClosure();
            dayClosure = newClosure;
            // Current is read from the struct enumerator held by ref. MoveNext must already have
            // returned true, or Current is undefined.
            dayClosure.CountDay = dayEnumerator.Current;
            // The Count() result is compared with 0 as a long. When no value matches the day, the
            // equality is 1, which is then compared with 0 and gives false, so the step goes to
            // block 12. When one or more values match, it goes to block 13.
            next = ((System.Convert.ToInt32((values.Where(dayClosure.IsOnCountDay).Count() == System.Convert.ToInt64(false))) == System.Convert.ToInt32(false)) ? 1 : 0) * System.Convert.ToInt32(true) + 12;
        }
    }
}
