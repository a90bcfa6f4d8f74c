using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms.DataVisualization.Charting;
using ObreLia.GraphRelatedFn;
using Microsoft.EntityFrameworkCore;
using ObreLia.EF;
using ObreLia.Utility;


namespace ObreLia.Utility
{
    public partial class ProgramCommonFn
    {
        /// <summary>
        /// Each step in this class takes the full set of working values by ref and hands control
        /// back by writing the next step number. The order of the steps is set only by those
        /// numbers, so renumbering one step means changing every step that jumps to it.
        /// </summary>
        private static void DoNotVerifyDateMarshaler(ref int state, ref int stateB, ref int stateC, Exception ex, ref CurrentEnableEditAndContinue closure, ref NirvanaDbContext context, ref object obj, ref DateTime dt, ref ParameterExpression param, ref List<string> rollbackNameList, ref List<Series> SeriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> DtlList, ref TimeSpan timeSpan, ref Func<int, DateTime> getter, ref IEnumerator<DateTime> dateEnumerator, ref DateTime tmpDate, ref ParameterExpression xInstanceParam, ref List<DayCategoryMinutes<DateTime, string, int>> tmpList, ref List<DateTime>.Enumerator e, ref AddRangeDefaultEncoder dc, ref ArgumentOutOfRangeSmallCapacityCapiNative newDC, ref IEnumerable<DayCategoryMinutes<DateTime, string, int>> dcTmp, ref List<Series>.Enumerator sc, ref Series currentSeries, ref double total, ref IEnumerator<Series> sList, ref IEnumerator<DataPoint> dpEnumerator, ref DataPoint dp, ref double Len, DateTime expectFirstTime, DateTime endDate, ref Chart chart)
        {
            // This step changes only the two secondary state values and leaves state as it is.
            // stateB becomes 5 and stateC becomes 105, so the outer dispatcher is the one that
            // decides where to go next.
            stateB = 5;
            stateC = 105;
        }

        private static void FlushWriteAsyncdStructuralEqualityComparer(ref int state, ref int stateB, ref int stateC, Exception ex, ref CurrentEnableEditAndContinue closure, ref NirvanaDbContext context, ref object obj, ref DateTime dt, ref ParameterExpression param, ref List<string> rollbackNameList, ref List<Series> SeriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> DtlList, ref TimeSpan timeSpan, ref Func<int, DateTime> getter, ref IEnumerator<DateTime> dateEnumerator, ref DateTime tmpDate, ref ParameterExpression xInstanceParam, ref List<DayCategoryMinutes<DateTime, string, int>> tmpList, ref List<DateTime>.Enumerator e, ref AddRangeDefaultEncoder dc, ref ArgumentOutOfRangeSmallCapacityCapiNative newDC, ref IEnumerable<DayCategoryMinutes<DateTime, string, int>> dcTmp, ref List<Series>.Enumerator sc, ref Series currentSeries, ref double total, ref IEnumerator<Series> sList, ref IEnumerator<DataPoint> dpEnumerator, ref DataPoint dp, ref double Len, DateTime expectFirstTime, DateTime endDate, ref Chart chart)
        {
            // The only effect here is moving to state 138. No other parameter is read or changed.
            state = 138;
        }

        private static void DeclaredPropertiesDefaultFilter(ref int state, ref int stateB, ref int stateC, Exception ex, ref getNewLinegetDefaultGrantSet closure, ref NirvanaDbContext context, ref object obj, ref Series series1, ref Series series2, ref Series series3, ref Series series4, ref DateTime dt, ref ParameterExpression param, ref ParameterExpression param2, ref IQueryable<DayProductivityMinutes<DateTime, string, int>> q, ref List<ProductiveNeutral> productiveNeutralList, ref TimeSpan timeSpan, ref Func<int, DateTime> getter, ref IEnumerator<DateTime> dateEnumerator, ref DateTime tmpDate, ref ProductiveNeutral currentItem, ref string[] fileArray, ref List<DayProductivityMinutes<DateTime, string, int>> recordP, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref WindowgetIsCOMObject windowItem, ref List<DayProductivityMinutes<DateTime, string, int>> list, ref string[] logFileArray, ref int i, ref PushigetIsAttached LitemList, ref string itemFile, ref ProductiveNeutral productiveNeutral, ref double Len, ref IEnumerator<Series> sList, ref IEnumerator<DataPoint> dpEnumerator, ref DataPoint dp, ref double totalLen, DateTime expectFirstTime, DateTime endDate, ref Chart chart)
        {
            // IdleMins is rebuilt from the whole of list on every pass, filtered by the LitemList
            // predicate, so it replaces any earlier value rather than adding to it. An empty match
            // gives a sum of zero, not an error. The projection delegate is cached in a static
            // field on first use and reused afterwards, so the delegate is created only once.
            windowItem.AsyncWaitHandleIsSurrogate.IdleMins = Enumerable.Sum(list.Where<DayProductivityMinutes<DateTime, string, int>>(LitemList.GetLineNumberGetRuntimeMethods), CharCapacitySymDocumentType.OpCodePermissionSetName ?? (CharCapacitySymDocumentType.OpCodePermissionSetName = new Func<DayProductivityMinutes<DateTime, string, int>, int>(CharCapacitySymDocumentType.FullTrustAssembliessetNumberDecimalDigits.getDebuggingFlagsgetCursorLeft)));
            // The index is advanced before the bounds test, so the test always sees the next
            // file's position and not the one just handled.
            int num = i + 1;
            i = num;
            // The loop continues at state 57 while i is still a valid index into logFileArray, and
            // leaves through state 68 once it has run past the end. For example, with three log
            // files, i takes the values 1 and 2 and goes to 57, then reaches 3 and goes to 68. An
            // empty array never reaches this step with a valid index, so the bounds check has to
            // stay after the increment.
            int num2 = num < logFileArray.Length ? 57 : 68;
            state = num2;
        }

        private static void ProcessgetUserDomainName(ref int state, ref int stateB, ref int stateC, Exception ex, ref GetChannelSinkPropertiesDynamicBase closure, ref NirvanaDbContext context, ref object obj, ref Series series1, ref Series series2, ref DateTime dt, ref ParameterExpression param, ref ParameterExpression param2, ref List<DayTabCount<DateTime, double?>> valueList, ref List<DateTime> DtlList, ref TimeSpan timeSpan, ref Func<int, DateTime> getter, ref IEnumerator<DateTime> dateEnumerator, ref DateTime tmpDate, ref List<DateTime>.Enumerator dateListEnumerator, ref ArrayTypeInfoOidKeyType group, ref List<DayTabCount<DateTime, double?>> resultList, ref getLargeObjectHeapCompactionModeTimeSpanStandardStyles timeSpan2, ref double d, ref IEnumerator<Series> sList, ref IEnumerator<DataPoint> dpEnumerator, ref DataPoint dp, ref double Len, DateTime expectFirstTime, DateTime endDate, ref Chart chart)
        {
            // The date list enumerator is a struct copied through ref, so MoveNext advances the
            // caller's copy. State 11 handles the current date, and state 15 follows once the list
            // is exhausted. An empty list goes straight to state 15.
            int num = dateListEnumerator.MoveNext() ? 11 : 15;
            state = num;
        }

        private static void MultipleUseInvalidCall(ref int state, ref int stateB, ref int stateC, Exception ex, ref getNewLinegetDefaultGrantSet closure, ref NirvanaDbContext context, ref object obj, ref Series series1, ref Series series2, ref Series series3, ref Series series4, ref DateTime dt, ref ParameterExpression param, ref ParameterExpression param2, ref IQueryable<DayProductivityMinutes<DateTime, string, int>> q, ref List<ProductiveNeutral> productiveNeutralList, ref TimeSpan timeSpan, ref Func<int, DateTime> getter, ref IEnumerator<DateTime> dateEnumerator, ref DateTime tmpDate, ref ProductiveNeutral currentItem, ref string[] fileArray, ref List<DayProductivityMinutes<DateTime, string, int>> recordP, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref WindowgetIsCOMObject windowItem, ref List<DayProductivityMinutes<DateTime, string, int>> list, ref string[] logFileArray, ref int i, ref PushigetIsAttached LitemList, ref string itemFile, ref ProductiveNeutral productiveNeutral, ref double Len, ref IEnumerator<Series> sList, ref IEnumerator<DataPoint> dpEnumerator, ref DataPoint dp, ref double totalLen, DateTime expectFirstTime, DateTime endDate, ref Chart chart)
        {
            // When sList is null the step goes to state 92, and when it is set it goes to state
            // 91. The arithmetic maps null to 1 and non-null to 0, then adds 91. Only the state 91
            // path may call into the series enumerator.
            int num = sList != null ? 0 : 1;
            int num2 = num * 1 + 91;
            state = num2;
        }

        private static void getBytesUnknownCalculateDelimiterOfDeploymentsBasedOnQuota(ref int state, ref int stateB, ref int stateC, Exception ex, ref GetChannelSinkPropertiesDynamicBase closure, ref NirvanaDbContext context, ref object obj, ref Series series1, ref Series series2, ref DateTime dt, ref ParameterExpression param, ref ParameterExpression param2, ref List<DayTabCount<DateTime, double?>> valueList, ref List<DateTime> DtlList, ref TimeSpan timeSpan, ref Func<int, DateTime> getter, ref IEnumerator<DateTime> dateEnumerator, ref DateTime tmpDate, ref List<DateTime>.Enumerator dateListEnumerator, ref ArrayTypeInfoOidKeyType group, ref List<DayTabCount<DateTime, double?>> resultList, ref getLargeObjectHeapCompactionModeTimeSpanStandardStyles timeSpan2, ref double d, ref IEnumerator<Series> sList, ref IEnumerator<DataPoint> dpEnumerator, ref DataPoint dp, ref double Len, DateTime expectFirstTime, DateTime endDate, ref Chart chart)
        {
            // The point is read from the enumerator's Current before its Y values are checked.
            // This step is valid only after MoveNext has returned true.
            dp = dpEnumerator.Current;
            // A data point with no Y values goes to state 30, and one with at least one Y value
            // goes to state 29. Any later step that reads YValues[0] depends on this split,
            // because an empty YValues array would throw on that index.
            int num = dp.YValues.Length != 0 ? 0 : 1;
            int num2 = num * 1 + 29;
            state = num2;
        }

        private static void RegistrationClassContextCommonOemLinks(ref int state, ref int stateB, ref int stateC, Exception ex, ref GetChannelSinkPropertiesDynamicBase closure, ref NirvanaDbContext context, ref object obj, ref Series series1, ref Series series2, ref DateTime dt, ref ParameterExpression param, ref ParameterExpression param2, ref List<DayTabCount<DateTime, double?>> valueList, ref List<DateTime> DtlList, ref TimeSpan timeSpan, ref Func<int, DateTime> getter, ref IEnumerator<DateTime> dateEnumerator, ref DateTime tmpDate, ref List<DateTime>.Enumerator dateListEnumerator, ref ArrayTypeInfoOidKeyType group, ref List<DayTabCount<DateTime, double?>> resultList, ref getLargeObjectHeapCompactionModeTimeSpanStandardStyles timeSpan2, ref double d, ref IEnumerator<Series> sList, ref IEnumerator<DataPoint> dpEnumerator, ref DataPoint dp, ref double Len, DateTime expectFirstTime, DateTime endDate, ref Chart chart)
        {
            // Unconditional move to state 14.
            state = 14;
        }

        private static void getDeclaredConstructorsRegistryPermission(ref int state, ref int stateB, ref int stateC, Exception ex, ref CurrentEnableEditAndContinue closure, ref NirvanaDbContext context, ref object obj, ref DateTime dt, ref ParameterExpression param, ref List<string> rollbackNameList, ref List<Series> SeriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> DtlList, ref TimeSpan timeSpan, ref Func<int, DateTime> getter, ref IEnumerator<DateTime> dateEnumerator, ref DateTime tmpDate, ref ParameterExpression xInstanceParam, ref List<DayCategoryMinutes<DateTime, string, int>> tmpList, ref List<DateTime>.Enumerator e, ref AddRangeDefaultEncoder dc, ref ArgumentOutOfRangeSmallCapacityCapiNative newDC, ref IEnumerable<DayCategoryMinutes<DateTime, string, int>> dcTmp, ref List<Series>.Enumerator sc, ref Series currentSeries, ref double total, ref IEnumerator<Series> sList, ref IEnumerator<DataPoint> dpEnumerator, ref DataPoint dp, ref double Len, DateTime expectFirstTime, DateTime endDate, ref Chart chart)
        {
            // Same null split for the date enumerator: null goes to state 112, and non-null goes
            // to state 111. This lets the next step dispose or walk the enumerator only when one
            // exists.
            int num = dateEnumerator != null ? 0 : 1;
            int num2 = num * 1 + 111;
            state = num2;
        }

        private static void PopigetCurrentUICulture(ref int state, ref int stateB, ref int stateC, Exception ex, ref GetChannelSinkPropertiesDynamicBase closure, ref NirvanaDbContext context, ref object obj, ref Series series1, ref Series series2, ref DateTime dt, ref ParameterExpression param, ref ParameterExpression param2, ref List<DayTabCount<DateTime, double?>> valueList, ref List<DateTime> DtlList, ref TimeSpan timeSpan, ref Func<int, DateTime> getter, ref IEnumerator<DateTime> dateEnumerator, ref DateTime tmpDate, ref List<DateTime>.Enumerator dateListEnumerator, ref ArrayTypeInfoOidKeyType group, ref List<DayTabCount<DateTime, double?>> resultList, ref getLargeObjectHeapCompactionModeTimeSpanStandardStyles timeSpan2, ref double d, ref IEnumerator<Series> sList, ref IEnumerator<DataPoint> dpEnumerator, ref DataPoint dp, ref double Len, DateTime expectFirstTime, DateTime endDate, ref Chart chart)
        {
            // Unconditional move to state 21.
            state = 21;
        }

        private static void GenderThaiBuddhistEra(ref int state, ref int stateB, ref int stateC, Exception ex, ref CurrentEnableEditAndContinue closure, ref NirvanaDbContext context, ref object obj, ref DateTime dt, ref ParameterExpression param, ref List<string> rollbackNameList, ref List<Series> SeriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> DtlList, ref TimeSpan timeSpan, ref Func<int, DateTime> getter, ref IEnumerator<DateTime> dateEnumerator, ref DateTime tmpDate, ref ParameterExpression xInstanceParam, ref List<DayCategoryMinutes<DateTime, string, int>> tmpList, ref List<DateTime>.Enumerator e, ref AddRangeDefaultEncoder dc, ref ArgumentOutOfRangeSmallCapacityCapiNative newDC, ref IEnumerable<DayCategoryMinutes<DateTime, string, int>> dcTmp, ref List<Series>.Enumerator sc, ref Series currentSeries, ref double total, ref IEnumerator<Series> sList, ref IEnumerator<DataPoint> dpEnumerator, ref DataPoint dp, ref double Len, DateTime expectFirstTime, DateTime endDate, ref Chart chart)
        {
            // The series enumerator advances in place through ref. State 128 processes the current
            // series, and state 130 is reached when no series are left. This includes the case
            // where the list is empty from the start.
            int num = sc.MoveNext() ? 128 : 130;
            state = num;
        }

        private static void AppDomainInitializerArrayTypeMismatchException(ref int state, ref int stateB, ref int stateC, Exception ex, ref getNewLinegetDefaultGrantSet closure, ref NirvanaDbContext context, ref object obj, ref Series series1, ref Series series2, ref Series series3, ref Series series4, ref DateTime dt, ref ParameterExpression param, ref ParameterExpression param2, ref IQueryable<DayProductivityMinutes<DateTime, string, int>> q, ref List<ProductiveNeutral> productiveNeutralList, ref TimeSpan timeSpan, ref Func<int, DateTime> getter, ref IEnumerator<DateTime> dateEnumerator, ref DateTime tmpDate, ref ProductiveNeutral currentItem, ref string[] fileArray, ref List<DayProductivityMinutes<DateTime, string, int>> recordP, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref WindowgetIsCOMObject windowItem, ref List<DayProductivityMinutes<DateTime, string, int>> list, ref string[] logFileArray, ref int i, ref PushigetIsAttached LitemList, ref string itemFile, ref ProductiveNeutral productiveNeutral, ref double Len, ref IEnumerator<Series> sList, ref IEnumerator<DataPoint> dpEnumerator, ref DataPoint dp, ref double totalLen, DateTime expectFirstTime, DateTime endDate, ref Chart chart)
        {
            // Unconditional move to state 74.
            state = 74;
        }

        private static void cNamedArgsIntPtr(ref int state, ref int stateB, ref int stateC, Exception ex, ref getNewLinegetDefaultGrantSet closure, ref NirvanaDbContext context, ref object obj, ref Series series1, ref Series series2, ref Series series3, ref Series series4, ref DateTime dt, ref ParameterExpression param, ref ParameterExpression param2, ref IQueryable<DayProductivityMinutes<DateTime, string, int>> q, ref List<ProductiveNeutral> productiveNeutralList, ref TimeSpan timeSpan, ref Func<int, DateTime> getter, ref IEnumerator<DateTime> dateEnumerator, ref DateTime tmpDate, ref ProductiveNeutral currentItem, ref string[] fileArray, ref List<DayProductivityMinutes<DateTime, string, int>> recordP, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref WindowgetIsCOMObject windowItem, ref List<DayProductivityMinutes<DateTime, string, int>> list, ref string[] logFileArray, ref int i, ref PushigetIsAttached LitemList, ref string itemFile, ref ProductiveNeutral productiveNeutral, ref double Len, ref IEnumerator<Series> sList, ref IEnumerator<DataPoint> dpEnumerator, ref DataPoint dp, ref double totalLen, DateTime expectFirstTime, DateTime endDate, ref Chart chart)
        {
            // Unconditional move to state 83.
            state = 83;
        }

        private static void getFrameCountMutexSecurity(ref int state, ref int stateB, ref int stateC, Exception ex, ref getNewLinegetDefaultGrantSet closure, ref NirvanaDbContext context, ref object obj, ref Series series1, ref Series series2, ref Series series3, ref Series series4, ref DateTime dt, ref ParameterExpression param, ref ParameterExpression param2, ref IQueryable<DayProductivityMinutes<DateTime, string, int>> q, ref List<ProductiveNeutral> productiveNeutralList, ref TimeSpan timeSpan, ref Func<int, DateTime> getter, ref IEnumerator<DateTime> dateEnumerator, ref DateTime tmpDate, ref ProductiveNeutral currentItem, ref string[] fileArray, ref List<DayProductivityMinutes<DateTime, string, int>> recordP, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref WindowgetIsCOMObject windowItem, ref List<DayProductivityMinutes<DateTime, string, int>> list, ref string[] logFileArray, ref int i, ref PushigetIsAttached LitemList, ref string itemFile, ref ProductiveNeutral productiveNeutral, ref double Len, ref IEnumerator<Series> sList, ref IEnumerator<DataPoint> dpEnumerator, ref DataPoint dp, ref double totalLen, DateTime expectFirstTime, DateTime endDate, ref Chart chart)
        {
            // ProductiveMins is set the same way as IdleMins: a fresh sum over the entries of list
            // that pass the LitemList predicate, with the projection delegate cached in a static
            // field after the first call. A window with no matching entries gets zero. The next
            // step is state 66 no matter what the sum is.
            windowItem.AsyncWaitHandleIsSurrogate.ProductiveMins = Enumerable.Sum(list.Where<DayProductivityMinutes<DateTime, string, int>>(LitemList.StreamWrappergetUserApplicationTrusts), CharCapacitySymDocumentType.ReferenceToTextBufferAttributeString ?? (CharCapacitySymDocumentType.ReferenceToTextBufferAttributeString = new Func<DayProductivityMinutes<DateTime, string, int>, int>(CharCapacitySymDocumentType.FullTrustAssembliessetNumberDecimalDigits.DependentOSMetadataBuildNumberAddAssembly)));
            state = 66;
        }

        private static void WinRTTypeNameConverterAddResourceData(ref int state, ref int stateB, ref int stateC, Exception ex, ref getNewLinegetDefaultGrantSet closure, ref NirvanaDbContext context, ref object obj, ref Series series1, ref Series series2, ref Series series3, ref Series series4, ref DateTime dt, ref ParameterExpression param, ref ParameterExpression param2, ref IQueryable<DayProductivityMinutes<DateTime, string, int>> q, ref List<ProductiveNeutral> productiveNeutralList, ref TimeSpan timeSpan, ref Func<int, DateTime> getter, ref IEnumerator<DateTime> dateEnumerator, ref DateTime tmpDate, ref ProductiveNeutral currentItem, ref string[] fileArray, ref List<DayProductivityMinutes<DateTime, string, int>> recordP, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref WindowgetIsCOMObject windowItem, ref List<DayProductivityMinutes<DateTime, string, int>> list, ref string[] logFileArray, ref int i, ref PushigetIsAttached LitemList, ref string itemFile, ref ProductiveNeutral productiveNeutral, ref double Len, ref IEnumerator<Series> sList, ref IEnumerator<DataPoint> dpEnumerator, ref DataPoint dp, ref double totalLen, DateTime expectFirstTime, DateTime endDate, ref Chart chart)
        {
            // The enumerator is a struct, so it is stored into the ref field itemEnumerator right
            // away. Later steps then advance this stored copy, and the local is discarded. Calling
            // GetEnumerator again would restart the walk from the first item.
            List<ProductiveNeutral>.Enumerator enumerator = productiveNeutralList.GetEnumerator();
            itemEnumerator = enumerator;
            // The walk over productiveNeutralList begins at state 72 once the enumerator is
            // stored.
            state = 72;
        }
    }
}
