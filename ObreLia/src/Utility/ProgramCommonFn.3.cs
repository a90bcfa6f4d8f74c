using System.Linq.Expressions;
using ObreLia.EF;
using System.Windows.Forms.DataVisualization.Charting;
using Series = System.Windows.Forms.DataVisualization.Charting.Series;

namespace ObreLia.Utility;

public partial class ProgramCommonFn
{
    /// <summary>
    /// One step of the chart-building state machine for the name-based series. Each step reads and
    /// writes the shared locals by reference and picks the next step by setting state.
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
        // Records where to continue once this cleanup has finished, rather than jumping there
        // directly.
        exit = 4;
    }

    /// <summary>
    /// Cleanup step for the per-point loop in the productive and neutral chart.
    /// </summary>
    private static void ProductivityDisposePointEnumerator(ref int next, ref int exit, ref int resume, Exception exception, ref ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime>? dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProductivityItemClosure itemClosure, ref List<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> dayRows, ref string[] labels, ref int index, ref ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
    {
        pointEnumerator.Dispose();
        // After the point enumerator is released, control resumes at step 3.
        exit = 3;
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
    /// Unconditional hop to step 68 in the productive and neutral chart.
    /// </summary>
    private static void ProductivityGoToMinutesLoopHead(ref int next, ref int exit, ref int resume, Exception exception, ref ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime>? dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProductivityItemClosure itemClosure, ref List<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> dayRows, ref string[] labels, ref int index, ref ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
    {
        next = 68;
    }

    /// <summary>
    /// December branch test. Only the month of date is read; the three int values are passed
    /// through untouched, and the return value is always the default, so callers rely only on
    /// state.
    /// </summary>
    private static int WeekNumberCheckDecember(
        ref int next, ref int exit, ref int resume,
        ref int yearShift,
        ref int dayNumber,
        ref int week,
        ref DateTime date)
    {
        // December goes to 157 and every other month to 162. The part (isDecember − 1) × −1 is 0
        // for December and 1 otherwise, so the result is 157 + 0 or 157 + 5.
        next = (((date.Month == 12) ? (1) : (0)) + -1) * -1 * 5 + 157;
        return default;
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
    /// Loop head over the series names.
    /// </summary>
    private static void CategoryNextName(ref int next, ref int exit, ref int resume, Exception exception, ref CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime>? dates, ref TimeSpan span, ref Func<int, DateTime>? dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> rows, ref List<DateTime>.Enumerator dayEnumerator, ref CategoryDayClosure dayClosure, ref CategoryCellClosure cellClosure, ref IEnumerable<GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
    {
        // A further name leads to 101, where its series is built; an exhausted list leads to 103.
        // For example, two names give 101, 101 and then 103.
        next = (nameEnumerator.MoveNext() ? (1) : (0)) * -2 + 103;
    }

    /// <summary>
    /// Unconditional hop to step 49.
    /// </summary>
    private static void ProductivityGoToDateLoopHead(ref int next, ref int exit, ref int resume, Exception exception, ref ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime>? dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProductivityItemClosure itemClosure, ref List<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> dayRows, ref string[] labels, ref int index, ref ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
    {
        next = 49;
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
    /// Loop head over the neutral items.
    /// </summary>
    private static void ProductivityNextPlotItem(ref int next, ref int exit, ref int resume, Exception exception, ref ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime>? dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProductivityItemClosure itemClosure, ref List<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> dayRows, ref string[] labels, ref int index, ref ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
    {
        // True leads to 73 to process the next neutral item; false leads to 75 once all have been
        // seen. An empty list goes straight to 75.
        next = (itemEnumerator.MoveNext() ? (1) : (0)) * -2 + 75;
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
        // Creates a fresh database context for this build. The step at 21 later checks it against
        // null to decide whether it must be released.
        dbContext = new NirvanaDbContext();
        next = 99;
    }

    /// <summary>
    /// Cleanup step for the day loop in the value-series chart.
    /// </summary>
    private static void TaskbarDisposeDayEnumerator(ref int next, ref int exit, ref int resume, Exception exception, ref TaskbarRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref List<GraphRelatedFn.DayTabCount<DateTime, double?>> values, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime>? dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref List<DateTime>.Enumerator dayEnumerator, ref TaskbarCountDayClosure dayClosure, ref List<GraphRelatedFn.DayTabCount<DateTime, double?>> secondValues, ref TaskbarUniqueCountDayClosure valueClosure, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
    {
        // Releases the date list enumerator. Execution then continues at step 49 through
        // exit.
        dayEnumerator.Dispose();
        exit = 49;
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
} // class ProgramCommonFn
