using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms.DataVisualization.Charting;
using ObreLia.EF;
using CategoryMinutes = ObreLia.GraphRelatedFn.DayCategoryMinutes<System.DateTime, string, int>;
using ClassifiedMinutes = ObreLia.GraphRelatedFn.DayProductivityMinutes<System.DateTime, string, int>;
using DayValue = ObreLia.GraphRelatedFn.DayTabCount<System.DateTime, System.Nullable<double>>;

namespace ObreLia.Utility
{
	public partial class ProgramCommonFn
	{
		private static void SafeHeapHandleCacheResult(ref int state, ref int step, ref int flag, Exception error, ref CurrentEnableEditAndContinue closure, ref NirvanaDbContext context, ref object lockObject, ref DateTime startDate, ref ParameterExpression parameter, ref List<string> categories, ref List<Series> seriesList, ref List<string>.Enumerator categoryEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dayFactory, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression innerParameter, ref List<CategoryMinutes> totals, ref List<DateTime>.Enumerator dateListEnumerator, ref AddRangeDefaultEncoder dateClosure, ref ArgumentOutOfRangeSmallCapacityCapiNative categoryClosure, ref IEnumerable<CategoryMinutes> totalsQuery, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime from, DateTime to, ref Chart chart)
		{
			state = 143;
		}
		private static int ClearShadowCopyPathMemberInfoSerializationHolder(ref int state, ref int step, ref int flag, ref int left, ref int right, ref int code, ref DateTime date)
		{
			// A code of 53 selects state 169; every other code, including zero or a negative one,
			// selects 168. The return value is always default and callers must read the chosen
			// branch from state, not from the result.
			int next = (code == 53 ? 1 : 0) * 1 + 168;
			state = next;
			return default;
		}
		private static void TokenElevationMonthEnd(ref int state, ref int step, ref int flag, Exception error, ref CurrentEnableEditAndContinue closure, ref NirvanaDbContext context, ref object lockObject, ref DateTime startDate, ref ParameterExpression parameter, ref List<string> categories, ref List<Series> seriesList, ref List<string>.Enumerator categoryEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dayFactory, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression innerParameter, ref List<CategoryMinutes> totals, ref List<DateTime>.Enumerator dateListEnumerator, ref AddRangeDefaultEncoder dateClosure, ref ArgumentOutOfRangeSmallCapacityCapiNative categoryClosure, ref IEnumerable<CategoryMinutes> totalsQuery, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime from, DateTime to, ref Chart chart)
		{
			// MoveNext gives 1 while dates remain and 0 when the sequence is used up, so the next
			// state is 107 while there is a date to handle and 109 once the date enumeration ends.
			// Swapping the factor or the base would send the loop to the wrong branch.
			int next = (dateEnumerator.MoveNext() ? 1 : 0) * -2 + 109;
			state = next;
		}
		private static void AnonymousCreateIdentityPermission(ref int state, ref int step, ref int flag, Exception error, ref CurrentEnableEditAndContinue closure, ref NirvanaDbContext context, ref object lockObject, ref DateTime startDate, ref ParameterExpression parameter, ref List<string> categories, ref List<Series> seriesList, ref List<string>.Enumerator categoryEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dayFactory, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression innerParameter, ref List<CategoryMinutes> totals, ref List<DateTime>.Enumerator dateListEnumerator, ref AddRangeDefaultEncoder dateClosure, ref ArgumentOutOfRangeSmallCapacityCapiNative categoryClosure, ref IEnumerable<CategoryMinutes> totalsQuery, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime from, DateTime to, ref Chart chart)
		{
			// Same pattern for categories: 117 while a category is left, 121 when the category
			// list is exhausted. An empty category list goes straight to 121 without building any
			// series.
			int next = (categoryEnumerator.MoveNext() ? 1 : 0) * -4 + 121;
			state = next;
		}
		private static void RightAltPressedSystemDefaultCharSize(ref int state, ref int step, ref int flag, Exception error, ref getNewLinegetDefaultGrantSet closure, ref NirvanaDbContext context, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime startDate, ref ParameterExpression parameter, ref ParameterExpression innerParameter, ref IQueryable<ClassifiedMinutes> totalsQuery, ref List<ProductiveNeutral> rows, ref TimeSpan span, ref Func<int, DateTime> dayFactory, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral row, ref string[] categories, ref List<ClassifiedMinutes> totals, ref List<ProductiveNeutral>.Enumerator rowEnumerator, ref WindowgetIsCOMObject rowClosure, ref List<ClassifiedMinutes> dayTotals, ref string[] classifications, ref int index, ref PushigetIsAttached classificationClosure, ref string classification, ref ProductiveNeutral total, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime from, DateTime to, ref Chart chart)
		{
			step = 3;
		}
		private static void EndOfStreamRemoveRange(ref int state, ref int step, ref int flag, Exception error, ref getNewLinegetDefaultGrantSet closure, ref NirvanaDbContext context, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime startDate, ref ParameterExpression parameter, ref ParameterExpression innerParameter, ref IQueryable<ClassifiedMinutes> totalsQuery, ref List<ProductiveNeutral> rows, ref TimeSpan span, ref Func<int, DateTime> dayFactory, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral row, ref string[] categories, ref List<ClassifiedMinutes> totals, ref List<ProductiveNeutral>.Enumerator rowEnumerator, ref WindowgetIsCOMObject rowClosure, ref List<ClassifiedMinutes> dayTotals, ref string[] classifications, ref int index, ref PushigetIsAttached classificationClosure, ref string classification, ref ProductiveNeutral total, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime from, DateTime to, ref Chart chart)
		{
			// The four series go in as first, third, second, fourth, so chart.Series indexes
			// differ from the field names: chart.Series[1] is thirdSeries and chart.Series[2] is
			// secondSeries. Anything that later reaches a series by index depends on this order.
			chart.Series.Add(firstSeries);
			chart.Series.Add(thirdSeries);
			chart.Series.Add(secondSeries);
			chart.Series.Add(fourthSeries);

			// この行を追加してX軸タイプを日時に変更
			chart.Series[0].XValueType = ChartValueType.DateTime;

			// With Interval 1 and IntervalType Days, the X axis puts one label and grid step per
			// calendar day; this holds only because XValueType above makes X values DateTime,
			// otherwise the interval counts plain numbers instead of days.
			chart.ChartAreas[0].AxisX.Interval = 1; // 日単位に変更 
			chart.ChartAreas[0].AxisX.IntervalType = DateTimeIntervalType.Days;
			// IntervalOffset of 1 moves the first label one interval (one day) past the axis
			// minimum, so labels sit on day boundaries rather than on the raw minimum.
			chart.ChartAreas[0].AxisX.IntervalOffset = 1; // 最初から1日表示
			// Starting at double.MinValue instead of zero lets any point value, including negative
			// or zero totals, replace it on the first comparison. If no series holds any point,
			// maxValue stays at double.MinValue, so a caller using it for an axis maximum has to
			// handle that case.
			maxValue = double.MinValue;
			// The enumerator is stored through the ref parameter so a later state can walk the
			// series and their points to find the highest value; it must be disposed once that
			// walk ends.
			IEnumerator<Series> enumerator = chart.Series.GetEnumerator();
			seriesEnumerator = enumerator;
			state = 78;
		}
		private static void FlushAsyncInternaldIndexOf(ref int state, ref int step, ref int flag, Exception error, ref CurrentEnableEditAndContinue closure, ref NirvanaDbContext context, ref object lockObject, ref DateTime startDate, ref ParameterExpression parameter, ref List<string> categories, ref List<Series> seriesList, ref List<string>.Enumerator categoryEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dayFactory, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression innerParameter, ref List<CategoryMinutes> totals, ref List<DateTime>.Enumerator dateListEnumerator, ref AddRangeDefaultEncoder dateClosure, ref ArgumentOutOfRangeSmallCapacityCapiNative categoryClosure, ref IEnumerable<CategoryMinutes> totalsQuery, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime from, DateTime to, ref Chart chart)
		{
			step = 0;
		}
		private static void EqualToSetMaxThreads(ref int state, ref int step, ref int flag, Exception error, ref getNewLinegetDefaultGrantSet closure, ref NirvanaDbContext context, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime startDate, ref ParameterExpression parameter, ref ParameterExpression innerParameter, ref IQueryable<ClassifiedMinutes> totalsQuery, ref List<ProductiveNeutral> rows, ref TimeSpan span, ref Func<int, DateTime> dayFactory, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral row, ref string[] categories, ref List<ClassifiedMinutes> totals, ref List<ProductiveNeutral>.Enumerator rowEnumerator, ref WindowgetIsCOMObject rowClosure, ref List<ClassifiedMinutes> dayTotals, ref string[] classifications, ref int index, ref PushigetIsAttached classificationClosure, ref string classification, ref ProductiveNeutral total, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime from, DateTime to, ref Chart chart)
		{
			state = 66;
		}
		private static void ParallelLoopStateStackBehaviourPush(ref int state, ref int step, ref int flag, Exception error, ref CurrentEnableEditAndContinue closure, ref NirvanaDbContext context, ref object lockObject, ref DateTime startDate, ref ParameterExpression parameter, ref List<string> categories, ref List<Series> seriesList, ref List<string>.Enumerator categoryEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dayFactory, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression innerParameter, ref List<CategoryMinutes> totals, ref List<DateTime>.Enumerator dateListEnumerator, ref AddRangeDefaultEncoder dateClosure, ref ArgumentOutOfRangeSmallCapacityCapiNative categoryClosure, ref IEnumerable<CategoryMinutes> totalsQuery, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime from, DateTime to, ref Chart chart)
		{
			// The series enumerator is disposed here, after the scan, and must not be used again
			// afterwards.
			seriesEnumerator.Dispose();
			step = 4;
		}
		static ProgramCommonFn() => EventTokencNamedArgs();

		[Serializable]
		private sealed partial class CharCapacitySymDocumentType
		{
			public static CharCapacitySymDocumentType FullTrustAssembliessetNumberDecimalDigits;
			public static Func<ClassifiedMinutes, int> ReferenceToTextBufferAttributeString;
			public static Func<ClassifiedMinutes, int> CodePageHeaderToIntPtr;
			public static Func<ClassifiedMinutes, int> ClientReceiveResponseXmlNamespace;
			public static Func<ClassifiedMinutes, int> OpCodePermissionSetName;
			public static Func<CategoryMinutes, int> GetDefaultMembersIChannelSinkBase;
			private static nint[] handles;
			private static int GetCategoryMinutes(ref int state, ref int step, ref int flag, CategoryMinutes item)
			{
				// The minute total is passed on unchanged as int; summing many large totals in int
				// can overflow, so callers that add these values depend on the totals staying
				// small.
				int minutes = item.TotalTimeMins;
				step = 0;
				return minutes;
			}
			private static int GetClassifiedMinutes(ref int state, ref int step, ref int flag, ClassifiedMinutes item)
			{
				int minutes = item.TotalTimeMins;
				step = 0;
				return minutes;
			}
			private static int GetClassifiedMinutesSecond(ref int state, ref int step, ref int flag, ClassifiedMinutes item)
			{
				int minutes = item.TotalTimeMins;
				step = 0;
				return minutes;
			}
			private static void Initialize(ref int state, ref int step, ref int flag)
			{
				// The single shared instance is created once here, before any of the static minute
				// selectors that belong with it are assigned.
				FullTrustAssembliessetNumberDecimalDigits = new CharCapacitySymDocumentType();
				step = 1;
			}
			private static int GetClassifiedMinutesThird(ref int state, ref int step, ref int flag, ClassifiedMinutes item)
			{
				int minutes = item.TotalTimeMins;
				step = 0;
				return minutes;
			}
			private static int GetClassifiedMinutesFourth(ref int state, ref int step, ref int flag, ClassifiedMinutes item)
			{
				int minutes = item.TotalTimeMins;
				step = 0;
				return minutes;
			}
		}

		private sealed partial class GetChannelSinkPropertiesDynamicBase
		{
			public DateTime WindowsRuntimegetId;
			public DateTime SystemThreadingSpinLockDebugViewEndOffset;
			public Func<int, DateTime> ReadAsyncInternaldIntroducedMethodEnumerator;
			private static nint[] handles;
			private static DateTime AddDaysToStart(ref int state, ref int step, ref int flag, GetChannelSinkPropertiesDynamicBase closure, int days)
			{
				// Day n is the start date plus n days, keeping its time of day: a start of 1 March
				// 08:00 with n = 2 gives 3 March 08:00. A negative n moves back in time.
				DateTime date = closure.WindowsRuntimegetId.AddDays(days);
				step = 0;
				return date;
			}
			static GetChannelSinkPropertiesDynamicBase() => PermissionSetEnumeratorInternalNativeRVA();
		}

		private sealed partial class ArrayTypeInfoOidKeyType
		{
			public DateTime AccessEntriesApplicationException;
			private static nint[] handles;
			private static bool IsSameDay(ref int state, ref int step, ref int flag, DayValue item, ArrayTypeInfoOidKeyType closure)
			{
				// Only the right-hand side is cut to .Date, so a DayOfMonth value carrying a time
				// of day never equals it.
				bool matches = item.DayOfMonth == closure.AccessEntriesApplicationException.Date;
				step = 0;
				return matches;
			}
			private static bool IsSameDaySecond(ref int state, ref int step, ref int flag, DayValue item, ArrayTypeInfoOidKeyType closure)
			{
				bool matches = item.DayOfMonth == closure.AccessEntriesApplicationException.Date;
				step = 0;
				return matches;
			}
			static ArrayTypeInfoOidKeyType() => EncodedArrayTypeBind();
		}

		private sealed partial class getLargeObjectHeapCompactionModeTimeSpanStandardStyles
		{
			public DateTime SerializableAttributeAuthenticationType;
			private static nint[] handles;
			private static bool IsSameDay(ref int state, ref int step, ref int flag, DayValue item, getLargeObjectHeapCompactionModeTimeSpanStandardStyles closure)
			{
				bool matches = item.DayOfMonth == closure.SerializableAttributeAuthenticationType.Date;
				step = 0;
				return matches;
			}
			private static bool IsSameDaySecond(ref int state, ref int step, ref int flag, DayValue item, getLargeObjectHeapCompactionModeTimeSpanStandardStyles closure)
			{
				bool matches = item.DayOfMonth == closure.SerializableAttributeAuthenticationType.Date;
				step = 0;
				return matches;
			}
			static getLargeObjectHeapCompactionModeTimeSpanStandardStyles() => RequestedExecutionLevelIsSoapActionValidForMethodBase();
		}

		private sealed partial class getNewLinegetDefaultGrantSet
		{
			public DateTime CharSetNotSpecTraceLoggingDataCollector;
			public DateTime SerializedStoreCapsLockOn;
			public Func<int, DateTime> ImageFileMachineMetadataException;
			private static nint[] handles;
			private static DateTime AddDaysToStart(ref int state, ref int step, ref int flag, getNewLinegetDefaultGrantSet closure, int days)
			{
				// Day n is the start plus n days, time of day kept; for example a start of 30
				// April with n = 1 gives 1 May, since AddDays carries across month ends.
				DateTime date = closure.CharSetNotSpecTraceLoggingDataCollector.AddDays(days);
				step = 0;
				return date;
			}
			static getNewLinegetDefaultGrantSet() => ForkJoinOperationTypeAwaitTaskContinuationScheduled();
		}

		private sealed partial class WindowgetIsCOMObject
		{
			public ProductiveNeutral AsyncWaitHandleIsSurrogate;
			private static nint[] handles;
			private static bool IsRowDate(ref int state, ref int step, ref int flag, ref DateTime date, ClassifiedMinutes entry, WindowgetIsCOMObject closure)
			{
				DateTime entryDate = entry.Date;
				DateTime rowDate = closure.AsyncWaitHandleIsSurrogate.dt;
				date = rowDate;
				// The row's dt is written to the ref date before comparing, so the caller sees the
				// row date even when the entry does not match. Only the row side is cut to .Date;
				// an entry date with a time part never matches.
				bool matches = entryDate == date.Date;
				step = 0;
				return matches;
			}
			static WindowgetIsCOMObject() => setCurrencyNegativePatterngetContextProperties();
		}

		private sealed partial class PushigetIsAttached
		{
			public string ReplaceStringMacrosDeleteOnClose;
			private static nint[] handles;
			private static bool MatchesClassification(ref int state, ref int step, ref int flag, ClassifiedMinutes entry, PushigetIsAttached closure)
			{
				// String equality here is ordinal and case-sensitive, so classification names must
				// be spelled exactly as stored to be counted; two null values also compare as
				// equal.
				bool matches = entry.ProductivityClassification == closure.ReplaceStringMacrosDeleteOnClose;
				step = 0;
				return matches;
			}
			private static bool MatchesClassificationSecond(ref int state, ref int step, ref int flag, ClassifiedMinutes entry, PushigetIsAttached closure)
			{
				bool matches = entry.ProductivityClassification == closure.ReplaceStringMacrosDeleteOnClose;
				step = 0;
				return matches;
			}
			private static bool MatchesClassificationThird(ref int state, ref int step, ref int flag, ClassifiedMinutes entry, PushigetIsAttached closure)
			{
				bool matches = entry.ProductivityClassification == closure.ReplaceStringMacrosDeleteOnClose;
				step = 0;
				return matches;
			}
			private static bool MatchesClassificationFourth(ref int state, ref int step, ref int flag, ClassifiedMinutes entry, PushigetIsAttached closure)
			{
				bool matches = entry.ProductivityClassification == closure.ReplaceStringMacrosDeleteOnClose;
				step = 0;
				return matches;
			}
			static PushigetIsAttached() => LIBFLAGFHASDISKIMAGEGetParentToken();
		}

		private sealed partial class CurrentEnableEditAndContinue
		{
			public DateTime IStringableHelpergetPermissionType;
			public DateTime CFBltS;
			public Func<int, DateTime> BitFieldEnumToStringIsHighSurrogate;
			private static nint[] handles;
			private static DateTime AddDaysToStart(ref int state, ref int step, ref int flag, CurrentEnableEditAndContinue closure, int days)
			{
				// Day n is the start plus n days, time of day kept; AddDays throws
				// ArgumentOutOfRangeException if the result passes DateTime.MaxValue.
				DateTime date = closure.IStringableHelpergetPermissionType.AddDays(days);
				step = 0;
				return date;
			}
			static CurrentEnableEditAndContinue() => DependentOSDataRedirectionProxy();
		}

		private sealed partial class AddRangeDefaultEncoder
		{
			public DateTime ProcessorValidRelatedActivityId;
			private static nint[] handles;
			static AddRangeDefaultEncoder() => AssemblyKeyNameAttributeIServerFormatterSinkProvider();
		}

		private sealed partial class ArgumentOutOfRangeSmallCapacityCapiNative
		{
			public string GetCreationTimeSynchronizationContext;
			public AddRangeDefaultEncoder GetFileVTVOID;
			private static nint[] ObjectUserObserved;
			private static bool DecryptValueTransformBlock(ref int state, ref int step, ref int flag, CategoryMinutes item, ArgumentOutOfRangeSmallCapacityCapiNative closure)
			{
				// A matching day selects state 2 and any other day selects 3. The comparison uses
				// the .Date of the stored start value, so its time of day is ignored, while
				// item.Date is compared as it stands; a time part on the item therefore gives no
				// match.
				int next = (item.Date == closure.GetFileVTVOID.ProcessorValidRelatedActivityId.Date ? 0 : 1) * 1 + 2;
				state = next;
				return default;
			}
			private static bool getPermissionStateSystemTime(ref int state, ref int step, ref int flag, CategoryMinutes item, ArgumentOutOfRangeSmallCapacityCapiNative closure)
			{
				bool matches = false;
				step = 0;
				return matches;
			}
		}
	}
}
