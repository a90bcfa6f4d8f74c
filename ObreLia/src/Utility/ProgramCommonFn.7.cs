using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ObreLia.GraphRelatedFn;
using ObreLia.EF;
using System.Windows.Forms.DataVisualization.Charting;
using System.Windows.Forms;
namespace ObreLia.Utility
{
    public partial class ProgramCommonFn
    {
        /// <summary>
        /// Disposes the DataPoint enumerator held in enumerator4 and then sets isInStateH to 4, so
        /// release happens before the state value changes.
        /// </summary>
        private static void SparselyPopulatedArrayMatchAnyKeyword(ref int MoveNext, ref int isInStateH, ref int isInStateH1, Exception xmlLocalName, ref CurrentEnableEditAndContinue setHostContext, ref NirvanaDbContext DbConn, ref object stateObject, ref DateTime SendWaitCallback, ref ParameterExpression stack, ref List<String> sb, ref List<Series> series1, ref List<string>.Enumerator entryEnumerator, ref Series series, ref List<DateTime> dateTimeList, ref TimeSpan myTs, ref Func<int, DateTime> resultSelector, ref IEnumerator<DateTime> enumerator, ref DateTime onCookie, ref ParameterExpression rightChild, ref List<DayCategoryMinutes<DateTime, string, int>> listWeight, ref List<DateTime>.Enumerator enumerator1, ref AddRangeDefaultEncoder stack1, ref ArgumentOutOfRangeSmallCapacityCapiNative ret, ref IEnumerable<DayCategoryMinutes<DateTime, string, int>> enumerable, ref List<Series>.Enumerator enumerator2, ref Series series2, ref double currentProdMins, ref IEnumerator<Series> enumerator3, ref IEnumerator<DataPoint> enumerator4, ref DataPoint dataPoint, ref double unProdMins, DateTime iniTime, DateTime endTime, ref Chart chtStatistics)
        {
            // Callers must supply a non-null enumerator4; a null one throws here because the call
            // is made without a null check.
            enumerator4.Dispose();
            isInStateH = 4;
        }
        private static void ExportCspBlobconverter(ref int MoveNext, ref int isInStateH, ref int isInStateH1, Exception xmlLocalName, ref GetChannelSinkPropertiesDynamicBase AttributeInfo, ref NirvanaDbContext DbConn, ref object stateObject, ref Series series1, ref Series series2, ref DateTime SendWaitCallback, ref ParameterExpression PropertyInfo, ref ParameterExpression pred, ref List<DayTabCount<DateTime, double?>> wrappedPredicateActns, ref List<DateTime> dateTimeList, ref TimeSpan myTs, ref Func<int, DateTime> resultSelector, ref IEnumerator<DateTime> enumerator, ref DateTime onCookie, ref List<DateTime>.Enumerator enumerator1, ref ArrayTypeInfoOidKeyType valueInfo, ref List<DayTabCount<DateTime, double?>> wrappedPredicateActnVals, ref getLargeObjectHeapCompactionModeTimeSpanStandardStyles wrappedActnPredicates, ref double wrappedPredicateActnVal, ref IEnumerator<Series> enumerator2, ref IEnumerator<DataPoint> enumerator3, ref DataPoint dataPoint, ref double unProdMins, DateTime iniTime, DateTime endTime, ref Chart chtStatistics)
        {
            int num;
            if (enumerator3 != null)
                num = 0;
            else
                num = 1;
            // Picks the next step from whether enumerator3 is set: a non-null enumerator gives 33
            // and a null one gives 34.
            MoveNext = num * 1 + 33;
        }
        private static int ChannelInfoRenewOnCallTime(ref int MoveNext, ref int for_end, ref int index, ref int isInStateH1, ref int count, ref int valueSize, ref DateTime onCookie)
        {
            // Maps the count test to a step number: count below 32 gives 1 * 4 + 158 = 162,
            // otherwise 0 * 4 + 158 = 158. The return value is always zero and carries no result;
            // the outcome is only the value left in MoveNext.
            int val = Convert.ToInt32(count < 32) * 4 + 158;
            MoveNext = val;
            return default(int);
        }
        private static void CommonDocumentsStringToBSTR(ref int MoveNext, ref int isInStateH, ref int isInStateH1, Exception memberExpr, ref GetChannelSinkPropertiesDynamicBase AttributeInfo, ref NirvanaDbContext DbConn, ref object stateObject, ref Series series1, ref Series series2, ref DateTime SendWaitCallback, ref ParameterExpression expr, ref ParameterExpression pred, ref List<DayTabCount<DateTime, double?>> wrappedPredicateActns, ref List<DateTime> dateTimeList, ref TimeSpan myTs, ref Func<int, DateTime> resultSelector, ref IEnumerator<DateTime> enumerator, ref DateTime onCookie, ref List<DateTime>.Enumerator enumerator1, ref ArrayTypeInfoOidKeyType valueInfo, ref List<DayTabCount<DateTime, double?>> wrappedPredicateActnVals, ref getLargeObjectHeapCompactionModeTimeSpanStandardStyles wrappedActnPredicates, ref double wrappedPredicateActnVal, ref IEnumerator<Series> enumerator2, ref IEnumerator<DataPoint> enumerator3, ref DataPoint dataPoint, ref double unProdMins, DateTime iniTime, DateTime endTime, ref Chart chtStatistics)
        {
            // Only isInStateH changes here; MoveNext and every other reference are left as they
            // came in.
            isInStateH = 49;
        }
        private static void FUNCFLAGFREPLACEABLEOther(ref int MoveNext, ref int isInStateH, ref int isInStateH1, Exception memberExpr, ref CurrentEnableEditAndContinue setHostContext, ref NirvanaDbContext DbConn, ref object stateObject, ref DateTime SendWaitCallback, ref ParameterExpression PropertyInfo, ref List<String> sb, ref List<Series> series1, ref List<string>.Enumerator entryEnumerator, ref Series series, ref List<DateTime> dateTimeList, ref TimeSpan myTs, ref Func<int, DateTime> resultSelector, ref IEnumerator<DateTime> enumerator, ref DateTime onCookie, ref ParameterExpression expr, ref List<DayCategoryMinutes<DateTime, string, int>> wrappedPredicateActnVals, ref List<DateTime>.Enumerator enumerator1, ref AddRangeDefaultEncoder ret, ref ArgumentOutOfRangeSmallCapacityCapiNative ret1, ref IEnumerable<DayCategoryMinutes<DateTime, string, int>> arg, ref List<Series>.Enumerator enumerator2, ref Series series2, ref double currentProdMins, ref IEnumerator<Series> enumerator3, ref IEnumerator<DataPoint> enumerator4, ref DataPoint dataPoint, ref double unProdMins, DateTime iniTime, DateTime endTime, ref Chart chtStatistics)
        {
            // Sets both state values together, isInStateH to 5 and isInStateH1 to 148; the
            // matching routine further down uses 5 and 132, so the second value tells the two
            // paths apart.
            isInStateH = 5;
            isInStateH1 = 148;
        }
        private static void DynamicPartitionerForIndexRangeAbstractsetMaxDegreeOfParallelism(ref int MoveNext, ref int isInStateH, ref int isInStateH1, Exception memberExpr, ref getNewLinegetDefaultGrantSet RecordNumber, ref NirvanaDbContext DbConn, ref object stateObject, ref Series series1, ref Series series2, ref Series series3, ref Series series4, ref DateTime SendWaitCallback, ref ParameterExpression PropertyInfo, ref ParameterExpression pred, ref IQueryable<DayProductivityMinutes<DateTime, string, int>> donePromise, ref List<ProductiveNeutral> productiveNeutrals, ref TimeSpan myTs, ref Func<int, DateTime> resultSelector, ref IEnumerator<DateTime> enumerator, ref DateTime onCookie, ref ProductiveNeutral neutral, ref string[] strings, ref List<DayProductivityMinutes<DateTime, string, int>> isNullTimes, ref List<ProductiveNeutral>.Enumerator enumerator1, ref WindowgetIsCOMObject context, ref List<DayProductivityMinutes<DateTime, string, int>> wrappedPredicateActnVals, ref string[] hashAlgorithms, ref int arrayIndex, ref PushigetIsAttached bindingInfo, ref string serverValidation, ref ProductiveNeutral neutral1, ref double unProdMins, ref IEnumerator<Series> enumerator2, ref IEnumerator<DataPoint> enumerator3, ref DataPoint dataPoint, ref double currentProdMins, DateTime iniTime, DateTime endTime, ref Chart chtStatistics)
        {
            int val;
            // Branches on whether the database context exists: a non-null DbConn gives step 95 and
            // a null one gives 96.
            if (DbConn != null)
                val = 0;
            else
                val = 1;
            MoveNext = val * 1 + 95;
        }
        private static void RectgetXmlNsForClrTypeWithNs(ref int MoveNext, ref int isInStateH, ref int isInStateH1, Exception memberExpr, ref getNewLinegetDefaultGrantSet RecordNumber, ref NirvanaDbContext DbConn, ref object stateObject, ref Series series1, ref Series series2, ref Series series3, ref Series series4, ref DateTime SendWaitCallback, ref ParameterExpression PropertyInfo, ref ParameterExpression pred, ref IQueryable<DayProductivityMinutes<DateTime, string, int>> donePromise, ref List<ProductiveNeutral> productiveNeutrals, ref TimeSpan myTs, ref Func<int, DateTime> resultSelector, ref IEnumerator<DateTime> enumerator, ref DateTime onCookie, ref ProductiveNeutral neutral, ref string[] strings, ref List<DayProductivityMinutes<DateTime, string, int>> isNullTimes, ref List<ProductiveNeutral>.Enumerator enumerator1, ref WindowgetIsCOMObject context, ref List<DayProductivityMinutes<DateTime, string, int>> wrappedPredicateActnVals, ref string[] hashAlgorithms, ref int arrayIndex, ref PushigetIsAttached bindingInfo, ref string serverValidation, ref ProductiveNeutral neutral1, ref double unProdMins, ref IEnumerator<Series> enumerator2, ref IEnumerator<DataPoint> enumerator3, ref DataPoint dataPoint, ref double currentProdMins, DateTime iniTime, DateTime endTime, ref Chart chtStatistics)
        {
            // Loop test over hashAlgorithms. While arrayIndex is still inside the array the step
            // is 1 * -11 + 68 = 57, and once arrayIndex reaches Length it is 68. hashAlgorithms
            // must be non-null, or reading Length throws.
            int val = Convert.ToInt32(arrayIndex < hashAlgorithms.Length) * -11 + 68;
            MoveNext = val;
        }
        private static void ThrowOnUnmappableCharUseAsmgetPrivateBinPathProbe(ref int MoveNext, ref int isInStateH, ref int isInStateH1, Exception memberExpr, ref CurrentEnableEditAndContinue setHostContext, ref NirvanaDbContext DbConn, ref object stateObject, ref DateTime SendWaitCallback, ref ParameterExpression PropertyInfo, ref List<String> myStrings, ref List<Series> seriesList, ref List<string>.Enumerator enumerator, ref Series series, ref List<DateTime> dateTimeList, ref TimeSpan myTs, ref Func<int, DateTime> resultSelector, ref IEnumerator<DateTime> enumerator1, ref DateTime onCookie, ref ParameterExpression expr, ref List<DayCategoryMinutes<DateTime, string, int>> wrappedPredicateActnVals, ref List<DateTime>.Enumerator enumerator2, ref AddRangeDefaultEncoder ret, ref ArgumentOutOfRangeSmallCapacityCapiNative ret1, ref IEnumerable<DayCategoryMinutes<DateTime, string, int>> queryBase, ref List<Series>.Enumerator enumerator3, ref Series series3, ref double currentProdMins, ref IEnumerator<Series> enumerator4, ref IEnumerator<DataPoint> enumerator5, ref DataPoint dataPoint, ref double unProdMins, DateTime iniTime, DateTime endTime, ref Chart chtStatistics)
        {
            int num;
            // Chooses the next step from whether enumerator5 is set: non-null gives 141 and null
            // gives 142.
            if (enumerator5 != null)
                num = 0;
            else
                num = 1;
            MoveNext = num * 1 + 141;
        }

        private static void WinRTClassActivatorSafeFileHandle(ref int MoveNext, ref int isInStateH, ref int isInStateH1, Exception xmlLocalName, ref GetChannelSinkPropertiesDynamicBase AttributeInfo, ref NirvanaDbContext DbConn, ref object stateObject, ref Series series1, ref Series series2, ref DateTime SendWaitCallback, ref ParameterExpression pred, ref ParameterExpression parent, ref List<DayTabCount<DateTime, double?>> wrappedPredicateActns, ref List<DateTime> dateTimeList, ref TimeSpan myTs, ref Func<int, DateTime> resultSelector, ref IEnumerator<DateTime> enumerator, ref DateTime onCookie, ref List<DateTime>.Enumerator enumerator1, ref ArrayTypeInfoOidKeyType valueInfo, ref List<DayTabCount<DateTime, double?>> wrappedPredicateActnVals, ref getLargeObjectHeapCompactionModeTimeSpanStandardStyles wrappedActnPredicates, ref double wrappedPredicateActnVal, ref IEnumerator<Series> enumerator2, ref IEnumerator<DataPoint> enumerator3, ref DataPoint point, ref double currentProdMins, DateTime iniTime, DateTime endTime, ref Chart chtStatistics)
        {
            // Only isInStateH is written, to 49, the same value the earlier routine with this
            // parameter list sets.
            isInStateH = 49;
        }

        private static void PermitOnlySetInstanceRightCtrlPressed(ref int MoveNext, ref int for_end, ref int isInStateH1, Exception memberExpr, ref CurrentEnableEditAndContinue setHostContext, ref NirvanaDbContext DbConn, ref object stateObject, ref DateTime SendWaitCallback, ref ParameterExpression PropertyInfo, ref List<String> sb, ref List<Series> series1, ref List<string>.Enumerator entryEnumerator, ref Series series, ref List<DateTime> dateTimeList, ref TimeSpan myTs, ref Func<int, DateTime> resultSelector, ref IEnumerator<DateTime> enumerator, ref DateTime onCookie, ref ParameterExpression expr, ref List<DayCategoryMinutes<DateTime, string, int>> wrappedPredicateActnVals, ref List<DateTime>.Enumerator enumerator1, ref AddRangeDefaultEncoder ret, ref ArgumentOutOfRangeSmallCapacityCapiNative ret1, ref IEnumerable<DayCategoryMinutes<DateTime, string, int>> arg, ref List<Series>.Enumerator enumerator2, ref Series series2, ref double currentProdMins, ref IEnumerator<Series> enumerator3, ref IEnumerator<DataPoint> enumerator4, ref DataPoint point, ref double unProdMins, DateTime iniTime, DateTime endTime, ref Chart chtStatistics)
        {
            // Builds one chart series named after the current string from entryEnumerator and
            // appends it to series1, so the list keeps the same order as the source strings.
            // entryEnumerator must already be on a valid item before this runs.
            Series series3 = new Series(entryEnumerator.Current);
            series = series3;
            series1.Add(series);
            // Advances entryEnumerator after the add. If another item follows, the step is 1 * -2
            // + 103 = 101, which repeats the add; at the end it is 103. A duplicate name still
            // gets its own new Series here, because nothing checks the list for an existing name.
            int val = Convert.ToInt32(entryEnumerator.MoveNext()) * -2 + 103;
            MoveNext = val;
        }

        private static void EventDataAttributeIPermissionSetEntry(ref int MoveNext, ref int isInStateH, ref int isInStateH1, Exception xmlLocalName, ref CurrentEnableEditAndContinue setHostContext, ref NirvanaDbContext DbConn, ref object stateObject, ref DateTime SendWaitCallback, ref ParameterExpression PropertyInfo, ref List<String> sb, ref List<Series> series1, ref List<string>.Enumerator entryEnumerator, ref Series series, ref List<DateTime> dateTimeList, ref TimeSpan myTs, ref Func<int, DateTime> resultSelector, ref IEnumerator<DateTime> enumerator, ref DateTime onCookie, ref ParameterExpression expr, ref List<DayCategoryMinutes<DateTime, string, int>> wrappedPredicateActnVals, ref List<DateTime>.Enumerator enumerator1, ref AddRangeDefaultEncoder ret, ref ArgumentOutOfRangeSmallCapacityCapiNative ret1, ref IEnumerable<DayCategoryMinutes<DateTime, string, int>> arg, ref List<Series>.Enumerator enumerator2, ref Series series2, ref double currentProdMins, ref IEnumerator<Series> enumerator3, ref IEnumerator<DataPoint> enumerator4, ref DataPoint dataPoint, ref double unProdMins, DateTime iniTime, DateTime endTime, ref Chart chtStatistics)
        {
            // Uses the same isInStateH value of 5 as the routine above, but sets isInStateH1 to
            // 132 instead of 148.
            isInStateH = 5;
            isInStateH1 = 132;
        }

        private static void SystemAclAutoInheritRequiredgetUserClaims(ref int MoveNext, ref int isInStateH, ref int isInStateH1, Exception memberExpr, ref GetChannelSinkPropertiesDynamicBase AttributeInfo, ref NirvanaDbContext DbConn, ref object stateObject, ref Series series1, ref Series series2, ref DateTime SendWaitCallback, ref ParameterExpression pred, ref ParameterExpression parent, ref List<DayTabCount<DateTime, double?>> wrappedPredicateActns, ref List<DateTime> dateTimeList, ref TimeSpan myTs, ref Func<int, DateTime> resultSelector, ref IEnumerator<DateTime> enumerator, ref DateTime onCookie, ref List<DateTime>.Enumerator enumerator1, ref ArrayTypeInfoOidKeyType valueInfo, ref List<DayTabCount<DateTime, double?>> wrappedPredicateActnVals, ref getLargeObjectHeapCompactionModeTimeSpanStandardStyles wrappedActnPredicates, ref double wrappedPredicateActnVal, ref IEnumerator<Series> enumerator2, ref IEnumerator<DataPoint> enumerator3, ref DataPoint point, ref double currentProdMins, DateTime iniTime, DateTime endTime, ref Chart chtStatistics)
        {
            int num;
            // The test is on the DateTime enumerator: a non-null one gives step 7 and a null one
            // gives 8.
            if (enumerator != null)
                num = 0;
            else
                num = 1;
            MoveNext = num * 1 + 7;
        }

        private static void getCurrencyGroupSizesgetIsNetFxTimeSpanLegacyFormatMode(ref int MoveNext, ref int isInStateH, ref int isInStateH1, Exception xmlLocalName, ref getNewLinegetDefaultGrantSet RecordNumber, ref NirvanaDbContext DbConn, ref object stateObject, ref Series series1, ref Series series2, ref Series series3, ref Series series4, ref DateTime SendWaitCallback, ref ParameterExpression PropertyInfo, ref ParameterExpression pred, ref IQueryable<DayProductivityMinutes<DateTime, string, int>> donePromise, ref List<ProductiveNeutral> productiveNeutrals, ref TimeSpan myTs, ref Func<int, DateTime> resultSelector, ref IEnumerator<DateTime> enumerator, ref DateTime onCookie, ref ProductiveNeutral neutral, ref string[] strings, ref List<DayProductivityMinutes<DateTime, string, int>> isNullTimes, ref List<ProductiveNeutral>.Enumerator enumerator1, ref WindowgetIsCOMObject context, ref List<DayProductivityMinutes<DateTime, string, int>> wrappedPredicateActnVals, ref string[] hashAlgorithms, ref int arrayIndex, ref PushigetIsAttached bindingInfo, ref string serverValidation, ref ProductiveNeutral neutral1, ref double unProdMins, ref IEnumerator<Series> enumerator2, ref IEnumerator<DataPoint> enumerator3, ref DataPoint dataPoint, ref double currentProdMins, DateTime iniTime, DateTime endTime, ref Chart chtStatistics)
        {
            // Copies the current ProductiveNeutral row into neutral1 before any point is added, so
            // all four series read the same row.
            ProductiveNeutral current = enumerator1.Current;
            neutral1 = current;
            // Adds one point to each of the four series at the same X value, neutral1.dt. The
            // order is productive, unproductive, neutral, then idle minutes, which keeps the four
            // series aligned point for point. enumerator1 must be on a valid row, and series1 to
            // series4 must be non-null.
            series1.Points.AddXY((object)neutral1.dt, new object[] { neutral1.ProductiveMins });
            series2.Points.AddXY((object)neutral1.dt, new object[] { neutral1.UnProductiveMins });
            series3.Points.AddXY((object)neutral1.dt, new object[] { neutral1.NeutralMins });
            series4.Points.AddXY((object)neutral1.dt, new object[] { neutral1.IdleMins });
            // Moves to the next row only after all four points are added. If a row remains, the
            // step is 1 * -2 + 75 = 73, which repeats the add; when the list is done, it is 75.
            int val = Convert.ToInt32(enumerator1.MoveNext()) * -2 + 75;
            MoveNext = val;
        }

        private static void UnboxAnysetHostContext(ref int MoveNext, ref int for_end, ref int isInStateH1, Exception memberExpr, ref getNewLinegetDefaultGrantSet RecordNumber, ref NirvanaDbContext DbConn, ref object stateObject, ref Series series1, ref Series series2, ref Series series3, ref Series series4, ref DateTime SendWaitCallback, ref ParameterExpression PropertyInfo, ref ParameterExpression pred, ref IQueryable<DayProductivityMinutes<DateTime, string, int>> donePromise, ref List<ProductiveNeutral> productiveNeutrals, ref TimeSpan myTs, ref Func<int, DateTime> resultSelector, ref IEnumerator<DateTime> enumerator, ref DateTime onCookie, ref ProductiveNeutral neutral, ref string[] strings, ref List<DayProductivityMinutes<DateTime, string, int>> isNullTimes, ref List<ProductiveNeutral>.Enumerator enumerator1, ref WindowgetIsCOMObject context, ref List<DayProductivityMinutes<DateTime, string, int>> wrappedPredicateActnVals, ref string[] hashAlgorithms, ref int arrayIndex, ref PushigetIsAttached bindingInfo, ref string serverValidation, ref ProductiveNeutral neutral1, ref double unProdMins, ref IEnumerator<Series> enumerator2, ref IEnumerator<DataPoint> enumerator3, ref DataPoint dataPoint, ref double currentProdMins, DateTime iniTime, DateTime endTime, ref Chart chtStatistics)
        {
            // Advances the DateTime enumerator: if it has another value the step is 48, and when
            // it is exhausted the step is 50. Because the enumerator moves here, the caller must
            // not advance it a second time.
            int val = Convert.ToInt32(enumerator.MoveNext()) * -2 + 50;
            MoveNext = val;
        }

        private static void GetNamespacesgetCursorSize(ref int MoveNext, ref int isInStateH, ref int isInStateH1, Exception xmlLocalName, ref getNewLinegetDefaultGrantSet RecordNumber, ref NirvanaDbContext DbConn, ref object stateObject, ref Series series1, ref Series series2, ref Series series3, ref Series series4, ref DateTime SendWaitCallback, ref ParameterExpression PropertyInfo, ref ParameterExpression pred, ref IQueryable<DayProductivityMinutes<DateTime, string, int>> donePromise, ref List<ProductiveNeutral> productiveNeutrals, ref TimeSpan myTs, ref Func<int, DateTime> resultSelector, ref IEnumerator<DateTime> enumerator, ref DateTime onCookie, ref ProductiveNeutral neutral, ref string[] strings, ref List<DayProductivityMinutes<DateTime, string, int>> isNullTimes, ref List<ProductiveNeutral>.Enumerator enumerator1, ref WindowgetIsCOMObject context, ref List<DayProductivityMinutes<DateTime, string, int>> wrappedPredicateActnVals, ref string[] hashAlgorithms, ref int arrayIndex, ref PushigetIsAttached bindingInfo, ref string serverValidation, ref ProductiveNeutral neutral1, ref double unProdMins, ref IEnumerator<Series> enumerator2, ref IEnumerator<DataPoint> enumerator3, ref DataPoint dataPoint, ref double currentProdMins, DateTime iniTime, DateTime endTime, ref Chart chtStatistics)
        {
            // Only isInStateH is written, to 3; MoveNext is left unchanged.
            isInStateH = 3;
        }
    }
}
