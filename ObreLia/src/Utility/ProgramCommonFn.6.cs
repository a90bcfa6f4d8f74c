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
    private static void BlockCopyStringExpressionSet(ref int num, ref int num2, ref int num3, Exception ex, ref ProgramCommonFn.CurrentEnableEditAndContinue currentEnableEditAndContinue, ref NirvanaDbContext nirvanaDbContext, ref object obj, ref DateTime dateTime, ref System.Linq.Expressions.ParameterExpression parameterExpression, ref List<string> list, ref List<Series> list2, ref List<string>.Enumerator enumerator, ref Series series, ref List<DateTime> list3, ref TimeSpan timeSpan, ref Func<int, DateTime> func, ref IEnumerator<DateTime> enumerator2, ref DateTime dateTime2, ref System.Linq.Expressions.ParameterExpression parameterExpression2, ref List<GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> list4, ref List<DateTime>.Enumerator enumerator3, ref ProgramCommonFn.AddRangeDefaultEncoder addRangeDefaultEncoder, ref ProgramCommonFn.ArgumentOutOfRangeSmallCapacityCapiNative argumentOutOfRangeSmallCapacityCapiNative, ref IEnumerable<GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> enumerable, ref List<Series>.Enumerator enumerator4, ref Series series2, ref double num4, ref IEnumerator<Series> enumerator5, ref IEnumerator<DataPoint> enumerator6, ref DataPoint dataPoint, ref double num5, DateTime startDate, DateTime endDate, ref Chart dailyOscillationChart)
    {
        // A fresh holder is made for every date, so anything that captures it sees that date and
        // not a later one.
        addRangeDefaultEncoder = new ProgramCommonFn.AddRangeDefaultEncoder();
        // Current is only valid after MoveNext on enumerator3 has returned true; read here before
        // the enumerator moves on.
        addRangeDefaultEncoder.ProcessorValidRelatedActivityId = enumerator3.Current;
        // List<T>.Enumerator is a struct and is kept through a ref parameter, so later MoveNext
        // calls advance this same copy. Assigning it again restarts the walk over list from the
        // first entry.
        enumerator = list.GetEnumerator();
        num = 116;
    }

    /// <summary>
    /// Chooses the next step from whether another series remains in enumerator3.
    /// </summary>
    private static void GetReaderSetActivityId(ref int num, ref int num2, ref int num3, Exception ex, ref ProgramCommonFn.GetChannelSinkPropertiesDynamicBase getChannelSinkPropertiesDynamicBase, ref NirvanaDbContext nirvanaDbContext, ref object obj, ref Series series, ref Series series2, ref DateTime dateTime, ref System.Linq.Expressions.ParameterExpression parameterExpression, ref System.Linq.Expressions.ParameterExpression parameterExpression2, ref List<GraphRelatedFn.DayTabCount<DateTime, double?>> list, ref List<DateTime> list2, ref TimeSpan timeSpan, ref Func<int, DateTime> func, ref IEnumerator<DateTime> enumerator, ref DateTime dateTime2, ref List<DateTime>.Enumerator enumerator2, ref ProgramCommonFn.ArrayTypeInfoOidKeyType arrayTypeInfoOidKeyType, ref List<GraphRelatedFn.DayTabCount<DateTime, double?>> list3, ref ProgramCommonFn.getLargeObjectHeapCompactionModeTimeSpanStandardStyles getLargeObjectHeapCompactionModeTimeSpanStandardStyles, ref double num4, ref IEnumerator<Series> enumerator3, ref IEnumerator<DataPoint> enumerator4, ref DataPoint dataPoint, ref double num5, DateTime startDate, DateTime endDate, ref Chart dailyOscillationChart)
    {
        // MoveNext true gives 1 * -10 + 36 = 26; false gives 0 + 36 = 36. So 26 handles the next
        // series and 36 is taken once every series has been seen.
        num = ((enumerator3.MoveNext() ? 1 : 0) * -10) + 36;
    }

    private static void IsValueFaultedgetIsSpecialName(ref int num, ref int num2, ref int num3, Exception ex, ref ProgramCommonFn.GetChannelSinkPropertiesDynamicBase getChannelSinkPropertiesDynamicBase, ref NirvanaDbContext nirvanaDbContext, ref object obj, ref Series series, ref Series series2, ref DateTime dateTime, ref System.Linq.Expressions.ParameterExpression parameterExpression, ref System.Linq.Expressions.ParameterExpression parameterExpression2, ref List<GraphRelatedFn.DayTabCount<DateTime, double?>> list, ref List<DateTime> list2, ref TimeSpan timeSpan, ref Func<int, DateTime> func, ref IEnumerator<DateTime> enumerator, ref DateTime dateTime2, ref List<DateTime>.Enumerator enumerator2, ref ProgramCommonFn.ArrayTypeInfoOidKeyType arrayTypeInfoOidKeyType, ref List<GraphRelatedFn.DayTabCount<DateTime, double?>> list3, ref ProgramCommonFn.getLargeObjectHeapCompactionModeTimeSpanStandardStyles getLargeObjectHeapCompactionModeTimeSpanStandardStyles, ref double num4, ref IEnumerator<Series> enumerator3, ref IEnumerator<DataPoint> enumerator4, ref DataPoint dataPoint, ref double num5, DateTime startDate, DateTime endDate, ref Chart dailyOscillationChart)
    {
        // The Y axis always starts at zero, so bar heights compare against a common baseline.
        dailyOscillationChart.ChartAreas[0].AxisY.Minimum = 0.0;
        // The top leaves room above the largest value held in num4 and rounds up to a whole
        // number. For example, num4 = 72.3 gives Math.Ceiling(82.3) = 83. ChartAreas[0] needs the
        // chart to have at least one area, otherwise the indexer throws.
        dailyOscillationChart.ChartAreas[0].AxisY.Maximum = Math.Ceiling(num4 + 10.0);
        // Both step values are set together; the code that reads them decides which one is
        // followed.
        num2 = 48;
        num3 = 44;
    }

    /// <summary>
    /// Branches on whether the database context exists.
    /// </summary>
    private static void getDeclaredNestedTypesdEncoderFallback(ref int num, ref int num2, ref int num3, Exception ex, ref ProgramCommonFn.GetChannelSinkPropertiesDynamicBase getChannelSinkPropertiesDynamicBase, ref NirvanaDbContext nirvanaDbContext, ref object obj, ref Series series, ref Series series2, ref DateTime dateTime, ref System.Linq.Expressions.ParameterExpression parameterExpression, ref System.Linq.Expressions.ParameterExpression parameterExpression2, ref List<GraphRelatedFn.DayTabCount<DateTime, double?>> list, ref List<DateTime> list2, ref TimeSpan timeSpan, ref Func<int, DateTime> func, ref IEnumerator<DateTime> enumerator, ref DateTime dateTime2, ref List<DateTime>.Enumerator enumerator2, ref ProgramCommonFn.ArrayTypeInfoOidKeyType arrayTypeInfoOidKeyType, ref List<GraphRelatedFn.DayTabCount<DateTime, double?>> list3, ref ProgramCommonFn.getLargeObjectHeapCompactionModeTimeSpanStandardStyles getLargeObjectHeapCompactionModeTimeSpanStandardStyles, ref double num4, ref IEnumerator<Series> enumerator3, ref IEnumerator<DataPoint> enumerator4, ref DataPoint dataPoint, ref double num5, DateTime startDate, DateTime endDate, ref Chart dailyOscillationChart)
    {
        // A non-null context gives 0 + 42 = 42; a null context gives 1 + 42 = 43.
        num = ((nirvanaDbContext != null) ? 0 : 1) * 1 + 42;
    }

    /// <summary>
    /// Adds one point per date and then moves to the next date.
    /// </summary>
    private static void LdlocaaddCancelKeyPress(ref int num, ref int num2, ref int num3, Exception ex, ref ProgramCommonFn.GetChannelSinkPropertiesDynamicBase getChannelSinkPropertiesDynamicBase, ref NirvanaDbContext nirvanaDbContext, ref object obj, ref Series series, ref Series series2, ref DateTime dateTime, ref System.Linq.Expressions.ParameterExpression parameterExpression, ref System.Linq.Expressions.ParameterExpression parameterExpression2, ref List<GraphRelatedFn.DayTabCount<DateTime, double?>> list, ref List<DateTime> list2, ref TimeSpan timeSpan, ref Func<int, DateTime> func, ref IEnumerator<DateTime> enumerator, ref DateTime dateTime2, ref List<DateTime>.Enumerator enumerator2, ref ProgramCommonFn.ArrayTypeInfoOidKeyType arrayTypeInfoOidKeyType, ref List<GraphRelatedFn.DayTabCount<DateTime, double?>> list3, ref ProgramCommonFn.getLargeObjectHeapCompactionModeTimeSpanStandardStyles getLargeObjectHeapCompactionModeTimeSpanStandardStyles, ref double num4, ref IEnumerator<Series> enumerator3, ref IEnumerator<DataPoint> enumerator4, ref DataPoint dataPoint, ref double num5, DateTime startDate, DateTime endDate, ref Chart dailyOscillationChart)
    {
        // The X value is the date with its time part removed, so every point sits on a whole day.
        // If no entry in list3 matches the filter, FirstOrDefault returns the default of the
        // element type.
        series.Points.AddXY(getLargeObjectHeapCompactionModeTimeSpanStandardStyles.SerializableAttributeAuthenticationType.Date, list3.Where(getLargeObjectHeapCompactionModeTimeSpanStandardStyles.CommonProgramsgetMutex).FirstOrDefault().AvgTabCount);
        // MoveNext true gives -3 + 22 = 19, which adds the next date's point; false gives 22 and
        // leaves the loop. The point is added before MoveNext is called, so Current must already
        // hold a valid date on entry.
        num = ((enumerator2.MoveNext() ? 1 : 0) * -3) + 22;
    }

    private static void GetStringAndReleaseObjectEqualityComparer(ref int num, ref int num2, ref int num3, Exception ex, ref ProgramCommonFn.CurrentEnableEditAndContinue currentEnableEditAndContinue, ref NirvanaDbContext nirvanaDbContext, ref object obj, ref DateTime dateTime, ref System.Linq.Expressions.ParameterExpression parameterExpression, ref List<string> list, ref List<Series> list2, ref List<string>.Enumerator enumerator, ref Series series, ref List<DateTime> list3, ref TimeSpan timeSpan, ref Func<int, DateTime> func, ref IEnumerator<DateTime> enumerator2, ref DateTime dateTime2, ref System.Linq.Expressions.ParameterExpression parameterExpression2, ref List<GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> list4, ref List<DateTime>.Enumerator enumerator3, ref ProgramCommonFn.AddRangeDefaultEncoder addRangeDefaultEncoder, ref ProgramCommonFn.ArgumentOutOfRangeSmallCapacityCapiNative argumentOutOfRangeSmallCapacityCapiNative, ref IEnumerable<GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> enumerable, ref List<Series>.Enumerator enumerator4, ref Series series2, ref double num4, ref IEnumerator<Series> enumerator5, ref IEnumerator<DataPoint> enumerator6, ref DataPoint dataPoint, ref double num5, DateTime startDate, DateTime endDate, ref Chart dailyOscillationChart)
    {
        // Sets both step values together.
        num2 = 5;
        num3 = 123;
    }

    private static void RegisterInteropXmlTypegetDefaultAlias(ref int num, ref int num2, ref int num3, Exception ex, ref ProgramCommonFn.GetChannelSinkPropertiesDynamicBase getChannelSinkPropertiesDynamicBase, ref NirvanaDbContext nirvanaDbContext, ref object obj, ref Series series, ref Series series2, ref DateTime dateTime, ref System.Linq.Expressions.ParameterExpression parameterExpression, ref System.Linq.Expressions.ParameterExpression parameterExpression2, ref List<GraphRelatedFn.DayTabCount<DateTime, double?>> list, ref List<DateTime> list2, ref TimeSpan timeSpan, ref Func<int, DateTime> func, ref IEnumerator<DateTime> enumerator, ref DateTime dateTime2, ref List<DateTime>.Enumerator enumerator2, ref ProgramCommonFn.ArrayTypeInfoOidKeyType arrayTypeInfoOidKeyType, ref List<GraphRelatedFn.DayTabCount<DateTime, double?>> list3, ref ProgramCommonFn.getLargeObjectHeapCompactionModeTimeSpanStandardStyles getLargeObjectHeapCompactionModeTimeSpanStandardStyles, ref double num4, ref IEnumerator<Series> enumerator3, ref IEnumerator<DataPoint> enumerator4, ref DataPoint dataPoint, ref double num5, DateTime startDate, DateTime endDate, ref Chart dailyOscillationChart)
    {
        // Same pair as the axis-scaling step sets (48, 40 here against 48, 44 there); only the
        // second value differs.
        num2 = 48;
        num3 = 40;
    }

    private static void AddArgumentsILAssembly(ref int num, ref int num2, ref int num3, Exception ex, ref ProgramCommonFn.CurrentEnableEditAndContinue currentEnableEditAndContinue, ref NirvanaDbContext nirvanaDbContext, ref object obj, ref DateTime dateTime, ref System.Linq.Expressions.ParameterExpression parameterExpression, ref List<string> list, ref List<Series> list2, ref List<string>.Enumerator enumerator, ref Series series, ref List<DateTime> list3, ref TimeSpan timeSpan, ref Func<int, DateTime> func, ref IEnumerator<DateTime> enumerator2, ref DateTime dateTime2, ref System.Linq.Expressions.ParameterExpression parameterExpression2, ref List<GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> list4, ref List<DateTime>.Enumerator enumerator3, ref ProgramCommonFn.AddRangeDefaultEncoder addRangeDefaultEncoder, ref ProgramCommonFn.ArgumentOutOfRangeSmallCapacityCapiNative argumentOutOfRangeSmallCapacityCapiNative, ref IEnumerable<GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> enumerable, ref List<Series>.Enumerator enumerator4, ref Series series2, ref double num4, ref IEnumerator<Series> enumerator5, ref IEnumerator<DataPoint> enumerator6, ref DataPoint dataPoint, ref double num5, DateTime startDate, DateTime endDate, ref Chart dailyOscillationChart)
    {
        num = 129;
    }

    /// <summary>
    /// Only num2 changes here; num and num3 keep whatever values they already held.
    /// </summary>
    private static void GenerateGuidForTypeNaNSymbol(ref int num, ref int num2, ref int num3, Exception ex, ref ProgramCommonFn.getNewLinegetDefaultGrantSet getNewLinegetDefaultGrantSet, ref NirvanaDbContext nirvanaDbContext, ref object obj, ref Series series, ref Series series2, ref Series series3, ref Series series4, ref DateTime dateTime, ref System.Linq.Expressions.ParameterExpression parameterExpression, ref System.Linq.Expressions.ParameterExpression parameterExpression2, ref IQueryable<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> queryable, ref List<ProductiveNeutral> list, ref TimeSpan timeSpan, ref Func<int, DateTime> func, ref IEnumerator<DateTime> enumerator, ref DateTime dateTime2, ref ProductiveNeutral productiveNeutral, ref string[] array, ref List<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> list2, ref List<ProductiveNeutral>.Enumerator enumerator2, ref ProgramCommonFn.WindowgetIsCOMObject windowgetIsCOMObject, ref List<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> list3, ref string[] array2, ref int num4, ref ProgramCommonFn.PushigetIsAttached pushigetIsAttached, ref string text, ref ProductiveNeutral productiveNeutral2, ref double num5, ref IEnumerator<Series> enumerator3, ref IEnumerator<DataPoint> enumerator4, ref DataPoint dataPoint, ref double num6, DateTime startDate, DateTime endDate, ref Chart dailyOscillationChart)
    {
        num2 = 3;
    }

    private static void IVectorViewTrimExcess(ref int num, ref int num2, ref int num3, Exception ex, ref ProgramCommonFn.CurrentEnableEditAndContinue currentEnableEditAndContinue, ref NirvanaDbContext nirvanaDbContext, ref object obj, ref DateTime dateTime, ref System.Linq.Expressions.ParameterExpression parameterExpression, ref List<string> list, ref List<Series> list2, ref List<string>.Enumerator enumerator, ref Series series, ref List<DateTime> list3, ref TimeSpan timeSpan, ref Func<int, DateTime> func, ref IEnumerator<DateTime> enumerator2, ref DateTime dateTime2, ref System.Linq.Expressions.ParameterExpression parameterExpression2, ref List<GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> list4, ref List<DateTime>.Enumerator enumerator3, ref ProgramCommonFn.AddRangeDefaultEncoder addRangeDefaultEncoder, ref ProgramCommonFn.ArgumentOutOfRangeSmallCapacityCapiNative argumentOutOfRangeSmallCapacityCapiNative, ref IEnumerable<GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> enumerable, ref List<Series>.Enumerator enumerator4, ref Series series2, ref double num4, ref IEnumerator<Series> enumerator5, ref IEnumerator<DataPoint> enumerator6, ref DataPoint dataPoint, ref double num5, DateTime startDate, DateTime endDate, ref Chart dailyOscillationChart)
    {
        num = 120;
    }

    /// <summary>
    /// Branches on whether the series enumerator has been created.
    /// </summary>
    private static void GetHostSuppliedAppDomainEvidenceTypesOutputEncoding(ref int num, ref int num2, ref int num3, Exception ex, ref ProgramCommonFn.CurrentEnableEditAndContinue currentEnableEditAndContinue, ref NirvanaDbContext nirvanaDbContext, ref object obj, ref DateTime dateTime, ref System.Linq.Expressions.ParameterExpression parameterExpression, ref List<string> list, ref List<Series> list2, ref List<string>.Enumerator enumerator, ref Series series, ref List<DateTime> list3, ref TimeSpan timeSpan, ref Func<int, DateTime> func, ref IEnumerator<DateTime> enumerator2, ref DateTime dateTime2, ref System.Linq.Expressions.ParameterExpression parameterExpression2, ref List<GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> list4, ref List<DateTime>.Enumerator enumerator3, ref ProgramCommonFn.AddRangeDefaultEncoder addRangeDefaultEncoder, ref ProgramCommonFn.ArgumentOutOfRangeSmallCapacityCapiNative argumentOutOfRangeSmallCapacityCapiNative, ref IEnumerable<GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> enumerable, ref List<Series>.Enumerator enumerator4, ref Series series2, ref double num4, ref IEnumerator<Series> enumerator5, ref IEnumerator<DataPoint> enumerator6, ref DataPoint dataPoint, ref double num5, DateTime startDate, DateTime endDate, ref Chart dailyOscillationChart)
    {
        // Non-null gives 146; null gives 147.
        num = ((enumerator5 != null) ? 0 : 1) * 1 + 146;
    }

    private static void MLangDecoderMatchAllVersions(ref int num, ref int num2, ref int num3, Exception ex, ref ProgramCommonFn.getNewLinegetDefaultGrantSet getNewLinegetDefaultGrantSet, ref NirvanaDbContext nirvanaDbContext, ref object obj, ref Series series, ref Series series2, ref Series series3, ref Series series4, ref DateTime dateTime, ref System.Linq.Expressions.ParameterExpression parameterExpression, ref System.Linq.Expressions.ParameterExpression parameterExpression2, ref IQueryable<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> queryable, ref List<ProductiveNeutral> list, ref TimeSpan timeSpan, ref Func<int, DateTime> func, ref IEnumerator<DateTime> enumerator, ref DateTime dateTime2, ref ProductiveNeutral productiveNeutral, ref string[] array, ref List<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> list2, ref List<ProductiveNeutral>.Enumerator enumerator2, ref ProgramCommonFn.WindowgetIsCOMObject windowgetIsCOMObject, ref List<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> list3, ref string[] array2, ref int num4, ref ProgramCommonFn.PushigetIsAttached pushigetIsAttached, ref string text, ref ProductiveNeutral productiveNeutral2, ref double num5, ref IEnumerator<Series> enumerator3, ref IEnumerator<DataPoint> enumerator4, ref DataPoint dataPoint, ref double num6, DateTime startDate, DateTime endDate, ref Chart dailyOscillationChart)
    {
        num = 88;
    }

    /// <summary>
    /// Weekday test: the result goes into num, and the return value is always 0.
    /// </summary>
    private static int INVOCATIONFLAGSRISKYMETHODsetCalendarWeekRule(ref int num, ref int num2, ref int num3, ref int num4, ref int num5, ref int num6, ref DateTime dateTime)
    {
        // Friday gives 1 + 160 = 161; any other day gives 160.
        int result = ((dateTime.DayOfWeek == DayOfWeek.Friday) ? 1 : 0) * 1 + 160;
        num = result;
        return 0;
    }

    /// <summary>
    /// Weekday test shaped like the Friday one. Its return value is also always 0, and the step is
    /// written into num.
    /// </summary>
    private static int MetadataSectionUsagePatternsBlt(ref int num, ref int num2, ref int num3, ref int num4, ref int num5, ref int num6, ref DateTime dateTime)
    {
        // Thursday gives 2 + 159 = 161, which is the same step the Friday test picks; any other
        // day gives 159.
        int result = ((dateTime.DayOfWeek == DayOfWeek.Thursday) ? 1 : 0) * 2 + 159;
        num = result;
        return 0;
    }

    /// <summary>
    /// The threshold test inverts the flag before it is scaled, so the larger step goes with the
    /// smaller value.
    /// </summary>
    private static int EventManifestOptionsCLRSurrogateRuntimeVersion(ref int num, ref int num2, ref int num3, ref int num4, ref int num5, ref int num6, ref DateTime dateTime)
    {
        // When num6 > 52 the flag is 1, so (1 - 1) * -1 = 0 and the step is 172. When num6 <= 52,
        // (0 - 1) * -1 = 1 and the step is 173. The value 52 itself takes 173.
        int result = (((num6 > 52) ? 1 : 0) - 1) * (-1) * 1 + 172;
        num = result;
        return 0;
    }

    /// <summary>
    /// Branches on whether the date enumerator exists.
    /// </summary>
    private static void syskindInvalidComObjectException(ref int num, ref int num2, ref int num3, Exception ex, ref ProgramCommonFn.getNewLinegetDefaultGrantSet getNewLinegetDefaultGrantSet, ref NirvanaDbContext nirvanaDbContext, ref object obj, ref Series series, ref Series series2, ref Series series3, ref Series series4, ref DateTime dateTime, ref System.Linq.Expressions.ParameterExpression parameterExpression, ref System.Linq.Expressions.ParameterExpression parameterExpression2, ref IQueryable<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> queryable, ref List<ProductiveNeutral> list, ref TimeSpan timeSpan, ref Func<int, DateTime> func, ref IEnumerator<DateTime> enumerator, ref DateTime dateTime2, ref ProductiveNeutral productiveNeutral, ref string[] array, ref List<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> list2, ref List<ProductiveNeutral>.Enumerator enumerator2, ref ProgramCommonFn.WindowgetIsCOMObject windowgetIsCOMObject, ref List<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> list3, ref string[] array2, ref int num4, ref ProgramCommonFn.PushigetIsAttached pushigetIsAttached, ref string text, ref ProductiveNeutral productiveNeutral2, ref double num5, ref IEnumerator<Series> enumerator3, ref IEnumerator<DataPoint> enumerator4, ref DataPoint dataPoint, ref double num6, DateTime startDate, DateTime endDate, ref Chart dailyOscillationChart)
    {
        // Non-null gives 52; null gives 53.
        num = ((enumerator != null) ? 0 : 1) * 1 + 52;
    }

    /// <summary>
    /// Only num2 is set; num and num3 are left as they were.
    /// </summary>
    private static void SolarCalendarRectangular(ref int num, ref int num2, ref int num3, Exception ex, ref ProgramCommonFn.GetChannelSinkPropertiesDynamicBase getChannelSinkPropertiesDynamicBase, ref NirvanaDbContext nirvanaDbContext, ref object obj, ref Series series, ref Series series2, ref DateTime dateTime, ref System.Linq.Expressions.ParameterExpression parameterExpression, ref System.Linq.Expressions.ParameterExpression parameterExpression2, ref List<GraphRelatedFn.DayTabCount<DateTime, double?>> list, ref List<DateTime> list2, ref TimeSpan timeSpan, ref Func<int, DateTime> func, ref IEnumerator<DateTime> enumerator, ref DateTime dateTime2, ref List<DateTime>.Enumerator enumerator2, ref ProgramCommonFn.ArrayTypeInfoOidKeyType arrayTypeInfoOidKeyType, ref List<GraphRelatedFn.DayTabCount<DateTime, double?>> list3, ref ProgramCommonFn.getLargeObjectHeapCompactionModeTimeSpanStandardStyles getLargeObjectHeapCompactionModeTimeSpanStandardStyles, ref double num4, ref IEnumerator<Series> enumerator3, ref IEnumerator<DataPoint> enumerator4, ref DataPoint dataPoint, ref double num5, DateTime startDate, DateTime endDate, ref Chart dailyOscillationChart)
    {
        num2 = 49;
    }
}
