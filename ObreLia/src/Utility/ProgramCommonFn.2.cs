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
        private static void getMaxCapacityFailFast(ref int _JIT_switch, ref int _JIT_temp1, ref int _JIT_temp2, Exception exception, ref ProgramCommonFn.CurrentEnableEditAndContinue scope, ref NirvanaDbContext NirvanaDbContext5, ref object obj5, ref System.DateTime dt5, ref ParameterExpression parameter18, ref System.Collections.Generic.List<string> Filename18, ref System.Collections.Generic.List<Series> listSeries6, ref System.Collections.Generic.List<string>.Enumerator fileNameEnum4, ref Series series44, ref System.Collections.Generic.List<DateTime> Times8, ref TimeSpan timeSpan8, ref System.Func<int, DateTime> AddDays8, ref System.Collections.Generic.IEnumerator<System.DateTime> @enum8, ref DateTime dt8, ref ParameterExpression parameter28, ref System.Collections.Generic.List<ObreLia.GraphRelatedFn.DayCategoryMinutes<System.DateTime, string, int>> points24, ref System.Collections.Generic.List<System.DateTime>.Enumerator timeEnum15, ref ProgramCommonFn.AddRangeDefaultEncoder rangeScope15, ref ProgramCommonFn.ArgumentOutOfRangeSmallCapacityCapiNative pointScope15, ref IEnumerable<ObreLia.GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> pointQuery15, ref System.Collections.Generic.List<Series>.Enumerator seriesEnum25, ref Series series55, ref double value15, ref System.Collections.Generic.IEnumerator<System.Windows.Forms.DataVisualization.Charting.Series> enum15, ref System.Collections.Generic.IEnumerator<System.Windows.Forms.DataVisualization.Charting.DataPoint> enum25, ref System.Windows.Forms.DataVisualization.Charting.DataPoint item15, ref double value25, System.DateTime dt131, System.DateTime dt2, ref Chart chart34)
        {
            // This reads the current point of enum25, so enum25 must already have been advanced by
            // a successful MoveNext. Reading Current before that is not defined for the
            // enumerator.
            DataPoint item = enum25.Current;
            item15 = item;
            int flag;
            // A point whose YValues array has length zero counts as empty. Only the array length
            // is tested, so a point holding a zero value still counts as non-empty.
            if (item15.YValues.Length != 0)
                flag = 0;
            else
            {
                flag = 1;
            }
            // The next step is chosen by whether the point has Y values: a point with values leads
            // to step 137, and an empty point leads to step 138. The order of the two outcomes
            // must match the steps the caller numbers.
            _JIT_switch = flag * 1 + 183 - 46;
        }

        private static void SyncTextReaderDM(ref int _JIT_switch, ref int _JIT_temp1, ref int _JIT_temp2, Exception exception, ref ProgramCommonFn.GetChannelSinkPropertiesDynamicBase scope, ref NirvanaDbContext NirvanaDbContext5, ref object obj5, ref Series series44, ref Series series55, ref System.DateTime dt1, ref ParameterExpression parameter19, ref ParameterExpression parameter18, ref System.Collections.Generic.List<ObreLia.GraphRelatedFn.DayTabCount<DateTime, System.Nullable<double>>> values5, ref System.Collections.Generic.List<System.DateTime> Times8, ref TimeSpan timeSpan8, ref System.Func<int, DateTime> AddDays8, ref System.Collections.Generic.IEnumerator<System.DateTime> @enum8, ref DateTime dt8, ref System.Collections.Generic.List<System.DateTime>.Enumerator Enum18, ref ProgramCommonFn.ArrayTypeInfoOidKeyType dateScope8, ref System.Collections.Generic.List<ObreLia.GraphRelatedFn.DayTabCount<DateTime, System.Nullable<double>>> values4, ref ProgramCommonFn.getLargeObjectHeapCompactionModeTimeSpanStandardStyles valueScope8, ref double value15, ref System.Collections.Generic.IEnumerator<System.Windows.Forms.DataVisualization.Charting.Series> enum15, ref System.Collections.Generic.IEnumerator<System.Windows.Forms.DataVisualization.Charting.DataPoint> enum25, ref System.Windows.Forms.DataVisualization.Charting.DataPoint item15, ref double value25, System.DateTime dt131, System.DateTime dt2, ref Chart chart34)
        {
            _JIT_temp1 = 45;
        }

        private static void BuiltinPerformanceMonitoringUsersSidSEPDaySuff(ref int _JIT_switch, ref int _JIT_temp1, ref int _JIT_temp2, Exception exception, ref ProgramCommonFn.CurrentEnableEditAndContinue scope, ref NirvanaDbContext NirvanaDbContext5, ref object obj5, ref System.DateTime dt5, ref ParameterExpression parameter18, ref System.Collections.Generic.List<string> Filename18, ref System.Collections.Generic.List<Series> listSeries6, ref System.Collections.Generic.List<string>.Enumerator fileNameEnum4, ref Series series44, ref System.Collections.Generic.List<DateTime> Times8, ref TimeSpan timeSpan8, ref System.Func<int, DateTime> AddDays8, ref System.Collections.Generic.IEnumerator<System.DateTime> @enum8, ref DateTime dt8, ref ParameterExpression parameter28, ref System.Collections.Generic.List<ObreLia.GraphRelatedFn.DayCategoryMinutes<System.DateTime, string, int>> points24, ref System.Collections.Generic.List<System.DateTime>.Enumerator timeEnum15, ref ProgramCommonFn.AddRangeDefaultEncoder rangeScope15, ref ProgramCommonFn.ArgumentOutOfRangeSmallCapacityCapiNative pointScope15, ref IEnumerable<ObreLia.GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> pointQuery15, ref System.Collections.Generic.List<Series>.Enumerator seriesEnum25, ref Series series55, ref double value15, ref System.Collections.Generic.IEnumerator<System.Windows.Forms.DataVisualization.Charting.Series> enum15, ref System.Collections.Generic.IEnumerator<System.Windows.Forms.DataVisualization.Charting.DataPoint> enum25, ref System.Windows.Forms.DataVisualization.Charting.DataPoint item15, ref double value25, System.DateTime dt131, System.DateTime dt2, ref Chart chart34)
        {
            // This reads @enum8.Current before advancing, so the caller must already have advanced
            // @enum8 once with MoveNext returning true.
            DateTime item = @enum8.Current;
            dt8 = item;
            // Only the date part is kept. Two times on the same day, such as 09:00 and 17:30, both
            // add the same midnight value, so Times8 can hold duplicates if @enum8 yields more
            // than one time per day.
            Times8.Add(dt8.Date);
            int moved;
            if (@enum8.MoveNext())
                moved = 1;
            else
            {
                moved = 0;
            }
            // The step after the date is stored depends on the enumerator: when another date
            // exists the next step is 107 (1 * -2 + 109), and once the range is exhausted it is
            // 109. The current date is added before MoveNext, so the last date is never lost.
            _JIT_switch = moved * -2 + 109;
        }

        private static void FromCurrentSynchronizationContextJulianCenturies(ref int _JIT_switch, ref int _JIT_temp1, ref int _JIT_temp2, Exception exception, ref ProgramCommonFn.CurrentEnableEditAndContinue scope, ref NirvanaDbContext NirvanaDbContext5, ref object obj5, ref System.DateTime dt5, ref ParameterExpression parameter18, ref System.Collections.Generic.List<string> Filename18, ref System.Collections.Generic.List<Series> listSeries6, ref System.Collections.Generic.List<string>.Enumerator fileNameEnum4, ref Series series44, ref System.Collections.Generic.List<DateTime> Times8, ref TimeSpan timeSpan8, ref System.Func<int, DateTime> AddDays8, ref System.Collections.Generic.IEnumerator<System.DateTime> @enum8, ref DateTime dt8, ref ParameterExpression parameter28, ref System.Collections.Generic.List<ObreLia.GraphRelatedFn.DayCategoryMinutes<System.DateTime, string, int>> points24, ref System.Collections.Generic.List<System.DateTime>.Enumerator timeEnum15, ref ProgramCommonFn.AddRangeDefaultEncoder rangeScope15, ref ProgramCommonFn.ArgumentOutOfRangeSmallCapacityCapiNative pointScope15, ref IEnumerable<ObreLia.GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> pointQuery15, ref System.Collections.Generic.List<Series>.Enumerator seriesEnum25, ref Series series55, ref double value15, ref System.Collections.Generic.IEnumerator<System.Windows.Forms.DataVisualization.Charting.Series> enum15, ref System.Collections.Generic.IEnumerator<System.Windows.Forms.DataVisualization.Charting.DataPoint> enum25, ref System.Windows.Forms.DataVisualization.Charting.DataPoint item15, ref double value25, System.DateTime dt131, System.DateTime dt2, ref Chart chart34)
        {
            _JIT_temp1 = 4;
        }

        private static void IsNestedPrivategetFlags(ref int _JIT_switch, ref int _JIT_temp1, ref int _JIT_temp2, Exception exception, ref ProgramCommonFn.getNewLinegetDefaultGrantSet scope, ref NirvanaDbContext NirvanaDbContext5, ref object obj5, ref Series series44, ref Series series55, ref Series series66, ref Series series77, ref System.DateTime dt5, ref ParameterExpression parameter18, ref ParameterExpression parameter28, ref System.Linq.IQueryable<ObreLia.GraphRelatedFn.DayProductivityMinutes<System.DateTime, string, int>> queryable18, ref System.Collections.Generic.List<ProductiveNeutral> listProductiveNeutral8, ref TimeSpan timeSpan8, ref System.Func<int, DateTime> AddDays8, ref System.Collections.Generic.IEnumerator<System.DateTime> @enum8, ref DateTime dt8, ref ProductiveNeutral productive8, ref string[] logs8, ref System.Collections.Generic.List<ObreLia.GraphRelatedFn.DayProductivityMinutes<System.DateTime, string, int>> listCustom8, ref System.Collections.Generic.List<ProductiveNeutral>.Enumerator enumerator85, ref ProgramCommonFn.WindowgetIsCOMObject windowScope18, ref System.Collections.Generic.List<ObreLia.GraphRelatedFn.DayProductivityMinutes<System.DateTime, string, int>> listCustom18, ref string[] logs18, ref int _JIT_temp215, ref ProgramCommonFn.PushigetIsAttached filterScope15, ref string text15, ref ProductiveNeutral productive15, ref double value15, ref System.Collections.Generic.IEnumerator<System.Windows.Forms.DataVisualization.Charting.Series> enum15, ref System.Collections.Generic.IEnumerator<System.Windows.Forms.DataVisualization.Charting.DataPoint> enum25, ref System.Windows.Forms.DataVisualization.Charting.DataPoint item15, ref double value25, System.DateTime dt131, System.DateTime dt2, ref Chart chart34)
        {
            // This has the same rule as the other point check: it reads the current point of
            // enum25, which must have been advanced first.
            DataPoint item = enum25.Current;
            item15 = item;
            int flag;
            if (item15.YValues.Length != 0)
                flag = 0;
            else
            {
                flag = 1;
            }
            // A point with values leads to step 82 and an empty point to step 83. This differs
            // from the other point check only in the step numbers it targets.
            _JIT_switch = flag * 1 + 82;
        }

        private static void LargestWindowWidthIsFlowSuppressed(ref int _JIT_switch, ref int _JIT_temp1, ref int _JIT_temp2, Exception exception, ref ProgramCommonFn.getNewLinegetDefaultGrantSet scope, ref NirvanaDbContext NirvanaDbContext5, ref object obj5, ref Series series44, ref Series series55, ref Series series66, ref Series series77, ref System.DateTime dt5, ref ParameterExpression parameter18, ref ParameterExpression parameter28, ref System.Linq.IQueryable<ObreLia.GraphRelatedFn.DayProductivityMinutes<System.DateTime, string, int>> queryable18, ref System.Collections.Generic.List<ProductiveNeutral> listProductiveNeutral8, ref TimeSpan timeSpan8, ref System.Func<int, DateTime> AddDays8, ref System.Collections.Generic.IEnumerator<System.DateTime> @enum8, ref DateTime dt8, ref ProductiveNeutral productive8, ref string[] logs8, ref System.Collections.Generic.List<ObreLia.GraphRelatedFn.DayProductivityMinutes<System.DateTime, string, int>> listCustom8, ref System.Collections.Generic.List<ProductiveNeutral>.Enumerator enumerator85, ref ProgramCommonFn.WindowgetIsCOMObject windowScope18, ref System.Collections.Generic.List<ObreLia.GraphRelatedFn.DayProductivityMinutes<System.DateTime, string, int>> listCustom18, ref string[] logs18, ref int _JIT_temp215, ref ProgramCommonFn.PushigetIsAttached filterScope15, ref string text15, ref ProductiveNeutral productive15, ref double value15, ref System.Collections.Generic.IEnumerator<System.Windows.Forms.DataVisualization.Charting.Series> enum15, ref System.Collections.Generic.IEnumerator<System.Windows.Forms.DataVisualization.Charting.DataPoint> enum25, ref System.Windows.Forms.DataVisualization.Charting.DataPoint item15, ref double value25, System.DateTime dt131, System.DateTime dt2, ref Chart chart34)
        {
            // NeutralMins is set to the sum over only those entries of listCustom18 that pass the
            // filter held by filterScope15. If no entry matches, Sum returns zero rather than
            // throwing. The selector delegate is built once and cached in the static field, so
            // later calls reuse it.
            windowScope18.AsyncWaitHandleIsSurrogate.NeutralMins = listCustom18.Where(filterScope15.AsyncTaskMethodBuildersetLargeObjectHeapCompactionMode).Sum(ProgramCommonFn.CharCapacitySymDocumentType.ClientReceiveResponseXmlNamespace ?? (ProgramCommonFn.CharCapacitySymDocumentType.ClientReceiveResponseXmlNamespace = ProgramCommonFn.CharCapacitySymDocumentType.FullTrustAssembliessetNumberDecimalDigits.CreateNewGetUrlsForObject));
            // The total is written before moving on, so the step that follows can rely on
            // NeutralMins holding this day's value.
            _JIT_switch = 66;
        }

        private static void CrossAppDomainStringMarshalAsAttribute(ref int _JIT_switch, ref int _JIT_temp1, ref int _JIT_temp2, Exception exception, ref ProgramCommonFn.GetChannelSinkPropertiesDynamicBase scope, ref NirvanaDbContext NirvanaDbContext5, ref object obj5, ref Series series44, ref Series series55, ref System.DateTime dt1, ref ParameterExpression parameter19, ref ParameterExpression parameter18, ref System.Collections.Generic.List<ObreLia.GraphRelatedFn.DayTabCount<DateTime, System.Nullable<double>>> values5, ref System.Collections.Generic.List<System.DateTime> Times8, ref TimeSpan timeSpan8, ref System.Func<int, DateTime> AddDays8, ref System.Collections.Generic.IEnumerator<System.DateTime> @enum8, ref DateTime dt8, ref System.Collections.Generic.List<System.DateTime>.Enumerator Enum18, ref ProgramCommonFn.ArrayTypeInfoOidKeyType dateScope8, ref System.Collections.Generic.List<ObreLia.GraphRelatedFn.DayTabCount<DateTime, System.Nullable<double>>> values4, ref ProgramCommonFn.getLargeObjectHeapCompactionModeTimeSpanStandardStyles valueScope8, ref double value15, ref System.Collections.Generic.IEnumerator<System.Windows.Forms.DataVisualization.Charting.Series> enum15, ref System.Collections.Generic.IEnumerator<System.Windows.Forms.DataVisualization.Charting.DataPoint> enum25, ref System.Windows.Forms.DataVisualization.Charting.DataPoint item15, ref double value25, System.DateTime dt131, System.DateTime dt2, ref Chart chart34)
        {
            // This starts a fresh walk over the points of the current series. It needs enum15 to
            // be positioned on a series, and it replaces any earlier enum25, so a walk that was in
            // progress over a previous series is dropped.
            System.Collections.Generic.IEnumerator<DataPoint> enumerator = ((System.Collections.ObjectModel.Collection<System.Windows.Forms.DataVisualization.Charting.DataPoint>)enum15.Current.Points).GetEnumerator();
            enum25 = enumerator;
            // The next step goes straight to the point check, which reads enum25.Current. The step
            // reached first must call MoveNext on enum25 before that read.
            _JIT_switch = 27;
        }

        private static void VARFLAGFNONBROWSABLEDefineGenericParameters(ref int _JIT_switch, ref int _JIT_temp1, ref int _JIT_temp2, Exception exception, ref ProgramCommonFn.GetChannelSinkPropertiesDynamicBase scope, ref NirvanaDbContext NirvanaDbContext5, ref object obj5, ref Series series44, ref Series series55, ref System.DateTime dt1, ref ParameterExpression parameter19, ref ParameterExpression parameter18, ref System.Collections.Generic.List<ObreLia.GraphRelatedFn.DayTabCount<DateTime, System.Nullable<double>>> values5, ref System.Collections.Generic.List<System.DateTime> Times8, ref TimeSpan timeSpan8, ref System.Func<int, DateTime> AddDays8, ref System.Collections.Generic.IEnumerator<System.DateTime> @enum8, ref DateTime dt8, ref System.Collections.Generic.List<System.DateTime>.Enumerator Enum18, ref ProgramCommonFn.ArrayTypeInfoOidKeyType dateScope8, ref System.Collections.Generic.List<ObreLia.GraphRelatedFn.DayTabCount<DateTime, System.Nullable<double>>> values4, ref ProgramCommonFn.getLargeObjectHeapCompactionModeTimeSpanStandardStyles valueScope8, ref double value15, ref System.Collections.Generic.IEnumerator<System.Windows.Forms.DataVisualization.Charting.Series> enum15, ref System.Collections.Generic.IEnumerator<System.Windows.Forms.DataVisualization.Charting.DataPoint> enum25, ref System.Windows.Forms.DataVisualization.Charting.DataPoint item15, ref double value25, System.DateTime dt131, System.DateTime dt2, ref Chart chart34)
        {
            _JIT_temp1 = 48;
            _JIT_temp2 = 17;
        }

        private static void GetAddMethodAsyncProcessMessage(ref int _JIT_switch, ref int _JIT_temp1, ref int _JIT_temp2, Exception exception, ref ProgramCommonFn.GetChannelSinkPropertiesDynamicBase scope, ref NirvanaDbContext NirvanaDbContext5, ref object obj5, ref Series series44, ref Series series55, ref System.DateTime dt1, ref ParameterExpression parameter19, ref ParameterExpression parameter18, ref System.Collections.Generic.List<ObreLia.GraphRelatedFn.DayTabCount<DateTime, System.Nullable<double>>> values5, ref System.Collections.Generic.List<System.DateTime> Times8, ref TimeSpan timeSpan8, ref System.Func<int, DateTime> AddDays8, ref System.Collections.Generic.IEnumerator<System.DateTime> @enum8, ref DateTime dt8, ref System.Collections.Generic.List<System.DateTime>.Enumerator Enum18, ref ProgramCommonFn.ArrayTypeInfoOidKeyType dateScope8, ref System.Collections.Generic.List<ObreLia.GraphRelatedFn.DayTabCount<DateTime, System.Nullable<double>>> values4, ref ProgramCommonFn.getLargeObjectHeapCompactionModeTimeSpanStandardStyles valueScope8, ref double value15, ref System.Collections.Generic.IEnumerator<System.Windows.Forms.DataVisualization.Charting.Series> enum15, ref System.Collections.Generic.IEnumerator<System.Windows.Forms.DataVisualization.Charting.DataPoint> enum25, ref System.Windows.Forms.DataVisualization.Charting.DataPoint item15, ref double value25, System.DateTime dt131, System.DateTime dt2, ref Chart chart34)
        {
            int flag;
            // enum15 is null when no series enumerator was ever created. In that case the walk
            // over series is skipped rather than failing on a null enumerator.
            if (enum15 != null)
                flag = 0;
            else
            {
                flag = 1;
            }
            // A live enumerator leads to step 38 and a null one to step 39.
            _JIT_switch = 1 * flag + 38;
        }

        private static void getValuegetActivationArguments(ref int _JIT_switch, ref int _JIT_temp1, ref int _JIT_temp2, Exception exception, ref ProgramCommonFn.GetChannelSinkPropertiesDynamicBase scope, ref NirvanaDbContext NirvanaDbContext5, ref object obj5, ref Series series44, ref Series series55, ref System.DateTime dt1, ref ParameterExpression parameter19, ref ParameterExpression parameter18, ref System.Collections.Generic.List<ObreLia.GraphRelatedFn.DayTabCount<DateTime, System.Nullable<double>>> values5, ref System.Collections.Generic.List<System.DateTime> Times8, ref TimeSpan timeSpan8, ref System.Func<int, DateTime> AddDays8, ref System.Collections.Generic.IEnumerator<System.DateTime> @enum8, ref DateTime dt8, ref System.Collections.Generic.List<System.DateTime>.Enumerator Enum18, ref ProgramCommonFn.ArrayTypeInfoOidKeyType dateScope8, ref System.Collections.Generic.List<ObreLia.GraphRelatedFn.DayTabCount<DateTime, System.Nullable<double>>> values4, ref ProgramCommonFn.getLargeObjectHeapCompactionModeTimeSpanStandardStyles valueScope8, ref double value15, ref System.Collections.Generic.IEnumerator<System.Windows.Forms.DataVisualization.Charting.Series> enum15, ref System.Collections.Generic.IEnumerator<System.Windows.Forms.DataVisualization.Charting.DataPoint> enum25, ref System.Windows.Forms.DataVisualization.Charting.DataPoint item15, ref double value25, System.DateTime dt131, System.DateTime dt2, ref Chart chart34)
        {
            // This step is the same as the other date-collecting step except for the step it goes
            // to next. It reads @enum8.Current before advancing, so @enum8 must already sit on a
            // valid date.
            DateTime item = @enum8.Current;
            dt8 = item;
            // Only the date part is added, so every time on one calendar day gives the same entry.
            Times8.Add(dt8.Date);
            int moved;
            if (@enum8.MoveNext())
                moved = 1;
            else
            {
                moved = 0;
            }
            // While dates remain the next step is 3 (1 * -2 + 5), and once the range is used up it
            // is 5.
            _JIT_switch = moved * -2 + 5;
        }

        private static void SystemDefinedImplParamsArray(ref int _JIT_switch, ref int _JIT_temp1, ref int _JIT_temp2, Exception exception, ref ProgramCommonFn.GetChannelSinkPropertiesDynamicBase scope, ref NirvanaDbContext NirvanaDbContext5, ref object obj5, ref Series series44, ref Series series55, ref System.DateTime dt1, ref ParameterExpression parameter19, ref ParameterExpression parameter18, ref System.Collections.Generic.List<ObreLia.GraphRelatedFn.DayTabCount<DateTime, System.Nullable<double>>> values5, ref System.Collections.Generic.List<System.DateTime> Times8, ref TimeSpan timeSpan8, ref System.Func<int, DateTime> AddDays8, ref System.Collections.Generic.IEnumerator<System.DateTime> @enum8, ref DateTime dt8, ref System.Collections.Generic.List<System.DateTime>.Enumerator Enum18, ref ProgramCommonFn.ArrayTypeInfoOidKeyType dateScope8, ref System.Collections.Generic.List<ObreLia.GraphRelatedFn.DayTabCount<DateTime, System.Nullable<double>>> values4, ref ProgramCommonFn.getLargeObjectHeapCompactionModeTimeSpanStandardStyles valueScope8, ref double value15, ref System.Collections.Generic.IEnumerator<System.Windows.Forms.DataVisualization.Charting.Series> enum15, ref System.Collections.Generic.IEnumerator<System.Windows.Forms.DataVisualization.Charting.DataPoint> enum25, ref System.Windows.Forms.DataVisualization.Charting.DataPoint item15, ref double value25, System.DateTime dt131, System.DateTime dt2, ref Chart chart34)
        {
            int moved;
            // This only advances @enum8 and adds nothing. It serves as the first MoveNext before
            // the date-collecting step, and it sends an empty range straight to step 5, so Current
            // is never read.
            if (@enum8.MoveNext())
                moved = 1;
            else
            {
                moved = 0;
            }
            // This uses the same step numbers as the date-collecting step above, so both the first
            // advance and each later advance end in the same places.
            _JIT_switch = moved * -2 + 5;
        }

        private static void XMLUtilgetFieldType(ref int _JIT_switch, ref int _JIT_temp1, ref int _JIT_temp2, Exception exception, ref ProgramCommonFn.getNewLinegetDefaultGrantSet scope, ref NirvanaDbContext NirvanaDbContext5, ref object obj5, ref Series series44, ref Series series55, ref Series series66, ref Series series77, ref System.DateTime dt5, ref ParameterExpression parameter18, ref ParameterExpression parameter28, ref System.Linq.IQueryable<ObreLia.GraphRelatedFn.DayProductivityMinutes<System.DateTime, string, int>> queryable18, ref System.Collections.Generic.List<ProductiveNeutral> listProductiveNeutral8, ref TimeSpan timeSpan8, ref System.Func<int, DateTime> AddDays8, ref System.Collections.Generic.IEnumerator<System.DateTime> @enum8, ref DateTime dt8, ref ProductiveNeutral productive8, ref string[] logs8, ref System.Collections.Generic.List<ObreLia.GraphRelatedFn.DayProductivityMinutes<System.DateTime, string, int>> listCustom8, ref System.Collections.Generic.List<ProductiveNeutral>.Enumerator enumerator85, ref ProgramCommonFn.WindowgetIsCOMObject windowScope18, ref System.Collections.Generic.List<ObreLia.GraphRelatedFn.DayProductivityMinutes<System.DateTime, string, int>> listCustom18, ref string[] logs18, ref int _JIT_temp215, ref ProgramCommonFn.PushigetIsAttached filterScope15, ref string text15, ref ProductiveNeutral productive15, ref double value15, ref System.Collections.Generic.IEnumerator<System.Windows.Forms.DataVisualization.Charting.Series> enum15, ref System.Collections.Generic.IEnumerator<System.Windows.Forms.DataVisualization.Charting.DataPoint> enum25, ref System.Windows.Forms.DataVisualization.Charting.DataPoint item15, ref double value25, System.DateTime dt131, System.DateTime dt2, ref Chart chart34)
        {
            int moved;
            // Advancing enum15 moves to the next chart series. When a series exists the next step
            // is 79 (1 * -10 + 89), and when none remain it is 89.
            if (enum15.MoveNext())
                moved = 1;
            else
            {
                moved = 0;
            }
            _JIT_switch = moved * -10 + 89;
        }

        private static void GetSByteGetSrcItfType(ref int _JIT_switch, ref int _JIT_temp1, ref int _JIT_temp2, Exception exception, ref ProgramCommonFn.CurrentEnableEditAndContinue scope, ref NirvanaDbContext NirvanaDbContext5, ref object obj5, ref System.DateTime dt5, ref ParameterExpression parameter18, ref System.Collections.Generic.List<string> Filename18, ref System.Collections.Generic.List<Series> listSeries6, ref System.Collections.Generic.List<string>.Enumerator fileNameEnum4, ref Series series44, ref System.Collections.Generic.List<DateTime> Times8, ref TimeSpan timeSpan8, ref System.Func<int, DateTime> AddDays8, ref System.Collections.Generic.IEnumerator<System.DateTime> @enum8, ref DateTime dt8, ref ParameterExpression parameter28, ref System.Collections.Generic.List<ObreLia.GraphRelatedFn.DayCategoryMinutes<System.DateTime, string, int>> points24, ref System.Collections.Generic.List<System.DateTime>.Enumerator timeEnum15, ref ProgramCommonFn.AddRangeDefaultEncoder rangeScope15, ref ProgramCommonFn.ArgumentOutOfRangeSmallCapacityCapiNative pointScope15, ref IEnumerable<ObreLia.GraphRelatedFn.DayCategoryMinutes<DateTime, string, int>> pointQuery15, ref System.Collections.Generic.List<Series>.Enumerator seriesEnum25, ref Series series55, ref double value15, ref System.Collections.Generic.IEnumerator<System.Windows.Forms.DataVisualization.Charting.Series> enum15, ref System.Collections.Generic.IEnumerator<System.Windows.Forms.DataVisualization.Charting.DataPoint> enum25, ref System.Windows.Forms.DataVisualization.Charting.DataPoint item15, ref double value25, System.DateTime dt131, System.DateTime dt2, ref Chart chart34)
        {
            _JIT_temp1 = 5;
            _JIT_temp2 = 126;
        }

        private static void MissingMethodExceptionSetCreationTime(ref int _JIT_switch, ref int _JIT_temp1, ref int _JIT_temp2, Exception exception, ref ProgramCommonFn.GetChannelSinkPropertiesDynamicBase scope, ref NirvanaDbContext NirvanaDbContext5, ref object obj5, ref Series series44, ref Series series55, ref System.DateTime dt1, ref ParameterExpression parameter19, ref ParameterExpression parameter18, ref System.Collections.Generic.List<ObreLia.GraphRelatedFn.DayTabCount<DateTime, System.Nullable<double>>> values5, ref System.Collections.Generic.List<System.DateTime> Times8, ref TimeSpan timeSpan8, ref System.Func<int, DateTime> AddDays8, ref System.Collections.Generic.IEnumerator<System.DateTime> @enum8, ref DateTime dt8, ref System.Collections.Generic.List<System.DateTime>.Enumerator Enum18, ref ProgramCommonFn.ArrayTypeInfoOidKeyType dateScope8, ref System.Collections.Generic.List<ObreLia.GraphRelatedFn.DayTabCount<DateTime, System.Nullable<double>>> values4, ref ProgramCommonFn.getLargeObjectHeapCompactionModeTimeSpanStandardStyles valueScope8, ref double value15, ref System.Collections.Generic.IEnumerator<System.Windows.Forms.DataVisualization.Charting.Series> enum15, ref System.Collections.Generic.IEnumerator<System.Windows.Forms.DataVisualization.Charting.DataPoint> enum25, ref System.Windows.Forms.DataVisualization.Charting.DataPoint item15, ref double value25, System.DateTime dt131, System.DateTime dt2, ref Chart chart34)
        {
            // This is a List enumerator, a struct, stored through ref. Advancing a copy would
            // leave Enum18 unchanged, so it must always be used through this ref.
            System.Collections.Generic.List<System.DateTime>.Enumerator enumerator = Times8.GetEnumerator();
            Enum18 = enumerator;
            // Times8 must be complete before this point. Adding to the list while Enum18 is
            // walking it makes the next MoveNext throw.
            _JIT_switch = 10;
        }

        private static int UIntArrayTypeInfoSafeRegistryHandle(ref int _JIT_switch, ref int _JIT_temp1, ref int _JIT_temp2, ref int _JIT_switch14, ref int _JIT_temp115, ref int _JIT_temp215, ref System.DateTime dt144)
        {
            // The value is read before _JIT_temp1 is cleared, so the caller gets _JIT_temp215 as
            // it stood on entry.
            int result = _JIT_temp215;
            _JIT_temp1 = 0;
            return result;
        }
    }
}
