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
    private static void ModifyCharUnknown(ref int state, ref int resumeState, ref int branch, Exception error, ref CurrentEnableEditAndContinue closure, ref NirvanaDbContext dbContext, ref object boxed, ref DateTime day, ref ParameterExpression rowParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime>? dates, ref TimeSpan span, ref Func<int, DateTime>? dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime date, ref ParameterExpression groupParameter, ref List<GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> groupedRows, ref List<DateTime>.Enumerator dateListEnumerator, ref AddRangeDefaultEncoder seriesClosure, ref ArgumentOutOfRangeSmallCapacityCapiNative rowClosure, ref IEnumerable<GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> groupedQuery, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
    {
        // Chooses the cleanup path by whether the database context was ever created: 150 when one
        // exists to release, 151 when it is still null. For example, if the context was never
        // opened, the next step is 151.
        state = (dbContext != null ? (0) : (1)) * 1 + 150;
    }

    /// <summary>
    /// Cleanup step run after the name loop ends. The list enumerator is a struct held by
    /// reference, so disposing it here acts on the same instance the loop advanced.
    /// </summary>
    private static void ForwardRefPrint(ref int state, ref int resumeState, ref int branch, Exception error, ref CurrentEnableEditAndContinue closure, ref NirvanaDbContext dbContext, ref object boxed, ref DateTime day, ref ParameterExpression rowParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime>? dates, ref TimeSpan span, ref Func<int, DateTime>? dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime date, ref ParameterExpression groupParameter, ref List<GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> groupedRows, ref List<DateTime>.Enumerator dateListEnumerator, ref AddRangeDefaultEncoder seriesClosure, ref ArgumentOutOfRangeSmallCapacityCapiNative rowClosure, ref IEnumerable<GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> groupedQuery, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
    {
        nameEnumerator.Dispose();
        // Records where to continue once this cleanup has finished, rather than jumping there
        // directly.
        resumeState = 4;
    }

    /// <summary>
    /// Cleanup step for the per-point loop in the productive and neutral chart.
    /// </summary>
    private static void DispatchPermissionRequest(ref int state, ref int resumeState, ref int branch, Exception error, ref getNewLinegetDefaultGrantSet closure, ref NirvanaDbContext dbContext, ref object boxed, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression rowParameter, ref ParameterExpression groupParameter, ref IQueryable<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> rowsQuery, ref List<ProductiveNeutral> neutralItems, ref TimeSpan span, ref Func<int, DateTime>? dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime date, ref ProductiveNeutral neutralItem, ref string[] parts, ref List<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> rows, ref List<ProductiveNeutral>.Enumerator neutralEnumerator, ref WindowgetIsCOMObject neutralClosure, ref List<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> filteredRows, ref string[] nameParts, ref int index, ref PushigetIsAttached partClosure, ref string name, ref ProductiveNeutral currentNeutral, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
    {
        pointEnumerator.Dispose();
        // After the point enumerator is released, control resumes at step 3.
        resumeState = 3;
    }

    /// <summary>
    /// Unconditional hop to step 30. It carries no data of its own and only links two steps of the
    /// value-series chart.
    /// </summary>
    private static void GCgetTraceLevel(ref int state, ref int resumeState, ref int branch, Exception error, ref GetChannelSinkPropertiesDynamicBase closure, ref NirvanaDbContext dbContext, ref object boxed, ref Series firstSeries, ref Series secondSeries, ref DateTime day, ref ParameterExpression rowParameter, ref ParameterExpression groupParameter, ref List<GraphRelatedFn.DayTabCount<DateTime, double?>> valueRows, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime>? dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime date, ref List<DateTime>.Enumerator dateListEnumerator, ref ArrayTypeInfoOidKeyType dateClosure, ref List<GraphRelatedFn.DayTabCount<DateTime, double?>> filteredRows, ref getLargeObjectHeapCompactionModeTimeSpanStandardStyles valueClosure, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
    {
        state = 30;
    }

    /// <summary>
    /// Unconditional hop to step 68 in the productive and neutral chart.
    /// </summary>
    private static void CryptoStreamModesetCurrencySymbol(ref int state, ref int resumeState, ref int branch, Exception error, ref getNewLinegetDefaultGrantSet closure, ref NirvanaDbContext dbContext, ref object boxed, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression rowParameter, ref ParameterExpression groupParameter, ref IQueryable<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> rowsQuery, ref List<ProductiveNeutral> neutralItems, ref TimeSpan span, ref Func<int, DateTime>? dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime date, ref ProductiveNeutral neutralItem, ref string[] parts, ref List<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> rows, ref List<ProductiveNeutral>.Enumerator neutralEnumerator, ref WindowgetIsCOMObject neutralClosure, ref List<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> filteredRows, ref string[] nameParts, ref int index, ref PushigetIsAttached partClosure, ref string name, ref ProductiveNeutral currentNeutral, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
    {
        state = 68;
    }

    /// <summary>
    /// December branch test. Only the month of date is read; the three int values are passed
    /// through untouched, and the return value is always the default, so callers rely only on
    /// state.
    /// </summary>
    private static int ConvertTimeFileLocation(
        ref int state, ref int resumeState, ref int branch,
        ref int valueA,
        ref int valueB,
        ref int valueC,
        ref DateTime date)
    {
        // December goes to 157 and every other month to 162. The part (isDecember − 1) × −1 is 0
        // for December and 1 otherwise, so the result is 157 + 0 or 157 + 5.
        state = (((date.Month == 12) ? (1) : (0)) + -1) * -1 * 5 + 157;
        return default;
    }

    /// <summary>
    /// Loop head over the data points of the current series.
    /// </summary>
    private static void MkrefanyoutChars(ref int state, ref int resumeState, ref int branch, Exception error, ref getNewLinegetDefaultGrantSet closure, ref NirvanaDbContext dbContext, ref object boxed, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression rowParameter, ref ParameterExpression groupParameter, ref IQueryable<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> rowsQuery, ref List<ProductiveNeutral> neutralItems, ref TimeSpan span, ref Func<int, DateTime>? dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime date, ref ProductiveNeutral neutralItem, ref string[] parts, ref List<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> rows, ref List<ProductiveNeutral>.Enumerator neutralEnumerator, ref WindowgetIsCOMObject neutralClosure, ref List<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> filteredRows, ref string[] nameParts, ref int index, ref PushigetIsAttached partClosure, ref string name, ref ProductiveNeutral currentNeutral, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
    {
        // MoveNext advances pointEnumerator, so this step must run exactly once per point. True
        // leads to 81, which handles the point; false leads to 84, which ends the loop. Calling it
        // again before 81 would skip a point.
        state = (pointEnumerator.MoveNext() ? (1) : (0)) * -3 + 84;
    }

    /// <summary>
    /// Loop head over the series names.
    /// </summary>
    private static void SafeFileMappingHandleAssemblySize(ref int state, ref int resumeState, ref int branch, Exception error, ref CurrentEnableEditAndContinue closure, ref NirvanaDbContext dbContext, ref object boxed, ref DateTime day, ref ParameterExpression rowParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime>? dates, ref TimeSpan span, ref Func<int, DateTime>? dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime date, ref ParameterExpression groupParameter, ref List<GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> groupedRows, ref List<DateTime>.Enumerator dateListEnumerator, ref AddRangeDefaultEncoder seriesClosure, ref ArgumentOutOfRangeSmallCapacityCapiNative rowClosure, ref IEnumerable<GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> groupedQuery, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
    {
        // A further name leads to 101, where its series is built; an exhausted list leads to 103.
        // For example, two names give 101, 101 and then 103.
        state = (nameEnumerator.MoveNext() ? (1) : (0)) * -2 + 103;
    }

    /// <summary>
    /// Unconditional hop to step 49.
    /// </summary>
    private static void getHostCanGenerateIReferenceIdentity(ref int state, ref int resumeState, ref int branch, Exception error, ref getNewLinegetDefaultGrantSet closure, ref NirvanaDbContext dbContext, ref object boxed, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression rowParameter, ref ParameterExpression groupParameter, ref IQueryable<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> rowsQuery, ref List<ProductiveNeutral> neutralItems, ref TimeSpan span, ref Func<int, DateTime>? dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime date, ref ProductiveNeutral neutralItem, ref string[] parts, ref List<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> rows, ref List<ProductiveNeutral>.Enumerator neutralEnumerator, ref WindowgetIsCOMObject neutralClosure, ref List<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> filteredRows, ref string[] nameParts, ref int index, ref PushigetIsAttached partClosure, ref string name, ref ProductiveNeutral currentNeutral, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
    {
        state = 49;
    }

    /// <summary>
    /// Starts the walk over the finished series list. Take this enumerator only after every series
    /// has been added, because changing a List&lt;T&gt; during enumeration makes the next MoveNext
    /// throw.
    /// </summary>
    private static void SatelliteContractVersionAttributeMuiResourceTypeIdIntIntegerIds(ref int state, ref int resumeState, ref int branch, Exception error, ref CurrentEnableEditAndContinue closure, ref NirvanaDbContext dbContext, ref object boxed, ref DateTime day, ref ParameterExpression rowParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime>? dates, ref TimeSpan span, ref Func<int, DateTime>? dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime date, ref ParameterExpression groupParameter, ref List<GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> groupedRows, ref List<DateTime>.Enumerator dateListEnumerator, ref AddRangeDefaultEncoder seriesClosure, ref ArgumentOutOfRangeSmallCapacityCapiNative rowClosure, ref IEnumerable<GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> groupedQuery, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
    {
        seriesListEnumerator = seriesList.GetEnumerator();
        state = 127;
    }

    /// <summary>
    /// Unconditional hop to step 123.
    /// </summary>
    private static void getAsIOnNext(ref int state, ref int resumeState, ref int branch, Exception error, ref CurrentEnableEditAndContinue closure, ref NirvanaDbContext dbContext, ref object boxed, ref DateTime day, ref ParameterExpression rowParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime>? dates, ref TimeSpan span, ref Func<int, DateTime>? dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime date, ref ParameterExpression groupParameter, ref List<GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> groupedRows, ref List<DateTime>.Enumerator dateListEnumerator, ref AddRangeDefaultEncoder seriesClosure, ref ArgumentOutOfRangeSmallCapacityCapiNative rowClosure, ref IEnumerable<GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> groupedQuery, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
    {
        state = 123;
    }

    /// <summary>
    /// Loop head over the neutral items.
    /// </summary>
    private static void AddChildInternalResolve(ref int state, ref int resumeState, ref int branch, Exception error, ref getNewLinegetDefaultGrantSet closure, ref NirvanaDbContext dbContext, ref object boxed, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression rowParameter, ref ParameterExpression groupParameter, ref IQueryable<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> rowsQuery, ref List<ProductiveNeutral> neutralItems, ref TimeSpan span, ref Func<int, DateTime>? dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime date, ref ProductiveNeutral neutralItem, ref string[] parts, ref List<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> rows, ref List<ProductiveNeutral>.Enumerator neutralEnumerator, ref WindowgetIsCOMObject neutralClosure, ref List<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> filteredRows, ref string[] nameParts, ref int index, ref PushigetIsAttached partClosure, ref string name, ref ProductiveNeutral currentNeutral, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
    {
        // True leads to 73 to process the next neutral item; false leads to 75 once all have been
        // seen. An empty list goes straight to 75.
        state = (neutralEnumerator.MoveNext() ? (1) : (0)) * -2 + 75;
    }

    /// <summary>
    /// Entry step. It captures the requested range in the closure so the date selector built later
    /// can read the start date without it being passed in.
    /// </summary>
    private static void CerHashtableRfcName(ref int state, ref int resumeState, ref int branch, Exception error, ref CurrentEnableEditAndContinue closure, ref NirvanaDbContext dbContext, ref object boxed, ref DateTime day, ref ParameterExpression rowParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime>? dates, ref TimeSpan span, ref Func<int, DateTime>? dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime date, ref ParameterExpression groupParameter, ref List<GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> groupedRows, ref List<DateTime>.Enumerator dateListEnumerator, ref AddRangeDefaultEncoder seriesClosure, ref ArgumentOutOfRangeSmallCapacityCapiNative rowClosure, ref IEnumerable<GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> groupedQuery, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
    {
        closure = new CurrentEnableEditAndContinue()
        {
            IStringableHelpergetPermissionType = startDate,
            CFBltS = endDate
        };
        // Creates a fresh database context for this build. The step at 21 later checks it against
        // null to decide whether it must be released.
        dbContext = new NirvanaDbContext();
        state = 99;
    }

    /// <summary>
    /// Cleanup step for the day loop in the value-series chart.
    /// </summary>
    private static void getAsIntArgumentInvalidType(ref int state, ref int resumeState, ref int branch, Exception error, ref GetChannelSinkPropertiesDynamicBase closure, ref NirvanaDbContext dbContext, ref object boxed, ref Series firstSeries, ref Series secondSeries, ref DateTime day, ref ParameterExpression rowParameter, ref ParameterExpression groupParameter, ref List<GraphRelatedFn.DayTabCount<DateTime, double?>> valueRows, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime>? dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime date, ref List<DateTime>.Enumerator dateListEnumerator, ref ArrayTypeInfoOidKeyType dateClosure, ref List<GraphRelatedFn.DayTabCount<DateTime, double?>> filteredRows, ref getLargeObjectHeapCompactionModeTimeSpanStandardStyles valueClosure, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
    {
        // Releases the date list enumerator. Execution then continues at step 49 through
        // resumeState.
        dateListEnumerator.Dispose();
        resumeState = 49;
    }

    /// <summary>
    /// Builds the lazy sequence of days covered by the range, one entry per calendar offset from
    /// the start.
    /// </summary>
    private static void AccessViolationExceptionSimple(ref int state, ref int resumeState, ref int branch, Exception error, ref CurrentEnableEditAndContinue closure, ref NirvanaDbContext dbContext, ref object boxed, ref DateTime day, ref ParameterExpression rowParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime>? dates, ref TimeSpan span, ref Func<int, DateTime>? dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime date, ref ParameterExpression groupParameter, ref List<GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> groupedRows, ref List<DateTime>.Enumerator dateListEnumerator, ref AddRangeDefaultEncoder seriesClosure, ref ArgumentOutOfRangeSmallCapacityCapiNative rowClosure, ref IEnumerable<GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> groupedQuery, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
    {
        dates = new List<DateTime>();
        // The span is the end date minus the start date from the closure. Only its whole Days are
        // used later, so any part of a day is dropped. For example, a start at 00:00 and an end
        // the next day at 12:00 gives Days = 1.
        span = closure.CFBltS.Subtract(closure.IStringableHelpergetPermissionType);
        // The selector delegate is cached on the closure, so it is bound once and reused if this
        // step runs again.
        if (closure.BitFieldEnumToStringIsHighSurrogate == null)
        {
            dateSelector = closure.getIsNestedFamORAssemInvokeMember;
            closure.BitFieldEnumToStringIsHighSurrogate = dateSelector;
        }
        // Range(0, 1 + Days) includes both ends. For example, Jan 1 to Jan 3 gives Days = 2, so
        // offsets 0, 1 and 2 produce three dates. An end one day before the start gives a count of
        // 0 and no dates. An end two or more days before the start makes the count negative, and
        // Range throws ArgumentOutOfRangeException. The sequence is lazy, so the selector runs
        // only as dateEnumerator advances.
        dateEnumerator = Enumerable.Range(0, 1 + span.Days).Select(closure.BitFieldEnumToStringIsHighSurrogate).GetEnumerator();
        state = 106;
    }
} // class ProgramCommonFn
