using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms.DataVisualization.Charting;
using ObreLia.EF;

namespace ObreLia.Utility
{
    public partial class ProgramCommonFn
    {
        private static void CategoryCheckPointValues(ref int next, ref int exit, ref int resume, Exception exception, ref ProgramCommonFn.CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref System.DateTime day, ref ParameterExpression firstParameter, ref System.Collections.Generic.List<string> names, ref System.Collections.Generic.List<Series> seriesList, ref System.Collections.Generic.List<string>.Enumerator nameEnumerator, ref Series series, ref System.Collections.Generic.List<DateTime> dates, ref TimeSpan span, ref System.Func<int, DateTime> dateSelector, ref System.Collections.Generic.IEnumerator<System.DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref System.Collections.Generic.List<ObreLia.GraphRelatedFn.DayCategoryMinutes<System.DateTime, string, int>> rows, ref System.Collections.Generic.List<System.DateTime>.Enumerator dayEnumerator, ref ProgramCommonFn.CategoryDayClosure dayClosure, ref ProgramCommonFn.CategoryCellClosure cellClosure, ref IEnumerable<ObreLia.GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> cellRows, ref System.Collections.Generic.List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref System.Collections.Generic.IEnumerator<System.Windows.Forms.DataVisualization.Charting.Series> seriesEnumerator, ref System.Collections.Generic.IEnumerator<System.Windows.Forms.DataVisualization.Charting.DataPoint> pointEnumerator, ref System.Windows.Forms.DataVisualization.Charting.DataPoint point, ref double pointValue, System.DateTime startDate, System.DateTime endDate, ref Chart chart)
        {
            // This reads the current point of pointEnumerator, so pointEnumerator must already have been advanced by
            // a successful MoveNext. Reading Current before that is not defined for the
            // enumerator.
            DataPoint item = pointEnumerator.Current;
            point = item;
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

        private static void TaskbarFinish(ref int next, ref int exit, ref int resume, Exception exception, ref ProgramCommonFn.TaskbarRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref System.DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref System.Collections.Generic.List<ObreLia.GraphRelatedFn.DayTabCount<DateTime, System.Nullable<double>>> values, ref System.Collections.Generic.List<System.DateTime> dates, ref TimeSpan span, ref System.Func<int, DateTime> dateSelector, ref System.Collections.Generic.IEnumerator<System.DateTime> dateEnumerator, ref DateTime currentDate, ref System.Collections.Generic.List<System.DateTime>.Enumerator dayEnumerator, ref ProgramCommonFn.TaskbarCountDayClosure dayClosure, ref System.Collections.Generic.List<ObreLia.GraphRelatedFn.DayTabCount<DateTime, System.Nullable<double>>> secondValues, ref ProgramCommonFn.TaskbarUniqueCountDayClosure valueClosure, ref double maxValue, ref System.Collections.Generic.IEnumerator<System.Windows.Forms.DataVisualization.Charting.Series> seriesEnumerator, ref System.Collections.Generic.IEnumerator<System.Windows.Forms.DataVisualization.Charting.DataPoint> pointEnumerator, ref System.Windows.Forms.DataVisualization.Charting.DataPoint point, ref double pointValue, System.DateTime startDate, System.DateTime endDate, ref Chart chart)
        {
            exit = 45;
        }

        private static void CategoryAddDate(ref int next, ref int exit, ref int resume, Exception exception, ref ProgramCommonFn.CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref System.DateTime day, ref ParameterExpression firstParameter, ref System.Collections.Generic.List<string> names, ref System.Collections.Generic.List<Series> seriesList, ref System.Collections.Generic.List<string>.Enumerator nameEnumerator, ref Series series, ref System.Collections.Generic.List<DateTime> dates, ref TimeSpan span, ref System.Func<int, DateTime> dateSelector, ref System.Collections.Generic.IEnumerator<System.DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref System.Collections.Generic.List<ObreLia.GraphRelatedFn.DayCategoryMinutes<System.DateTime, string, int>> rows, ref System.Collections.Generic.List<System.DateTime>.Enumerator dayEnumerator, ref ProgramCommonFn.CategoryDayClosure dayClosure, ref ProgramCommonFn.CategoryCellClosure cellClosure, ref IEnumerable<ObreLia.GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> cellRows, ref System.Collections.Generic.List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref System.Collections.Generic.IEnumerator<System.Windows.Forms.DataVisualization.Charting.Series> seriesEnumerator, ref System.Collections.Generic.IEnumerator<System.Windows.Forms.DataVisualization.Charting.DataPoint> pointEnumerator, ref System.Windows.Forms.DataVisualization.Charting.DataPoint point, ref double pointValue, System.DateTime startDate, System.DateTime endDate, ref Chart chart)
        {
            // This reads dateEnumerator.Current before advancing, so the caller must already have advanced
            // dateEnumerator once with MoveNext returning true.
            DateTime item = dateEnumerator.Current;
            currentDate = item;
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
            exit = 4;
        }

        private static void ProductivityCheckPointValues(ref int next, ref int exit, ref int resume, Exception exception, ref ProgramCommonFn.ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref System.DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref System.Linq.IQueryable<ObreLia.GraphRelatedFn.DayProductivityMinutes<System.DateTime, string, int>> query, ref System.Collections.Generic.List<ProductiveNeutral> items, ref TimeSpan span, ref System.Func<int, DateTime> dateSelector, ref System.Collections.Generic.IEnumerator<System.DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref System.Collections.Generic.List<ObreLia.GraphRelatedFn.DayProductivityMinutes<System.DateTime, string, int>> rows, ref System.Collections.Generic.List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProgramCommonFn.ProductivityItemClosure itemClosure, ref System.Collections.Generic.List<ObreLia.GraphRelatedFn.DayProductivityMinutes<System.DateTime, string, int>> dayRows, ref string[] labels, ref int index, ref ProgramCommonFn.ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref System.Collections.Generic.IEnumerator<System.Windows.Forms.DataVisualization.Charting.Series> seriesEnumerator, ref System.Collections.Generic.IEnumerator<System.Windows.Forms.DataVisualization.Charting.DataPoint> pointEnumerator, ref System.Windows.Forms.DataVisualization.Charting.DataPoint currentPoint, ref double pointValue, System.DateTime startDate, System.DateTime endDate, ref Chart chart)
        {
            // This has the same rule as the other point check: it reads the current point of
            // pointEnumerator, which must have been advanced first.
            DataPoint item = pointEnumerator.Current;
            currentPoint = item;
            int flag;
            if (currentPoint.YValues.Length != 0)
                flag = 0;
            else
            {
                flag = 1;
            }
            // A point with values leads to step 82 and an empty point to step 83. This differs
            // from the other point check only in the step numbers it targets.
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

        private static void TaskbarOpenPointEnumerator(ref int next, ref int exit, ref int resume, Exception exception, ref ProgramCommonFn.TaskbarRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref System.DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref System.Collections.Generic.List<ObreLia.GraphRelatedFn.DayTabCount<DateTime, System.Nullable<double>>> values, ref System.Collections.Generic.List<System.DateTime> dates, ref TimeSpan span, ref System.Func<int, DateTime> dateSelector, ref System.Collections.Generic.IEnumerator<System.DateTime> dateEnumerator, ref DateTime currentDate, ref System.Collections.Generic.List<System.DateTime>.Enumerator dayEnumerator, ref ProgramCommonFn.TaskbarCountDayClosure dayClosure, ref System.Collections.Generic.List<ObreLia.GraphRelatedFn.DayTabCount<DateTime, System.Nullable<double>>> secondValues, ref ProgramCommonFn.TaskbarUniqueCountDayClosure valueClosure, ref double maxValue, ref System.Collections.Generic.IEnumerator<System.Windows.Forms.DataVisualization.Charting.Series> seriesEnumerator, ref System.Collections.Generic.IEnumerator<System.Windows.Forms.DataVisualization.Charting.DataPoint> pointEnumerator, ref System.Windows.Forms.DataVisualization.Charting.DataPoint point, ref double pointValue, System.DateTime startDate, System.DateTime endDate, ref Chart chart)
        {
            // This starts a fresh walk over the points of the current series. It needs seriesEnumerator to
            // be positioned on a series, and it replaces any earlier pointEnumerator, so a walk that was in
            // progress over a previous series is dropped.
            System.Collections.Generic.IEnumerator<DataPoint> enumerator = ((System.Collections.ObjectModel.Collection<System.Windows.Forms.DataVisualization.Charting.DataPoint>)seriesEnumerator.Current.Points).GetEnumerator();
            pointEnumerator = enumerator;
            // The next step goes straight to the point check, which reads pointEnumerator.Current. The step
            // reached first must call MoveNext on pointEnumerator before that read.
            next = 27;
        }

        private static void TaskbarLeaveDayLoop(ref int next, ref int exit, ref int resume, Exception exception, ref ProgramCommonFn.TaskbarRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref System.DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref System.Collections.Generic.List<ObreLia.GraphRelatedFn.DayTabCount<DateTime, System.Nullable<double>>> values, ref System.Collections.Generic.List<System.DateTime> dates, ref TimeSpan span, ref System.Func<int, DateTime> dateSelector, ref System.Collections.Generic.IEnumerator<System.DateTime> dateEnumerator, ref DateTime currentDate, ref System.Collections.Generic.List<System.DateTime>.Enumerator dayEnumerator, ref ProgramCommonFn.TaskbarCountDayClosure dayClosure, ref System.Collections.Generic.List<ObreLia.GraphRelatedFn.DayTabCount<DateTime, System.Nullable<double>>> secondValues, ref ProgramCommonFn.TaskbarUniqueCountDayClosure valueClosure, ref double maxValue, ref System.Collections.Generic.IEnumerator<System.Windows.Forms.DataVisualization.Charting.Series> seriesEnumerator, ref System.Collections.Generic.IEnumerator<System.Windows.Forms.DataVisualization.Charting.DataPoint> pointEnumerator, ref System.Windows.Forms.DataVisualization.Charting.DataPoint point, ref double pointValue, System.DateTime startDate, System.DateTime endDate, ref Chart chart)
        {
            exit = 48;
            resume = 17;
        }

        private static void TaskbarCheckSeriesEnumerator(ref int next, ref int exit, ref int resume, Exception exception, ref ProgramCommonFn.TaskbarRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref System.DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref System.Collections.Generic.List<ObreLia.GraphRelatedFn.DayTabCount<DateTime, System.Nullable<double>>> values, ref System.Collections.Generic.List<System.DateTime> dates, ref TimeSpan span, ref System.Func<int, DateTime> dateSelector, ref System.Collections.Generic.IEnumerator<System.DateTime> dateEnumerator, ref DateTime currentDate, ref System.Collections.Generic.List<System.DateTime>.Enumerator dayEnumerator, ref ProgramCommonFn.TaskbarCountDayClosure dayClosure, ref System.Collections.Generic.List<ObreLia.GraphRelatedFn.DayTabCount<DateTime, System.Nullable<double>>> secondValues, ref ProgramCommonFn.TaskbarUniqueCountDayClosure valueClosure, ref double maxValue, ref System.Collections.Generic.IEnumerator<System.Windows.Forms.DataVisualization.Charting.Series> seriesEnumerator, ref System.Collections.Generic.IEnumerator<System.Windows.Forms.DataVisualization.Charting.DataPoint> pointEnumerator, ref System.Windows.Forms.DataVisualization.Charting.DataPoint point, ref double pointValue, System.DateTime startDate, System.DateTime endDate, ref Chart chart)
        {
            int flag;
            // seriesEnumerator is null when no series enumerator was ever created. In that case the walk
            // over series is skipped rather than failing on a null enumerator.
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
            DateTime item = dateEnumerator.Current;
            currentDate = item;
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

        private static void CategoryLeaveDayLoop(ref int next, ref int exit, ref int resume, Exception exception, ref ProgramCommonFn.CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref System.DateTime day, ref ParameterExpression firstParameter, ref System.Collections.Generic.List<string> names, ref System.Collections.Generic.List<Series> seriesList, ref System.Collections.Generic.List<string>.Enumerator nameEnumerator, ref Series series, ref System.Collections.Generic.List<DateTime> dates, ref TimeSpan span, ref System.Func<int, DateTime> dateSelector, ref System.Collections.Generic.IEnumerator<System.DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref System.Collections.Generic.List<ObreLia.GraphRelatedFn.DayCategoryMinutes<System.DateTime, string, int>> rows, ref System.Collections.Generic.List<System.DateTime>.Enumerator dayEnumerator, ref ProgramCommonFn.CategoryDayClosure dayClosure, ref ProgramCommonFn.CategoryCellClosure cellClosure, ref IEnumerable<ObreLia.GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> cellRows, ref System.Collections.Generic.List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref System.Collections.Generic.IEnumerator<System.Windows.Forms.DataVisualization.Charting.Series> seriesEnumerator, ref System.Collections.Generic.IEnumerator<System.Windows.Forms.DataVisualization.Charting.DataPoint> pointEnumerator, ref System.Windows.Forms.DataVisualization.Charting.DataPoint point, ref double pointValue, System.DateTime startDate, System.DateTime endDate, ref Chart chart)
        {
            exit = 5;
            resume = 126;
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

        private static int WeekNumberReturnCountedWeek(ref int next, ref int exit, ref int resume, ref int yearShift, ref int dayNumber, ref int week, ref System.DateTime date)
        {
            // The value is read before exit is cleared, so the caller gets week as
            // it stood on entry.
            int result = week;
            exit = 0;
            return result;
        }
    }
}
