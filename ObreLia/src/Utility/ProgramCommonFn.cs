using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using ObreLia.EF;
using ObreLia.GraphRelatedFn;
using System.Linq.Expressions;

namespace ObreLia.Utility
{
    public partial class ProgramCommonFn
    {
        private static IntPtr[] SecurityRulesAttributeAccessAllowedCompound;

        private static void ReaderMatchAllKeyword(ref int state, ref int handlerState, ref int branchState, Exception exception, ref ProgramCommonFn.GetChannelSinkPropertiesDynamicBase closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref DateTime date, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref List<DayTabCount<DateTime, double?>> values, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref List<DateTime>.Enumerator dateListEnumerator, ref ProgramCommonFn.ArrayTypeInfoOidKeyType dateClosure, ref List<DayTabCount<DateTime, double?>> valueList, ref ProgramCommonFn.getLargeObjectHeapCompactionModeTimeSpanStandardStyles valueClosure, ref double value, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double maxValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // A fresh closure holds the requested range so later query expressions can read the
            // start and end dates from it.
            ProgramCommonFn.GetChannelSinkPropertiesDynamicBase closureInstance = new ProgramCommonFn.GetChannelSinkPropertiesDynamicBase();
            closure = closureInstance;
            // The start and end dates are captured before the context is created, as the queries
            // built from this closure compare against these fields.
            closure.WindowsRuntimegetId = startDate;
            closure.SystemThreadingSpinLockDebugViewEndOffset = endDate;
            // A new context is opened for each chart fill; the path that ends the work must
            // dispose it, as the disposal state elsewhere does.
            NirvanaDbContext context = new NirvanaDbContext();
            dbContext = context;
            state = 1;
        }

        private static void IsStateAvailableDynamicPartitionerForIList(ref int state, ref int handlerState, ref int branchState, Exception exception, ref ProgramCommonFn.getNewLinegetDefaultGrantSet closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime date, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<DayProductivityMinutes<DateTime, string, int>> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral item, ref string[] parts, ref List<DayProductivityMinutes<DateTime, string, int>> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProgramCommonFn.WindowgetIsCOMObject itemClosure, ref List<DayProductivityMinutes<DateTime, string, int>> rowList, ref string[] fields, ref int index, ref ProgramCommonFn.PushigetIsAttached rowClosure, ref string text, ref ProductiveNeutral currentItem, ref double value, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double maxValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // Clears any pending handler so the next step runs with no cleanup path queued.
            handlerState = default;
        }

        private static void DescriptionMetadataEntryFieldIdHResultExceptionMarshaler(ref int state, ref int handlerState, ref int branchState, Exception exception, ref ProgramCommonFn.CurrentEnableEditAndContinue closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime date, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<DayCategoryMinutes<DateTime, string, int>> rows, ref List<DateTime>.Enumerator dateListEnumerator, ref ProgramCommonFn.AddRangeDefaultEncoder nameClosure, ref ProgramCommonFn.ArgumentOutOfRangeSmallCapacityCapiNative dateClosure, ref IEnumerable<DayCategoryMinutes<DateTime, string, int>> rowQuery, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double value, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // The Y axis is pinned at zero so bars of every series share one baseline instead of
            // the chart choosing an automatic minimum.
            chart.ChartAreas[0].AxisY.Minimum = 0;
            // Ten units of headroom are added above the largest plotted value before rounding up,
            // so the tallest bar never touches the top edge. Example: maxValue 42.3 gives a
            // maximum of Math.Ceiling(52.3) = 53. With no category (no point) the maximum is 10.
            chart.ChartAreas[0].AxisY.Maximum = Math.Ceiling(Math.Max(maxValue, 0) + 10);
            // Handler 5 with branch 152 chooses where execution resumes after the axis range is
            // set.
            handlerState = 5;
            branchState = 152;
        }

        private static void IsArrayUTFBufferMarshaler(ref int state, ref int handlerState, ref int branchState, Exception exception, ref ProgramCommonFn.GetChannelSinkPropertiesDynamicBase closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref DateTime date, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref List<DayTabCount<DateTime, double?>> values, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref List<DateTime>.Enumerator dateListEnumerator, ref ProgramCommonFn.ArrayTypeInfoOidKeyType dateClosure, ref List<DayTabCount<DateTime, double?>> valueList, ref ProgramCommonFn.getLargeObjectHeapCompactionModeTimeSpanStandardStyles valueClosure, ref double value, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double maxValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // A true MoveNext gives 1 * -3 + 22 = 19, which continues the per-date loop; a false
            // one gives 22, which leaves it. Changing either constant changes the jump target for
            // both outcomes.
            int nextState = (dateListEnumerator.MoveNext() ? 1 : 0) * -3 + 22;
            state = nextState;
        }

        private static void AccessDeniedCallbackObjectAssemblyRequestEntry(ref int state, ref int handlerState, ref int branchState, Exception exception, ref ProgramCommonFn.CurrentEnableEditAndContinue closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime date, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<DayCategoryMinutes<DateTime, string, int>> rows, ref List<DateTime>.Enumerator dateListEnumerator, ref ProgramCommonFn.AddRangeDefaultEncoder nameClosure, ref ProgramCommonFn.ArgumentOutOfRangeSmallCapacityCapiNative dateClosure, ref IEnumerable<DayCategoryMinutes<DateTime, string, int>> rowQuery, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double value, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // Only the first series is marked as date-typed; the X axis settings below assume the
            // points were added with DateTime X values. With no category there is no series to mark.
            if (chart.Series.Count != 0) chart.Series[0].XValueType = ChartValueType.DateTime;
            // One gridline and label per calendar day, matching the one-point-per-day filling of
            // the series.
            chart.ChartAreas[0].AxisX.Interval = 1;
            chart.ChartAreas[0].AxisX.IntervalType = DateTimeIntervalType.Days;
            // Shifts the day labels by one interval so they line up with the day points rather
            // than with the axis origin.
            chart.ChartAreas[0].AxisX.IntervalOffset = 1;
            // Starting at the smallest double guarantees the first point examined becomes the
            // running maximum, including values that are zero or negative.
            double num = double.MinValue;
            maxValue = num;
            // The series enumerator is stored by reference so later states can keep walking it to
            // find the maximum; the state that exhausts it is responsible for disposing it.
            IEnumerator<Series> enumerator4 = chart.Series.GetEnumerator();
            seriesEnumerator = enumerator4;
            state = 133;
        }

        private static void getAuthenticatedEventCacheKey(ref int state, ref int handlerState, ref int branchState, Exception exception, ref ProgramCommonFn.GetChannelSinkPropertiesDynamicBase closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref DateTime date, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref List<DayTabCount<DateTime, double?>> values, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref List<DateTime>.Enumerator dateListEnumerator, ref ProgramCommonFn.ArrayTypeInfoOidKeyType dateClosure, ref List<DayTabCount<DateTime, double?>> valueList, ref ProgramCommonFn.getLargeObjectHeapCompactionModeTimeSpanStandardStyles valueClosure, ref double value, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double maxValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // A day with no matching record still gets a point with value zero, so every date in
            // the range appears on the X axis and the series stay aligned day by day. The Date
            // property drops any time-of-day part.
            secondSeries.Points.AddXY(dateClosure.AccessEntriesApplicationException.Date, 0);
            state = 14;
        }

        private static void CallConvThiscallsetFirstPermissionThatFailed(ref int state, ref int handlerState, ref int branchState, Exception exception, ref ProgramCommonFn.getNewLinegetDefaultGrantSet closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime date, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<DayProductivityMinutes<DateTime, string, int>> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral item, ref string[] parts, ref List<DayProductivityMinutes<DateTime, string, int>> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProgramCommonFn.WindowgetIsCOMObject itemClosure, ref List<DayProductivityMinutes<DateTime, string, int>> rowList, ref string[] fields, ref int index, ref ProgramCommonFn.PushigetIsAttached rowClosure, ref string text, ref ProductiveNeutral currentItem, ref double value, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double maxValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // A true MoveNext gives 69 - 13 = 56 to process the next item; exhausting the
            // enumerator gives 69. The enumerator is a struct held by reference, so it must be
            // advanced through this ref and not a copy, or the loop would never move on.
            int nextState = (itemEnumerator.MoveNext() ? 1 : 0) * -13 + 69;
            state = nextState;
        }

        private static void ClientReceiveReadLine(ref int state, ref int handlerState, ref int branchState, Exception exception, ref ProgramCommonFn.CurrentEnableEditAndContinue closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime date, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<DayCategoryMinutes<DateTime, string, int>> rows, ref List<DateTime>.Enumerator dateListEnumerator, ref ProgramCommonFn.AddRangeDefaultEncoder nameClosure, ref ProgramCommonFn.ArgumentOutOfRangeSmallCapacityCapiNative dateClosure, ref IEnumerable<DayCategoryMinutes<DateTime, string, int>> rowQuery, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double value, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // Same pattern as the other date loops: a remaining date gives 124 - 9 = 115, the end
            // of the list gives 124.
            int nextState = (dateListEnumerator.MoveNext() ? 1 : 0) * -9 + 124;
            state = nextState;
        }

        private static void GetSignerCertificateTypes(ref int state, ref int handlerState, ref int branchState, Exception exception, ref ProgramCommonFn.CurrentEnableEditAndContinue closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime date, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<DayCategoryMinutes<DateTime, string, int>> rows, ref List<DateTime>.Enumerator dateListEnumerator, ref ProgramCommonFn.AddRangeDefaultEncoder nameClosure, ref ProgramCommonFn.ArgumentOutOfRangeSmallCapacityCapiNative dateClosure, ref IEnumerable<DayCategoryMinutes<DateTime, string, int>> rowQuery, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double value, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // Selects handler 4 as the cleanup path for the steps that follow.
            handlerState = 4;
        }

        private static void PERSIANInfiniteTimeSpan(ref int state, ref int handlerState, ref int branchState, Exception exception, ref ProgramCommonFn.getNewLinegetDefaultGrantSet closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime date, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<DayProductivityMinutes<DateTime, string, int>> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral item, ref string[] parts, ref List<DayProductivityMinutes<DateTime, string, int>> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProgramCommonFn.WindowgetIsCOMObject itemClosure, ref List<DayProductivityMinutes<DateTime, string, int>> rowList, ref string[] fields, ref int index, ref ProgramCommonFn.PushigetIsAttached rowClosure, ref string text, ref ProductiveNeutral currentItem, ref double value, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double maxValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // Points of the current series are walked to compare each value against the running
            // maximum; this needs seriesEnumerator to be positioned on a valid series first.
            IEnumerator<DataPoint> enumerator9 = seriesEnumerator.Current.Points.GetEnumerator();
            pointEnumerator = enumerator9;
            state = 80;
        }

        private static void SoapEntitiesHostResolvePolicy(ref int state, ref int handlerState, ref int branchState, Exception exception, ref ProgramCommonFn.getNewLinegetDefaultGrantSet closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime date, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<DayProductivityMinutes<DateTime, string, int>> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral item, ref string[] parts, ref List<DayProductivityMinutes<DateTime, string, int>> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProgramCommonFn.WindowgetIsCOMObject itemClosure, ref List<DayProductivityMinutes<DateTime, string, int>> rowList, ref string[] fields, ref int index, ref ProgramCommonFn.PushigetIsAttached rowClosure, ref string text, ref ProductiveNeutral currentItem, ref double value, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double maxValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // The context is released once the data has been read; nothing after this point may
            // query through it.
            dbContext.Dispose();
            // Handler 3 follows disposal so the next step does not dispose the context a second
            // time.
            handlerState = 3;
        }

        private static void getVisualizerTypeNameCursorVisible(ref int state, ref int handlerState, ref int branchState, Exception exception, ref ProgramCommonFn.getNewLinegetDefaultGrantSet closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime date, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<DayProductivityMinutes<DateTime, string, int>> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral item, ref string[] parts, ref List<DayProductivityMinutes<DateTime, string, int>> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProgramCommonFn.WindowgetIsCOMObject itemClosure, ref List<DayProductivityMinutes<DateTime, string, int>> rowList, ref string[] fields, ref int index, ref ProgramCommonFn.PushigetIsAttached rowClosure, ref string text, ref ProductiveNeutral currentItem, ref double value, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double maxValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // A null enumerator goes to 87 and a non-null one to 86, so this step must run before
            // any dispose of the point enumerator; skipping the null check would throw when no
            // series was walked.
            state = 86 + ((pointEnumerator != null) ? 0 : 1) * 1;
        }

        private static void setControlPolicyWindowsFqbnVersion(ref int state, ref int handlerState, ref int branchState, Exception exception, ref ProgramCommonFn.getNewLinegetDefaultGrantSet closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime date, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<DayProductivityMinutes<DateTime, string, int>> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral item, ref string[] parts, ref List<DayProductivityMinutes<DateTime, string, int>> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProgramCommonFn.WindowgetIsCOMObject itemClosure, ref List<DayProductivityMinutes<DateTime, string, int>> rowList, ref string[] fields, ref int index, ref ProgramCommonFn.PushigetIsAttached rowClosure, ref string text, ref ProductiveNeutral currentItem, ref double value, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double maxValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // Handler 5 with branch 77 chooses where execution resumes after this step.
            handlerState = 5;
            branchState = 77;
        }

        private static int SoapTokenEntryPointIdentity(ref int state, ref int handlerState, ref int branchState, ref int number, ref int day, ref int week, ref DateTime date)
        {
            // Counts how many Sundays-aligned weeks precede this day: subtracting the weekday
            // index (Sunday = 0) moves day back to the start of its week, then integer division by
            // 7 gives the number of whole weeks before it. Example: day 10 falling on a Wednesday
            // (3) gives (10 - 3) / 7 + 1 = 2. If day is smaller than the weekday index the
            // numerator is negative and C# division truncates toward zero, so small negatives
            // still yield 1.
            int dayOrdinal = (day - (int)date.DayOfWeek) / 7 + 1;
            week = dayOrdinal;
            // Dispatch depends on whether the date falls Sunday through Wednesday (index below 4)
            // or Thursday through Saturday: the former goes to state 164, the latter to 163. The
            // caller's later states decide how that split adjusts the week figure.
            int nextState = (((int)date.DayOfWeek < 4) ? 1 : 0) * 1 + 163;
            state = nextState;
            // The result travels through the week reference and the state value; the return value
            // itself is always the default of zero and carries nothing.
            return default;
        }

    }
}
