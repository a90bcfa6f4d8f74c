using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms.DataVisualization.Charting;
using ObreLia.EF;

namespace ObreLia.Utility;

public partial class ProgramCommonFn
{
    private static void CategoryEndDateFinally(ref int next, ref int exit, ref int resume, Exception exception, ref CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<ObreLia.GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> rows, ref List<DateTime>.Enumerator dayEnumerator, ref CategoryDayClosure dayClosure, ref CategoryCellClosure cellClosure, ref IEnumerable<ObreLia.GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
    {
        exit = 4;
    }
    private static void TaskbarRaiseMaximum(ref int next, ref int exit, ref int resume, Exception exception, ref TaskbarRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref List<ObreLia.GraphRelatedFn.DayTabCount<DateTime, double?>> values, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref List<DateTime>.Enumerator dayEnumerator, ref TaskbarCountDayClosure dayClosure, ref List<ObreLia.GraphRelatedFn.DayTabCount<DateTime, double?>> secondValues, ref TaskbarUniqueCountDayClosure valueClosure, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
    {
        // Each visit folds one data point's first Y value into the running maximum in maxValue. Because
        // maxValue is only raised by Math.Max, its starting value sets the floor. For example, a start
        // of 0 with points 3, 7 and 5 ends at 7.
        var yValue = point.YValues[0];
        pointValue = yValue;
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
    private static void ProductivityOpenContext(ref int next, ref int exit, ref int resume, Exception exception, ref ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProductivityItemClosure itemClosure, ref List<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> dayRows, ref string[] labels, ref int index, ref ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
    {
        // Builds the object holding the range bounds startDate and endDate and opens a new NirvanaDbContext.
        // It then jumps to state 46, so later states depend on closure and dbContext being set here first.
        closure = new ProductivityRangeClosure() { ProductivityStartDate = startDate, ProductivityEndDate = endDate }; dbContext = new NirvanaDbContext();
        next = 46;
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
    private static int WeekNumberReturnWeek53(ref int next, ref int exit, ref int resume, ref int yearShift, ref int dayNumber, ref int week, ref DateTime date)
    {
        // Clears exit and returns 53 as the next state. WeekNumberWrapToWeekOne follows the same pattern but
        // returns 1.
        exit = 0;
        return 53;
    }
    private static void TaskbarLeavePointLoop(ref int next, ref int exit, ref int resume, Exception exception, ref TaskbarRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref List<ObreLia.GraphRelatedFn.DayTabCount<DateTime, double?>> values, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref List<DateTime>.Enumerator dayEnumerator, ref TaskbarCountDayClosure dayClosure, ref List<ObreLia.GraphRelatedFn.DayTabCount<DateTime, double?>> secondValues, ref TaskbarUniqueCountDayClosure valueClosure, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
    {
        // This writes both exit and resume, while most other steps in the flow set only next.
        exit = 48;
        resume = 35;
    }
    private static void CategoryDisposeDayEnumerator(ref int next, ref int exit, ref int resume, Exception exception, ref CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<ObreLia.GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> rows, ref List<DateTime>.Enumerator dayEnumerator, ref CategoryDayClosure dayClosure, ref CategoryCellClosure cellClosure, ref IEnumerable<ObreLia.GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
    {
        // Disposes the date-list enumerator dayEnumerator before moving to state 4. Skipping this step would
        // leave the enumerator undisposed when its loop ends.
        dayEnumerator.Dispose();
        exit = 4;
    }
    private static void ProductivityRaiseMaximum(ref int next, ref int exit, ref int resume, Exception exception, ref ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProductivityItemClosure itemClosure, ref List<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> dayRows, ref string[] labels, ref int index, ref ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
    {
        // This is the same running-maximum step as the one above, but it works on pointValue and maxValue of
        // the wider parameter set. Here it moves on to state 81 while points remain and to state
        // 84 once they are used up.
        var yValue = currentPoint.YValues[0];
        pointValue = yValue;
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
        // Like the step above, this sets two state slots: exit becomes 5 and resume becomes 93.
        exit = 5;
        resume = 93;
    }
    private static int WeekNumberWrapToWeekOne(ref int next, ref int exit, ref int resume, ref int yearShift, ref int dayNumber, ref int week, ref DateTime date)
    {
        exit = 0;
        return 1;
    }
    private static int WeekNumberAddWeek(ref int next, ref int exit, ref int resume, ref int yearShift, ref int dayNumber, ref int week, ref DateTime date)
    {
        var result = 0;
        week = week + 1;
        // Increments the counter in week and then picks the next state from the sign of yearShift: a
        // positive yearShift goes to 171, and zero or negative goes to 165.
        next = (yearShift > 0 ? 171 : 165);
        return result;
    }
    private static int WeekNumberCheckPastWeek52(ref int next, ref int exit, ref int resume, ref int yearShift, ref int dayNumber, ref int week, ref DateTime date)
    {
        var result = 0;
        // The counter in week is compared against 52. A value above 52 goes to state 167, and
        // anything up to and including 52 goes to state 166.
        next = (week > 52 ? 167 : 
            166);
        return result;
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
    private static void CategoryDisposeSeriesListEnumerator(ref int next, ref int exit, ref int resume, Exception exception, ref CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<ObreLia.GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> rows, ref List<DateTime>.Enumerator dayEnumerator, ref CategoryDayClosure dayClosure, ref CategoryCellClosure cellClosure, ref IEnumerable<ObreLia.GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
    {
        // Disposes the series-list enumerator seriesListEnumerator once its loop is over, then moves to state 4.
        seriesListEnumerator.Dispose();
        exit = 4;
    }
    private static int WeekNumberCheckSaturday(ref int next, ref int exit, ref int resume, ref int yearShift, ref int dayNumber, ref int week, ref DateTime date)
    {
        // Branches on the weekday of date, with Saturday taking state 161 and every other day taking
        // state 162.
        next = (date.DayOfWeek == DayOfWeek.Saturday ? 161 : 
            162);
        return 0;
    }
    private static void TaskbarDisposeDateEnumerator(ref int next, ref int exit, ref int resume, Exception exception, ref TaskbarRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref List<ObreLia.GraphRelatedFn.DayTabCount<DateTime, double?>> values, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref List<DateTime>.Enumerator dayEnumerator, ref TaskbarCountDayClosure dayClosure, ref List<ObreLia.GraphRelatedFn.DayTabCount<DateTime, double?>> secondValues, ref TaskbarUniqueCountDayClosure valueClosure, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
    {
        // Disposes the date enumerator dateEnumerator and then moves to state 49 through exit.
        dateEnumerator.Dispose();
        exit = 49;
    }
}
