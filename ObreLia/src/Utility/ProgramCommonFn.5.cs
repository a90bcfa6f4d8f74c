using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms.DataVisualization.Charting;
using ObreLia.EF;
using ObreLia.GraphRelatedFn;

namespace ObreLia.Utility
{
    public partial class ProgramCommonFn
    {
        /// <summary>
        /// Cleanup step for the four-series chart build. It releases the usage-entry enumerator and
        /// sets state 3.
        /// </summary>
        private static void setInputEncodingGetKeyList(ref int nextBlock,
            ref int state, ref int resumeState,
            Exception caughtException, ref getNewLinegetDefaultGrantSet closure, ref NirvanaDbContext dbContext,
            ref object result, ref Series series1, ref Series series2, ref Series series3, ref Series series4,
            ref DateTime startDate, ref ParameterExpression parameter1, ref ParameterExpression parameter2, ref IQueryable<DayProductivityMinutes<DateTime, string, int>> query,
            ref List<ProductiveNeutral> entries, ref TimeSpan span, ref Func<int, DateTime> dayAt, ref IEnumerator<DateTime> dayEnumerator,
            ref DateTime day, ref ProductiveNeutral entry, ref string[] parts, ref List<DayProductivityMinutes<DateTime, string, int>> rows, ref List<ProductiveNeutral>.Enumerator entryEnumerator, ref WindowgetIsCOMObject entryClosure, ref List<DayProductivityMinutes<DateTime, string, int>> matchedRows, ref string[] names,
            ref int index, ref PushigetIsAttached nameClosure, ref string name, ref ProductiveNeutral currentEntry, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator,
            ref DataPoint point, ref double value, DateTime fromDate, DateTime toDate, 
            ref Chart chart)
        {
            // The enumerator is a struct passed by ref, so this disposes the caller's stored copy
            // rather than a local copy.
            entryEnumerator.Dispose();
            state = 3;
        }

        /// <summary>
        /// Branch step in the date walk. It only picks the next block. Its return value is always
        /// the default 0.
        /// </summary>
        private static int ModulesEmit(ref int nextBlock, ref int state, ref int resumeState, ref int outerState,
            ref int step, ref int count, ref DateTime date)
        {
            // Goes to block 171 when outerState is above zero, and to block 165 when it is zero or
            // negative.
            int next = System.Convert.ToInt32((outerState > System.Convert.ToInt32(false)) ? true : false) * 6 + 165;
            nextBlock = next;
            
            int result = default;
            return result;
        }

        /// <summary>
        /// Completion marker for the two-series chart build. It releases nothing and only sets
        /// state 49.
        /// </summary>
        private static void UseDigitPrefixInTokensFileSystemAuditRule(ref int nextBlock,
            ref int state, ref int resumeState,
            Exception caughtException, ref GetChannelSinkPropertiesDynamicBase closure, ref NirvanaDbContext dbContext,
            ref object result, ref Series series1, ref Series series2,
            ref DateTime startDate, ref ParameterExpression parameter1, ref ParameterExpression parameter2, ref List<DayTabCount<DateTime, double?>> values, ref List<DateTime> days, ref TimeSpan span, ref Func<int, DateTime> dayAt, ref IEnumerator<DateTime> dayEnumerator,
            ref DateTime day, ref List<DateTime>.Enumerator dayListEnumerator, ref ArrayTypeInfoOidKeyType dayClosure, ref List<DayTabCount<DateTime, double?>> matchedValues, ref getLargeObjectHeapCompactionModeTimeSpanStandardStyles valueClosure, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator,
            ref DataPoint point, ref double value, DateTime fromDate, DateTime toDate, 
            ref Chart chart)
        {
            state = 49;
        }

        /// <summary>
        /// Entry step for the date walk. It always returns 1 and resets state to 0.
        /// </summary>
        private static int ToLowerTryEnqueue(ref int nextBlock, ref int state, ref int resumeState, ref int outerState,
            ref int step, ref int count, ref DateTime date)
        {
            int next = 1;
            state = System.Convert.ToInt32(false);
            return next;
        }

        /// <summary>
        /// Cleanup step for the two-series build. It releases the series enumerator opened before
        /// the point scan.
        /// </summary>
        private static void IContributeServerContextSinkGetRaiseMethod(ref int nextBlock,
            ref int state, ref int resumeState,
            Exception caughtException, ref GetChannelSinkPropertiesDynamicBase closure, ref NirvanaDbContext dbContext,
            ref object result, ref Series series1, ref Series series2,
            ref DateTime startDate, ref ParameterExpression parameter1, ref ParameterExpression parameter2, ref List<DayTabCount<DateTime, double?>> values, ref List<DateTime> days, ref TimeSpan span, ref Func<int, DateTime> dayAt, ref IEnumerator<DateTime> dayEnumerator,
            ref DateTime day, ref List<DateTime>.Enumerator dayListEnumerator, ref ArrayTypeInfoOidKeyType dayClosure, ref List<DayTabCount<DateTime, double?>> matchedValues, ref getLargeObjectHeapCompactionModeTimeSpanStandardStyles valueClosure, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator,
            ref DataPoint point, ref double value, DateTime fromDate, DateTime toDate, 
            ref Chart chart)
        {
            // Dispose must come before the state change, because state 49 is the value that marks
            // this path as finished.
            seriesEnumerator.Dispose();
            state = 49;
        }

        /// <summary>
        /// Cleanup step for the two-series build. It releases the data point enumerator of the
        /// current series.
        /// </summary>
        private static void ERRORREFTOINVALIDTYPELIBWriteAllLines(ref int nextBlock,
            ref int state, ref int resumeState,
            Exception caughtException, ref GetChannelSinkPropertiesDynamicBase closure, ref NirvanaDbContext dbContext,
            ref object result, ref Series series1, ref Series series2,
            ref DateTime startDate, ref ParameterExpression parameter1, ref ParameterExpression parameter2, ref List<DayTabCount<DateTime, double?>> values, ref List<DateTime> days, ref TimeSpan span, ref Func<int, DateTime> dayAt, ref IEnumerator<DateTime> dayEnumerator,
            ref DateTime day, ref List<DateTime>.Enumerator dayListEnumerator, ref ArrayTypeInfoOidKeyType dayClosure, ref List<DayTabCount<DateTime, double?>> matchedValues, ref getLargeObjectHeapCompactionModeTimeSpanStandardStyles valueClosure, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator,
            ref DataPoint point, ref double value, DateTime fromDate, DateTime toDate, 
            ref Chart chart)
        {
            // This disposes only the point enumerator. The series enumerator has its own cleanup
            // step.
            pointEnumerator.Dispose();
            state = 49;
        }

        /// <summary>
        /// Sets the four-series build to state 5 and records 54 as the block to resume at when the
        /// pending step ends.
        /// </summary>
        private static void WinERROR(ref int nextBlock,
                   ref int state, ref int resumeState,
                   Exception caughtException, ref getNewLinegetDefaultGrantSet closure, ref NirvanaDbContext dbContext,
                   ref object result, ref Series series1, ref Series series2, ref Series series3, ref Series series4,
                   ref DateTime startDate, ref ParameterExpression parameter1, ref ParameterExpression parameter2, ref IQueryable<DayProductivityMinutes<DateTime, string, int>> query,
                   ref List<ProductiveNeutral> entries, ref TimeSpan span, ref Func<int, DateTime> dayAt, ref IEnumerator<DateTime> dayEnumerator,
                   ref DateTime day, ref ProductiveNeutral entry, ref string[] parts, ref List<DayProductivityMinutes<DateTime, string, int>> rows, ref List<ProductiveNeutral>.Enumerator entryEnumerator, ref WindowgetIsCOMObject entryClosure, ref List<DayProductivityMinutes<DateTime, string, int>> matchedRows, ref string[] names,
                   ref int index, ref PushigetIsAttached nameClosure, ref string name, ref ProductiveNeutral currentEntry, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator,
                   ref DataPoint point, ref double value, DateTime fromDate, DateTime toDate,
                   ref Chart chart)
        {
            // State 5 only takes effect together with resumeState. Set both, or control resumes at
            // a stale block.
            state = 5;
            resumeState = 54;
        }

        /// <summary>
        /// Same pattern as the four-series path, but for the named-series build. It resumes at
        /// block 113.
        /// </summary>
        private static void IgnoreSymbolStoreSequencePointsDisposition(ref int nextBlock,
            ref int state, ref int resumeState,
            Exception caughtException, ref CurrentEnableEditAndContinue closure, ref NirvanaDbContext dbContext,
            ref object result, ref DateTime startDate, ref ParameterExpression parameter1, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> days, ref TimeSpan span, ref Func<int, DateTime> dayAt, ref IEnumerator<DateTime> dayEnumerator,
                    ref DateTime day, ref ParameterExpression parameter2, ref List<DayCategoryMinutes<DateTime, string, int>> rows, ref List<DateTime>.Enumerator dayListEnumerator, ref AddRangeDefaultEncoder dayClosure, ref ArgumentOutOfRangeSmallCapacityCapiNative rowClosure, ref IEnumerable<DayCategoryMinutes<DateTime, string, int>> matchedRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator,
                    ref DataPoint point, ref double value, DateTime fromDate, DateTime toDate,
                    ref Chart chart)
        {
            state = 5;
            resumeState = 113;
        }

        /// <summary>
        /// One step of the named-series fill. It adds a zero point for the current day to the
        /// series matched by the row closure, then advances the name enumerator.
        /// </summary>
        private static void ItemUnknownWrapper(ref int nextBlock,
            ref int state, ref int resumeState,
            Exception caughtException, ref CurrentEnableEditAndContinue closure, ref NirvanaDbContext dbContext,
            ref object result, ref DateTime startDate, ref ParameterExpression parameter1, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> days, ref TimeSpan span, ref Func<int, DateTime> dayAt, ref IEnumerator<DateTime> dayEnumerator,
            ref DateTime day, ref ParameterExpression parameter2, ref List<DayCategoryMinutes<DateTime, string, int>> rows, ref List<DateTime>.Enumerator dayListEnumerator, ref AddRangeDefaultEncoder dayClosure, ref ArgumentOutOfRangeSmallCapacityCapiNative rowClosure, ref IEnumerable<DayCategoryMinutes<DateTime, string, int>> matchedRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator,
            ref DataPoint point, ref double value, DateTime fromDate, DateTime toDate,
            ref Chart chart)
        {
            // The zero value keeps each day present on the date axis even with no usage rows for
            // it. If no series matches the predicate, FirstOrDefault yields null and this call
            // throws a NullReferenceException.
            seriesList.FirstOrDefault(rowClosure.PrelinkEmitCalli).Points.AddXY(rowClosure.GetFileVTVOID.ProcessorValidRelatedActivityId.Date, new object[] { 0 });
            // MoveNext true gives 1 * -4 + 121 = 117, which continues the loop over names. False
            // gives 121, which leaves the loop.
            int next = System.Convert.ToInt32(nameEnumerator.MoveNext()) * -4 + 121;
            nextBlock = next;
        }

        /// <summary>
        /// Cleanup step for the four-series build. It releases the series enumerator and sets state
        /// 3.
        /// </summary>
        private static void THAIServerIdentity(ref int nextBlock,
                   ref int state, ref int resumeState,
                   Exception caughtException, ref getNewLinegetDefaultGrantSet closure, ref NirvanaDbContext dbContext,
                   ref object result, ref Series series1, ref Series series2, ref Series series3, ref Series series4,
                   ref DateTime startDate, ref ParameterExpression parameter1, ref ParameterExpression parameter2, ref IQueryable<DayProductivityMinutes<DateTime, string, int>> query,
                   ref List<ProductiveNeutral> entries, ref TimeSpan span, ref Func<int, DateTime> dayAt, ref IEnumerator<DateTime> dayEnumerator,
                   ref DateTime day, ref ProductiveNeutral entry, ref string[] parts, ref List<DayProductivityMinutes<DateTime, string, int>> rows, ref List<ProductiveNeutral>.Enumerator entryEnumerator, ref WindowgetIsCOMObject entryClosure, ref List<DayProductivityMinutes<DateTime, string, int>> matchedRows, ref string[] names,
                   ref int index, ref PushigetIsAttached nameClosure, ref string name, ref ProductiveNeutral currentEntry, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator,
                   ref DataPoint point, ref double value, DateTime fromDate, DateTime toDate,
                   ref Chart chart)
        {
            seriesEnumerator.Dispose();
            state = 3;
        }

        /// <summary>
        /// Cleanup step for the four-series build. It releases the usage-entry enumerator, the same
        /// work as the first step in this file.
        /// </summary>
        private static void getWindowsAtEntity(ref int nextBlock,
                           ref int state, ref int resumeState,
                           Exception caughtException, ref getNewLinegetDefaultGrantSet closure, ref NirvanaDbContext dbContext,
                           ref object result, ref Series series1, ref Series series2, ref Series series3, ref Series series4,
                           ref DateTime startDate, ref ParameterExpression parameter1, ref ParameterExpression parameter2, ref IQueryable<DayProductivityMinutes<DateTime, string, int>> query,
                           ref List<ProductiveNeutral> entries, ref TimeSpan span, ref Func<int, DateTime> dayAt, ref IEnumerator<DateTime> dayEnumerator,
                           ref DateTime day, ref ProductiveNeutral entry, ref string[] parts, ref List<DayProductivityMinutes<DateTime, string, int>> rows, ref List<ProductiveNeutral>.Enumerator entryEnumerator, ref WindowgetIsCOMObject entryClosure, ref List<DayProductivityMinutes<DateTime, string, int>> matchedRows, ref string[] names,
                           ref int index, ref PushigetIsAttached nameClosure, ref string name, ref ProductiveNeutral currentEntry, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator,
                           ref DataPoint point, ref double value, DateTime fromDate, DateTime toDate,
                           ref Chart chart)
        {
            // This must run even when the loop stops early. Otherwise the enumerator over the
            // entry list is never released.
            entryEnumerator.Dispose();
            state = 3;
        }

        /// <summary>
        /// Loop test over the data points of a series in the named-series build.
        /// </summary>
        private static void getKeyDataStringHandleOnStack(ref int nextBlock,
                 ref int state, ref int resumeState,
                 Exception caughtException, ref CurrentEnableEditAndContinue closure, ref NirvanaDbContext dbContext,
                 ref object result, ref DateTime startDate, ref ParameterExpression parameter1, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> days, ref TimeSpan span, ref Func<int, DateTime> dayAt, ref IEnumerator<DateTime> dayEnumerator,
                 ref DateTime day, ref ParameterExpression parameter2, ref List<DayCategoryMinutes<DateTime, string, int>> rows, ref List<DateTime>.Enumerator dayListEnumerator, ref AddRangeDefaultEncoder dayClosure, ref ArgumentOutOfRangeSmallCapacityCapiNative rowClosure, ref IEnumerable<DayCategoryMinutes<DateTime, string, int>> matchedRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator,
                         ref DataPoint point, ref double value, DateTime fromDate, DateTime toDate,
                         ref Chart chart)
        {
            // MoveNext true gives 136 (the loop body), false gives 139 (the exit). Move to the
            // next point only after the previous point has been handled.
            int next = System.Convert.ToInt32(pointEnumerator.MoveNext()) * -3 + 139;
            nextBlock = next;
        }

        /// <summary>
        /// Branch step in the date walk. Its return value is always the default 0.
        /// </summary>
        private static int HResultExceptionMarshalerToDecimal(ref int nextBlock, ref int state, ref int resumeState, ref int outerState,
            ref int step, ref int count, ref DateTime date)
        {
            // DateTime.Month is always 1 to 12, so the test is always false. That gives (0 - 1) *
            // -1 * 1 * 3 + 167 = 170, so this step always goes to block 170.
            int next = (((System.Convert.ToInt32(date.Month > 12) == System.Convert.ToInt32(true)) ? 1 : 0) - 1) * -1 * System.Convert.ToInt32(true) * 3 + 167;
            nextBlock = next;
            
            int result = default;
            return result;
        }

        /// <summary>
        /// Final cleanup for the named-series build. It disposes the database context and then sets
        /// state 4.
        /// </summary>
        private static void CreateEphemeralKeyRoleClaimType(ref int nextBlock,
                          ref int state, ref int resumeState,
                          Exception caughtException, ref CurrentEnableEditAndContinue closure, ref NirvanaDbContext dbContext,
                          ref object result, ref DateTime startDate, ref ParameterExpression parameter1, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> days, ref TimeSpan span, ref Func<int, DateTime> dayAt, ref IEnumerator<DateTime> dayEnumerator,
                          ref DateTime day, ref ParameterExpression parameter2, ref List<DayCategoryMinutes<DateTime, string, int>> rows, ref List<DateTime>.Enumerator dayListEnumerator, ref AddRangeDefaultEncoder dayClosure, ref ArgumentOutOfRangeSmallCapacityCapiNative rowClosure, ref IEnumerable<DayCategoryMinutes<DateTime, string, int>> matchedRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator,
                          ref DataPoint point, ref double value, DateTime fromDate, DateTime toDate,
                          ref Chart chart)
        {
            // The context must not be used after this call. Every query must have run and been
            // materialised before this block.
            dbContext.Dispose();
            state = 4;
        }

        /// <summary>
        /// Attaches both series to the chart and sets up a daily date axis, then starts the scan
        /// for the largest value.
        /// </summary>
        private static void GetCharEverything(ref int nextBlock,
            ref int state, ref int resumeState,
            Exception caughtException, ref GetChannelSinkPropertiesDynamicBase closure, ref NirvanaDbContext dbContext,
            ref object result, ref Series series1, ref Series series2,
            ref DateTime startDate, ref ParameterExpression parameter1, ref ParameterExpression parameter2, ref List<DayTabCount<DateTime, double?>> values, ref List<DateTime> days, ref TimeSpan span, ref Func<int, DateTime> dayAt, ref IEnumerator<DateTime> dayEnumerator,
            ref DateTime day, ref List<DateTime>.Enumerator dayListEnumerator, ref ArrayTypeInfoOidKeyType dayClosure, ref List<DayTabCount<DateTime, double?>> matchedValues, ref getLargeObjectHeapCompactionModeTimeSpanStandardStyles valueClosure, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator,
            ref DataPoint point, ref double value, DateTime fromDate, DateTime toDate,
            ref Chart chart)
        {
            // The series must be added before the next line, because chart.Series[0] must exist
            // there. After these adds, index 0 is series1.
            chart.Series.Add(series1);
            chart.Series.Add(series2);
            // Only the first series gets the DateTime X value type. The axis settings assume at
            // least one chart area at index 0.
            chart.Series[0].XValueType = ChartValueType.DateTime;
            // An interval of 1 with type Days puts one label per day. The offset of 1 shifts the
            // first label by one day from the axis start.
            chart.ChartAreas[0].AxisX.Interval = 1;
            chart.ChartAreas[0].AxisX.IntervalType = DateTimeIntervalType.Days;
            chart.ChartAreas[0].AxisX.IntervalOffset = 1;
            // The scan starts from double.MinValue, so the first point value always replaces it,
            // including negative values and zero.
            maxValue = double.MinValue;
            // The enumerator opened here is released by the cleanup step that disposes
            // seriesEnumerator. Block 25 begins the walk over the series.
            seriesEnumerator = chart.Series.GetEnumerator();
            nextBlock = 25;
        }

        /// <summary>
        /// Loop body over the day list in the two-series build. It checks whether any stored value
        /// belongs to the current day.
        /// </summary>
        private static void BackgroundColorGetHashFromFileW(ref int nextBlock,
            ref int state, ref int resumeState,
            Exception caughtException, ref GetChannelSinkPropertiesDynamicBase closure, ref NirvanaDbContext dbContext,
            ref object result, ref Series series1, ref Series series2,
            ref DateTime startDate, ref ParameterExpression parameter1, ref ParameterExpression parameter2, ref List<DayTabCount<DateTime, double?>> values, ref List<DateTime> days, ref TimeSpan span, ref Func<int, DateTime> dayAt, ref IEnumerator<DateTime> dayEnumerator,
            ref DateTime day, ref List<DateTime>.Enumerator dayListEnumerator, ref ArrayTypeInfoOidKeyType dayClosure, ref List<DayTabCount<DateTime, double?>> matchedValues, ref getLargeObjectHeapCompactionModeTimeSpanStandardStyles valueClosure, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator,
            ref DataPoint point, ref double value, DateTime fromDate, DateTime toDate,
            ref Chart chart)
        {
            // A new closure object is made for each day, so the predicate tests this day and not a
            // value left over from an earlier pass.
            ArrayTypeInfoOidKeyType newClosure = new ArrayTypeInfoOidKeyType();
            dayClosure = newClosure;
            // Current is read from the struct enumerator held by ref. MoveNext must already have
            // returned true, or Current is undefined.
            dayClosure.AccessEntriesApplicationException = dayListEnumerator.Current;
            // The Count() result is compared with 0 as a long. When no value matches the day, the
            // equality is 1, which is then compared with 0 and gives false, so the step goes to
            // block 12. When one or more values match, it goes to block 13.
            int next = ((System.Convert.ToInt32((values.Where(dayClosure.HasNeutralResourcesgetOperandType).Count() == System.Convert.ToInt64(false))) == System.Convert.ToInt32(false)) ? 1 : 0) * System.Convert.ToInt32(true) + 12;
            nextBlock = next;
        }
    }
}
