using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms.DataVisualization.Charting;
using ObreLia.EF;

namespace ObreLia.Utility;

public partial class ProgramCommonFn
{
    private static void StlocDoubleArrayTypeInfo(ref int a1, ref int a2, ref int a3, Exception a4, ref CurrentEnableEditAndContinue a5, ref NirvanaDbContext a6, ref object a7, ref DateTime a8, ref ParameterExpression a9, ref List<string> a10, ref List<Series> a11, ref List<string>.Enumerator a12, ref Series a13, ref List<DateTime> a14, ref TimeSpan a15, ref Func<int, DateTime> a16, ref IEnumerator<DateTime> a17, ref DateTime a18, ref ParameterExpression a19, ref List<ObreLia.GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> a20, ref List<DateTime>.Enumerator a21, ref AddRangeDefaultEncoder a22, ref ArgumentOutOfRangeSmallCapacityCapiNative a23, ref IEnumerable<ObreLia.GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> a24, ref List<Series>.Enumerator a25, ref Series a26, ref double a27, ref IEnumerator<Series> a28, ref IEnumerator<DataPoint> a29, ref DataPoint a30, ref double a31, DateTime a32, DateTime a33, ref Chart a34)
    {
        a2 = 4;
    }
    private static void IsContextfulSetHeaders(ref int a1, ref int a2, ref int a3, Exception a4, ref GetChannelSinkPropertiesDynamicBase a5, ref NirvanaDbContext a6, ref object a7, ref Series a8, ref Series a9, ref DateTime a10, ref ParameterExpression a11, ref ParameterExpression a12, ref List<ObreLia.GraphRelatedFn.DayTabCount<DateTime, double?>> a13, ref List<DateTime> a14, ref TimeSpan a15, ref Func<int, DateTime> a16, ref IEnumerator<DateTime> a17, ref DateTime a18, ref List<DateTime>.Enumerator a19, ref ArrayTypeInfoOidKeyType a20, ref List<ObreLia.GraphRelatedFn.DayTabCount<DateTime, double?>> a21, ref getLargeObjectHeapCompactionModeTimeSpanStandardStyles a22, ref double a23, ref IEnumerator<Series> a24, ref IEnumerator<DataPoint> a25, ref DataPoint a26, ref double a27, DateTime a28, DateTime a29, ref Chart a30)
    {
        // Each visit folds one data point's first Y value into the running maximum in a23. Because
        // a23 is only raised by Math.Max, its starting value sets the floor. For example, a start
        // of 0 with points 3, 7 and 5 ends at 7.
        var point = a26;
        var yValue = point.YValues[0];
        a27 = yValue;
        a23 = Math.Max(a23, a27);
        // Sets the next state in a1 from whether another data point remains. State 28 handles the
        // next point and state 31 follows once the points run out.
        if (a25.MoveNext())
        {
            a1 = 28;
        }
        else
        {
            a1 = 31;
        }
    }
    private static void AutoResetEventTaskContinuation(ref int a1, ref int a2, ref int a3, Exception a4, ref getNewLinegetDefaultGrantSet a5, ref NirvanaDbContext a6, ref object a7, ref Series a8, ref Series a9, ref Series a10, ref Series a11, ref DateTime a12, ref ParameterExpression a13, ref ParameterExpression a14, ref IQueryable<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> a15, ref List<ProductiveNeutral> a16, ref TimeSpan a17, ref Func<int, DateTime> a18, ref IEnumerator<DateTime> a19, ref DateTime a20, ref ProductiveNeutral a21, ref string[] a22, ref List<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> a23, ref List<ProductiveNeutral>.Enumerator a24, ref WindowgetIsCOMObject a25, ref List<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> a26, ref string[] a27, ref int a28, ref PushigetIsAttached a29, ref string a30, ref ProductiveNeutral a31, ref double a32, ref IEnumerator<Series> a33, ref IEnumerator<DataPoint> a34, ref DataPoint a35, ref double a36, DateTime a37, DateTime a38, ref Chart a39)
    {
        // Builds the object holding the range bounds a37 and a38 and opens a new NirvanaDbContext.
        // It then jumps to state 46, so later states depend on a5 and a6 being set here first.
        a5 = new getNewLinegetDefaultGrantSet() { CharSetNotSpecTraceLoggingDataCollector = a37, SerializedStoreCapsLockOn = a38 }; a6 = new NirvanaDbContext();
        a1 = 46;
    }
    private static void HasNeutralResourcesgetCompareInfo(ref int a1, ref int a2, ref int a3, Exception a4, ref GetChannelSinkPropertiesDynamicBase a5, ref NirvanaDbContext a6, ref object a7, ref Series a8, ref Series a9, ref DateTime a10, ref ParameterExpression a11, ref ParameterExpression a12, ref List<ObreLia.GraphRelatedFn.DayTabCount<DateTime, double?>> a13, ref List<DateTime> a14, ref TimeSpan a15, ref Func<int, DateTime> a16, ref IEnumerator<DateTime> a17, ref DateTime a18, ref List<DateTime>.Enumerator a19, ref ArrayTypeInfoOidKeyType a20, ref List<ObreLia.GraphRelatedFn.DayTabCount<DateTime, double?>> a21, ref getLargeObjectHeapCompactionModeTimeSpanStandardStyles a22, ref double a23, ref IEnumerator<Series> a24, ref IEnumerator<DataPoint> a25, ref DataPoint a26, ref double a27, DateTime a28, DateTime a29, ref Chart a30)
    {
        // This does the same branch as the running-maximum step but reads no value first. It only
        // advances the data-point enumerator a25.
        if (a25.MoveNext())
        {
            a1 = 28;
        }
        else
        {
            a1 = 31;
        }
    }
    private static int AsDateTraceLevel(ref int a1, ref int a2, ref int a3, ref int a4, ref int a5, ref int a6, ref DateTime a7)
    {
        // Clears a2 and returns 53 as the next state. ISoapXsdUnwrap follows the same pattern but
        // returns 1.
        a2 = 0;
        return 53;
    }
    private static void bucketAssemblyReferenceDependentAssemblyGroup(ref int a1, ref int a2, ref int a3, Exception a4, ref GetChannelSinkPropertiesDynamicBase a5, ref NirvanaDbContext a6, ref object a7, ref Series a8, ref Series a9, ref DateTime a10, ref ParameterExpression a11, ref ParameterExpression a12, ref List<ObreLia.GraphRelatedFn.DayTabCount<DateTime, double?>> a13, ref List<DateTime> a14, ref TimeSpan a15, ref Func<int, DateTime> a16, ref IEnumerator<DateTime> a17, ref DateTime a18, ref List<DateTime>.Enumerator a19, ref ArrayTypeInfoOidKeyType a20, ref List<ObreLia.GraphRelatedFn.DayTabCount<DateTime, double?>> a21, ref getLargeObjectHeapCompactionModeTimeSpanStandardStyles a22, ref double a23, ref IEnumerator<Series> a24, ref IEnumerator<DataPoint> a25, ref DataPoint a26, ref double a27, DateTime a28, DateTime a29, ref Chart a30)
    {
        // This writes both a2 and a3, while most other steps in the flow set only a1.
        a2 = 48;
        a3 = 35;
    }
    private static void SpinUntilSymbolMethod(ref int a1, ref int a2, ref int a3, Exception a4, ref CurrentEnableEditAndContinue a5, ref NirvanaDbContext a6, ref object a7, ref DateTime a8, ref ParameterExpression a9, ref List<string> a10, ref List<Series> a11, ref List<string>.Enumerator a12, ref Series a13, ref List<DateTime> a14, ref TimeSpan a15, ref Func<int, DateTime> a16, ref IEnumerator<DateTime> a17, ref DateTime a18, ref ParameterExpression a19, ref List<ObreLia.GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> a20, ref List<DateTime>.Enumerator a21, ref AddRangeDefaultEncoder a22, ref ArgumentOutOfRangeSmallCapacityCapiNative a23, ref IEnumerable<ObreLia.GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> a24, ref List<Series>.Enumerator a25, ref Series a26, ref double a27, ref IEnumerator<Series> a28, ref IEnumerator<DataPoint> a29, ref DataPoint a30, ref double a31, DateTime a32, DateTime a33, ref Chart a34)
    {
        // Disposes the date-list enumerator a21 before moving to state 4. Skipping this step would
        // leave the enumerator undisposed when its loop ends.
        a21.Dispose();
        a2 = 4;
    }
    private static void SaltTYPEFLAGFCONTROL(ref int a1, ref int a2, ref int a3, Exception a4, ref getNewLinegetDefaultGrantSet a5, ref NirvanaDbContext a6, ref object a7, ref Series a8, ref Series a9, ref Series a10, ref Series a11, ref DateTime a12, ref ParameterExpression a13, ref ParameterExpression a14, ref IQueryable<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> a15, ref List<ProductiveNeutral> a16, ref TimeSpan a17, ref Func<int, DateTime> a18, ref IEnumerator<DateTime> a19, ref DateTime a20, ref ProductiveNeutral a21, ref string[] a22, ref List<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> a23, ref List<ProductiveNeutral>.Enumerator a24, ref WindowgetIsCOMObject a25, ref List<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> a26, ref string[] a27, ref int a28, ref PushigetIsAttached a29, ref string a30, ref ProductiveNeutral a31, ref double a32, ref IEnumerator<Series> a33, ref IEnumerator<DataPoint> a34, ref DataPoint a35, ref double a36, DateTime a37, DateTime a38, ref Chart a39)
    {
        // This is the same running-maximum step as the one above, but it works on a36 and a32 of
        // the wider parameter set. Here it moves on to state 81 while points remain and to state
        // 84 once they are used up.
        var point = a35;
        var yValue = point.YValues[0];
        a36 = yValue;
        a32 = Math.Max(a32, a36);
        if (a34.MoveNext())
        {
            a1 = 81;
        }
        else
        {
            a1 = 84;
        }
    }
    private static void ArgumentsIUnionSemanticCodeGroup(ref int a1, ref int a2, ref int a3, Exception a4, ref getNewLinegetDefaultGrantSet a5, ref NirvanaDbContext a6, ref object a7, ref Series a8, ref Series a9, ref Series a10, ref Series a11, ref DateTime a12, ref ParameterExpression a13, ref ParameterExpression a14, ref IQueryable<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> a15, ref List<ProductiveNeutral> a16, ref TimeSpan a17, ref Func<int, DateTime> a18, ref IEnumerator<DateTime> a19, ref DateTime a20, ref ProductiveNeutral a21, ref string[] a22, ref List<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> a23, ref List<ProductiveNeutral>.Enumerator a24, ref WindowgetIsCOMObject a25, ref List<ObreLia.GraphRelatedFn.DayProductivityMinutes<DateTime, string, int>> a26, ref string[] a27, ref int a28, ref PushigetIsAttached a29, ref string a30, ref ProductiveNeutral a31, ref double a32, ref IEnumerator<Series> a33, ref IEnumerator<DataPoint> a34, ref DataPoint a35, ref double a36, DateTime a37, DateTime a38, ref Chart a39)
    {
        // Like the step above, this sets two state slots: a2 becomes 5 and a3 becomes 93.
        a2 = 5;
        a3 = 93;
    }
    private static int ISoapXsdUnwrap(ref int a1, ref int a2, ref int a3, ref int a4, ref int a5, ref int a6, ref DateTime a7)
    {
        a2 = 0;
        return 1;
    }
    private static int ConsoleCancelEventHandlerAsDispatch(ref int a1, ref int a2, ref int a3, ref int a4, ref int a5, ref int a6, ref DateTime a7)
    {
        var result = 0;
        a6 = a6 + 1;
        // Increments the counter in a6 and then picks the next state from the sign of a4: a
        // positive a4 goes to 171, and zero or negative goes to 165.
        a1 = (a4 > 0 ? 171 : 165);
        return result;
    }
    private static int MoveDirectoryDisableComObjectEagerCleanup(ref int a1, ref int a2, ref int a3, ref int a4, ref int a5, ref int a6, ref DateTime a7)
    {
        var result = 0;
        // The counter in a6 is compared against 52. A value above 52 goes to state 167, and
        // anything up to and including 52 goes to state 166.
        a1 = (a6 > 52 ? 167 : 
            166);
        return result;
    }
    private static void ObjectAceFlagstdescAlias(ref int a1, ref int a2, ref int a3, Exception a4, ref CurrentEnableEditAndContinue a5, ref NirvanaDbContext a6, ref object a7, ref DateTime a8, ref ParameterExpression a9, ref List<string> a10, ref List<Series> a11, ref List<string>.Enumerator a12, ref Series a13, ref List<DateTime> a14, ref TimeSpan a15, ref Func<int, DateTime> a16, ref IEnumerator<DateTime> a17, ref DateTime a18, ref ParameterExpression a19, ref List<ObreLia.GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> a20, ref List<DateTime>.Enumerator a21, ref AddRangeDefaultEncoder a22, ref ArgumentOutOfRangeSmallCapacityCapiNative a23, ref IEnumerable<ObreLia.GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> a24, ref List<Series>.Enumerator a25, ref Series a26, ref double a27, ref IEnumerator<Series> a28, ref IEnumerator<DataPoint> a29, ref DataPoint a30, ref double a31, DateTime a32, DateTime a33, ref Chart a34)
    {
        // Adds one point to the first series in a11 that matches the a23 filter. X is the date
        // part of a value reached through a23, and Y is the sum over a24. FirstOrDefault returns
        // null when no series matches, so Points would then throw a NullReferenceException.
        a11.Where(a23.RevokeObjectParamAccessToken).FirstOrDefault().Points.AddXY(a23.GetFileVTVOID.ProcessorValidRelatedActivityId.Date, a24.Sum(CharCapacitySymDocumentType.FullTrustAssembliessetNumberDecimalDigits.getCancellationPendingFieldHandle));
        a1 = 120;
    }
    private static void NullStreamBinaryReader(ref int a1, ref int a2, ref int a3, Exception a4, ref CurrentEnableEditAndContinue a5, ref NirvanaDbContext a6, ref object a7, ref DateTime a8, ref ParameterExpression a9, ref List<string> a10, ref List<Series> a11, ref List<string>.Enumerator a12, ref Series a13, ref List<DateTime> a14, ref TimeSpan a15, ref Func<int, DateTime> a16, ref IEnumerator<DateTime> a17, ref DateTime a18, ref ParameterExpression a19, ref List<ObreLia.GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> a20, ref List<DateTime>.Enumerator a21, ref AddRangeDefaultEncoder a22, ref ArgumentOutOfRangeSmallCapacityCapiNative a23, ref IEnumerable<ObreLia.GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> a24, ref List<Series>.Enumerator a25, ref Series a26, ref double a27, ref IEnumerator<Series> a28, ref IEnumerator<DataPoint> a29, ref DataPoint a30, ref double a31, DateTime a32, DateTime a33, ref Chart a34)
    {
        a1 = 108;
    }
    private static void getInheritedgetModuleHandle(ref int a1, ref int a2, ref int a3, Exception a4, ref GetChannelSinkPropertiesDynamicBase a5, ref NirvanaDbContext a6, ref object a7, ref Series a8, ref Series a9, ref DateTime a10, ref ParameterExpression a11, ref ParameterExpression a12, ref List<ObreLia.GraphRelatedFn.DayTabCount<DateTime, double?>> a13, ref List<DateTime> a14, ref TimeSpan a15, ref Func<int, DateTime> a16, ref IEnumerator<DateTime> a17, ref DateTime a18, ref List<DateTime>.Enumerator a19, ref ArrayTypeInfoOidKeyType a20, ref List<ObreLia.GraphRelatedFn.DayTabCount<DateTime, double?>> a21, ref getLargeObjectHeapCompactionModeTimeSpanStandardStyles a22, ref double a23, ref IEnumerator<Series> a24, ref IEnumerator<DataPoint> a25, ref DataPoint a26, ref double a27, DateTime a28, DateTime a29, ref Chart a30)
    {
        // Holds the current date from a19 so that the a21 filter can compare entries against it.
        // Current is only meaningful after a successful MoveNext on a19.
        a22 = new getLargeObjectHeapCompactionModeTimeSpanStandardStyles() { SerializableAttributeAuthenticationType = a19.Current };
        // Moves to state 20 when at least one entry in a21 passes the filter for the current date,
        // and to state 21 when none do. Count() walks the whole list even though only a non-zero
        // result is needed.
        a1 = a21.Where(a22.DescriptionMetadataSuiteNameMarshalType).Count() != 0 ? 20 : 21;
    }
    private static void ResourceTypeIdStringgetApplicationEvidence(ref int a1, ref int a2, ref int a3, Exception a4, ref CurrentEnableEditAndContinue a5, ref NirvanaDbContext a6, ref object a7, ref DateTime a8, ref ParameterExpression a9, ref List<string> a10, ref List<Series> a11, ref List<string>.Enumerator a12, ref Series a13, ref List<DateTime> a14, ref TimeSpan a15, ref Func<int, DateTime> a16, ref IEnumerator<DateTime> a17, ref DateTime a18, ref ParameterExpression a19, ref List<ObreLia.GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> a20, ref List<DateTime>.Enumerator a21, ref AddRangeDefaultEncoder a22, ref ArgumentOutOfRangeSmallCapacityCapiNative a23, ref IEnumerable<ObreLia.GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> a24, ref List<Series>.Enumerator a25, ref Series a26, ref double a27, ref IEnumerator<Series> a28, ref IEnumerator<DataPoint> a29, ref DataPoint a30, ref double a31, DateTime a32, DateTime a33, ref Chart a34)
    {
        // Disposes the series-list enumerator a25 once its loop is over, then moves to state 4.
        a25.Dispose();
        a2 = 4;
    }
    private static int setInheritedTypeLibExporterFlags(ref int a1, ref int a2, ref int a3, ref int a4, ref int a5, ref int a6, ref DateTime a7)
    {
        // Branches on the weekday of a7, with Saturday taking state 161 and every other day taking
        // state 162.
        a1 = (a7.DayOfWeek == DayOfWeek.Saturday ? 161 : 
            162);
        return 0;
    }
    private static void setTypeFormatSetData(ref int a1, ref int a2, ref int a3, Exception a4, ref GetChannelSinkPropertiesDynamicBase a5, ref NirvanaDbContext a6, ref object a7, ref Series a8, ref Series a9, ref DateTime a10, ref ParameterExpression a11, ref ParameterExpression a12, ref List<ObreLia.GraphRelatedFn.DayTabCount<DateTime, double?>> a13, ref List<DateTime> a14, ref TimeSpan a15, ref Func<int, DateTime> a16, ref IEnumerator<DateTime> a17, ref DateTime a18, ref List<DateTime>.Enumerator a19, ref ArrayTypeInfoOidKeyType a20, ref List<ObreLia.GraphRelatedFn.DayTabCount<DateTime, double?>> a21, ref getLargeObjectHeapCompactionModeTimeSpanStandardStyles a22, ref double a23, ref IEnumerator<Series> a24, ref IEnumerator<DataPoint> a25, ref DataPoint a26, ref double a27, DateTime a28, DateTime a29, ref Chart a30)
    {
        // Disposes the date enumerator a17 and then moves to state 49 through a2.
        a17.Dispose();
        a2 = 49;
    }
}
