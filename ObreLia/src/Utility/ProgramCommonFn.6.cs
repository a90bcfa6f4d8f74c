using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using ObreLia;
using ObreLia.EF;

namespace ObreLia.Utility;

public partial class ProgramCommonFn
{
    /// <summary>
    /// Starts one pass over the name list for the date taken from enumerator3; the next step is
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
        // calls advance this same copy. Assigning it again restarts the walk over list from the
        // first entry.
        nameEnumerator = names.GetEnumerator();
        next = 116;
    }

    /// <summary>
    /// Chooses the next step from whether another series remains in enumerator3.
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
        // Both step values are set together; the code that reads them decides which one is
        // followed.
        exit = 48;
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

    private static void CategoryLeaveCellLoop(ref int next, ref int exit, ref int resume, Exception exception, ref ProgramCommonFn.CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref System.Linq.Expressions.ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref System.Linq.Expressions.ParameterExpression secondParameter, ref List<GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> rows, ref List<DateTime>.Enumerator dayEnumerator, ref ProgramCommonFn.CategoryDayClosure dayClosure, ref ProgramCommonFn.CategoryCellClosure cellClosure, ref IEnumerable<GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
    {
        // Sets both step values together.
        exit = 5;
        resume = 123;
    }

    private static void TaskbarLeaveSeriesLoop(ref int next, ref int exit, ref int resume, Exception exception, ref ProgramCommonFn.TaskbarRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref DateTime day, ref System.Linq.Expressions.ParameterExpression firstParameter, ref System.Linq.Expressions.ParameterExpression secondParameter, ref List<GraphRelatedFn.DayTabCount<DateTime, double?>> values, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref List<DateTime>.Enumerator dayEnumerator, ref ProgramCommonFn.TaskbarCountDayClosure dayClosure, ref List<GraphRelatedFn.DayTabCount<DateTime, double?>> secondValues, ref ProgramCommonFn.TaskbarUniqueCountDayClosure valueClosure, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
    {
        // Same pair as the axis-scaling step sets (48, 40 here against 48, 44 there); only the
        // second value differs.
        exit = 48;
        resume = 40;
    }

    private static void CategoryGoToSeriesListHead(ref int next, ref int exit, ref int resume, Exception exception, ref ProgramCommonFn.CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref System.Linq.Expressions.ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref System.Linq.Expressions.ParameterExpression secondParameter, ref List<GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> rows, ref List<DateTime>.Enumerator dayEnumerator, ref ProgramCommonFn.CategoryDayClosure dayClosure, ref ProgramCommonFn.CategoryCellClosure cellClosure, ref IEnumerable<GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
    {
        next = 129;
    }

    /// <summary>
    /// Only num2 changes here; num and num3 keep whatever values they already held.
    /// </summary>
    private static void ProductivityEndDateFinally(ref int next, ref int exit, ref int resume, Exception exception, ref ProgramCommonFn.ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref System.Linq.Expressions.ParameterExpression firstParameter, ref System.Linq.Expressions.ParameterExpression secondParameter, ref IQueryable<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProgramCommonFn.ProductivityItemClosure itemClosure, ref List<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> dayRows, ref string[] labels, ref int index, ref ProgramCommonFn.ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
    {
        exit = 3;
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

    private static void ProductivityGoToSeriesLoopHead(ref int next, ref int exit, ref int resume, Exception exception, ref ProgramCommonFn.ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref System.Linq.Expressions.ParameterExpression firstParameter, ref System.Linq.Expressions.ParameterExpression secondParameter, ref IQueryable<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProgramCommonFn.ProductivityItemClosure itemClosure, ref List<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> dayRows, ref string[] labels, ref int index, ref ProgramCommonFn.ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
    {
        next = 88;
    }

    /// <summary>
    /// Weekday test: the result goes into num, and the return value is always 0.
    /// </summary>
    private static int WeekNumberCheckFriday(ref int next, ref int exit, ref int resume, ref int yearShift, ref int dayNumber, ref int week, ref DateTime date)
    {
        // Friday gives 1 + 160 = 161; any other day gives 160.
        int result = ((date.DayOfWeek == DayOfWeek.Friday) ? 1 : 0) * 1 + 160;
        next = result;
        return 0;
    }

    /// <summary>
    /// Weekday test shaped like the Friday one. Its return value is also always 0, and the step is
    /// written into num.
    /// </summary>
    private static int WeekNumberCheckThursday(ref int next, ref int exit, ref int resume, ref int yearShift, ref int dayNumber, ref int week, ref DateTime date)
    {
        // Thursday gives 2 + 159 = 161, which is the same step the Friday test picks; any other
        // day gives 159.
        int result = ((date.DayOfWeek == DayOfWeek.Thursday) ? 1 : 0) * 2 + 159;
        next = result;
        return 0;
    }

    /// <summary>
    /// The threshold test inverts the flag before it is scaled, so the larger step goes with the
    /// smaller value.
    /// </summary>
    private static int WeekNumberCheckShiftedWeek(ref int next, ref int exit, ref int resume, ref int yearShift, ref int dayNumber, ref int week, ref DateTime date)
    {
        // When week > 52 the flag is 1, so (1 - 1) * -1 = 0 and the step is 172. When week <= 52,
        // (0 - 1) * -1 = 1 and the step is 173. The value 52 itself takes 173.
        int result = (((week > 52) ? 1 : 0) - 1) * (-1) * 1 + 172;
        next = result;
        return 0;
    }

    /// <summary>
    /// Branches on whether the date enumerator exists.
    /// </summary>
    private static void ProductivityCheckDateEnumerator(ref int next, ref int exit, ref int resume, Exception exception, ref ProgramCommonFn.ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref System.Linq.Expressions.ParameterExpression firstParameter, ref System.Linq.Expressions.ParameterExpression secondParameter, ref IQueryable<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProgramCommonFn.ProductivityItemClosure itemClosure, ref List<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> dayRows, ref string[] labels, ref int index, ref ProgramCommonFn.ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
    {
        // Non-null gives 52; null gives 53.
        next = ((dateEnumerator != null) ? 0 : 1) * 1 + 52;
    }

    /// <summary>
    /// Only num2 is set; num and num3 are left as they were.
    /// </summary>
    private static void TaskbarEndSeriesFinally(ref int next, ref int exit, ref int resume, Exception exception, ref ProgramCommonFn.TaskbarRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref DateTime day, ref System.Linq.Expressions.ParameterExpression firstParameter, ref System.Linq.Expressions.ParameterExpression secondParameter, ref List<GraphRelatedFn.DayTabCount<DateTime, double?>> values, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref List<DateTime>.Enumerator dayEnumerator, ref ProgramCommonFn.TaskbarCountDayClosure dayClosure, ref List<GraphRelatedFn.DayTabCount<DateTime, double?>> secondValues, ref ProgramCommonFn.TaskbarUniqueCountDayClosure valueClosure, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
    {
        exit = 49;
    }
}
