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
		private static void CategoryGoToSeriesScanHead(ref int next, ref int exit, ref int resume, Exception exception, ref CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<CategoryMinutes> rows, ref List<DateTime>.Enumerator dayEnumerator, ref CategoryDayClosure dayClosure, ref CategoryCellClosure cellClosure, ref IEnumerable<CategoryMinutes> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
		{
			next = 143;
		}
		private static int WeekNumberCheckWeek53(ref int next, ref int exit, ref int resume, ref int yearShift, ref int dayNumber, ref int week, ref DateTime date)
		{
			// A code of 53 selects state 169; every other code, including zero or a negative one,
			// selects 168. The return value is always default and callers must read the chosen
			// branch from state, not from the result.
			next = (week == 53 ? 1 : 0) * 1 + 168;
			return default;
		}
		private static void CategoryNextDate(ref int next, ref int exit, ref int resume, Exception exception, ref CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<CategoryMinutes> rows, ref List<DateTime>.Enumerator dayEnumerator, ref CategoryDayClosure dayClosure, ref CategoryCellClosure cellClosure, ref IEnumerable<CategoryMinutes> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
		{
			// MoveNext gives 1 while dates remain and 0 when the sequence is used up, so the next
			// state is 107 while there is a date to handle and 109 once the date enumeration ends.
			// Swapping the factor or the base would send the loop to the wrong branch.
			next = (dateEnumerator.MoveNext() ? 1 : 0) * -2 + 109;
		}
		private static void CategoryNextCellName(ref int next, ref int exit, ref int resume, Exception exception, ref CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<CategoryMinutes> rows, ref List<DateTime>.Enumerator dayEnumerator, ref CategoryDayClosure dayClosure, ref CategoryCellClosure cellClosure, ref IEnumerable<CategoryMinutes> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
		{
			// Same pattern for categories: 117 while a category is left, 121 when the category
			// list is exhausted. An empty category list goes straight to 121 without building any
			// series.
			next = (nameEnumerator.MoveNext() ? 1 : 0) * -4 + 121;
		}
		private static void ProductivityEndSeriesFinally(ref int next, ref int exit, ref int resume, Exception exception, ref ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<ClassifiedMinutes> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<ClassifiedMinutes> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProductivityItemClosure itemClosure, ref List<ClassifiedMinutes> dayRows, ref string[] labels, ref int index, ref ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
		{
			exit = 3;
		}
		private static void ProductivityAddSeriesToChart(ref int next, ref int exit, ref int resume, Exception exception, ref ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<ClassifiedMinutes> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<ClassifiedMinutes> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProductivityItemClosure itemClosure, ref List<ClassifiedMinutes> dayRows, ref string[] labels, ref int index, ref ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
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
			next = 78;
		}
		private static void CategoryReturn(ref int next, ref int exit, ref int resume, Exception exception, ref CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<CategoryMinutes> rows, ref List<DateTime>.Enumerator dayEnumerator, ref CategoryDayClosure dayClosure, ref CategoryCellClosure cellClosure, ref IEnumerable<CategoryMinutes> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
		{
			exit = 0;
		}
		private static void ProductivitySkipUnknownLabel(ref int next, ref int exit, ref int resume, Exception exception, ref ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<ClassifiedMinutes> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<ClassifiedMinutes> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProductivityItemClosure itemClosure, ref List<ClassifiedMinutes> dayRows, ref string[] labels, ref int index, ref ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
		{
			next = 66;
		}
		private static void CategoryDisposeSeriesEnumerator(ref int next, ref int exit, ref int resume, Exception exception, ref CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<CategoryMinutes> rows, ref List<DateTime>.Enumerator dayEnumerator, ref CategoryDayClosure dayClosure, ref CategoryCellClosure cellClosure, ref IEnumerable<CategoryMinutes> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
		{
			// The series enumerator is disposed here, after the scan, and must not be used again
			// afterwards.
			seriesEnumerator.Dispose();
			exit = 4;
		}
		static ProgramCommonFn() => FillStepTable();

		[Serializable]
		private sealed partial class MinuteSelectors
		{
			public static MinuteSelectors Instance;
			public static Func<ClassifiedMinutes, int> SelectProductiveMinutes;
			public static Func<ClassifiedMinutes, int> SelectUnproductiveMinutes;
			public static Func<ClassifiedMinutes, int> SelectNeutralMinutes;
			public static Func<ClassifiedMinutes, int> SelectIdleMinutes;
			public static Func<CategoryMinutes, int> SelectCategoryMinutes;
			private static nint[] handles;
			private static int GetCategoryMinutes(ref int next, ref int exit, ref int resume, CategoryMinutes item)
			{
				// The minute total is passed on unchanged as int; summing many large totals in int
				// can overflow, so callers that add these values depend on the totals staying
				// small.
				int minutes = item.TotalTimeMins;
				exit = 0;
				return minutes;
			}
			private static int GetClassifiedMinutes(ref int next, ref int exit, ref int resume, ClassifiedMinutes item)
			{
				int minutes = item.TotalTimeMins;
				exit = 0;
				return minutes;
			}
			private static int GetClassifiedMinutesSecond(ref int next, ref int exit, ref int resume, ClassifiedMinutes item)
			{
				int minutes = item.TotalTimeMins;
				exit = 0;
				return minutes;
			}
			private static void Initialize(ref int next, ref int exit, ref int resume)
			{
				// The single shared instance is created once here, before any of the static minute
				// selectors that belong with it are assigned.
				Instance = new MinuteSelectors();
				exit = 1;
			}
			private static int GetClassifiedMinutesThird(ref int next, ref int exit, ref int resume, ClassifiedMinutes item)
			{
				int minutes = item.TotalTimeMins;
				exit = 0;
				return minutes;
			}
			private static int GetClassifiedMinutesFourth(ref int next, ref int exit, ref int resume, ClassifiedMinutes item)
			{
				int minutes = item.TotalTimeMins;
				exit = 0;
				return minutes;
			}
		}

		private sealed partial class TaskbarRangeClosure
		{
			public DateTime RangeStart;
			public DateTime RangeEnd;
			public Func<int, DateTime> DayAtSelector;
			private static nint[] handles;
			private static DateTime AddDaysToStart(ref int next, ref int exit, ref int resume, TaskbarRangeClosure closure, int days)
			{
				// Day n is the start date plus n days, keeping its time of day: a start of 1 March
				// 08:00 with n = 2 gives 3 March 08:00. A negative n moves back in time.
				DateTime date = closure.RangeStart.AddDays(days);
				exit = 0;
				return date;
			}
			static TaskbarRangeClosure() => TaskbarInitRangeHandles();
		}

		private sealed partial class TaskbarCountDayClosure
		{
			public DateTime CountDay;
			private static nint[] handles;
			private static bool IsSameDay(ref int next, ref int exit, ref int resume, DayValue item, TaskbarCountDayClosure closure)
			{
				// Only the right-hand side is cut to .Date, so a DayOfMonth value carrying a time
				// of day never equals it.
				bool matches = item.DayOfMonth == closure.CountDay.Date;
				exit = 0;
				return matches;
			}
			private static bool IsSameDaySecond(ref int next, ref int exit, ref int resume, DayValue item, TaskbarCountDayClosure closure)
			{
				bool matches = item.DayOfMonth == closure.CountDay.Date;
				exit = 0;
				return matches;
			}
			static TaskbarCountDayClosure() => TaskbarInitCountDayHandles();
		}

		private sealed partial class TaskbarUniqueCountDayClosure
		{
			public DateTime UniqueCountDay;
			private static nint[] handles;
			private static bool IsSameDay(ref int next, ref int exit, ref int resume, DayValue item, TaskbarUniqueCountDayClosure closure)
			{
				bool matches = item.DayOfMonth == closure.UniqueCountDay.Date;
				exit = 0;
				return matches;
			}
			private static bool IsSameDaySecond(ref int next, ref int exit, ref int resume, DayValue item, TaskbarUniqueCountDayClosure closure)
			{
				bool matches = item.DayOfMonth == closure.UniqueCountDay.Date;
				exit = 0;
				return matches;
			}
			static TaskbarUniqueCountDayClosure() => TaskbarInitUniqueCountDayHandles();
		}

		private sealed partial class ProductivityRangeClosure
		{
			public DateTime ProductivityStartDate;
			public DateTime ProductivityEndDate;
			public Func<int, DateTime> ProductivitySelectDay;
			private static nint[] handles;
			private static DateTime AddDaysToStart(ref int next, ref int exit, ref int resume, ProductivityRangeClosure closure, int days)
			{
				// Day n is the start plus n days, time of day kept; for example a start of 30
				// April with n = 1 gives 1 May, since AddDays carries across month ends.
				DateTime date = closure.ProductivityStartDate.AddDays(days);
				exit = 0;
				return date;
			}
			static ProductivityRangeClosure() => FillProductivityRangeHandles();
		}

		private sealed partial class ProductivityItemClosure
		{
			public ProductiveNeutral DayItem;
			private static nint[] handles;
			private static bool IsRowDate(ref int next, ref int exit, ref int resume, ref DateTime date, ClassifiedMinutes entry, ProductivityItemClosure closure)
			{
				DateTime entryDate = entry.Date;
				DateTime rowDate = closure.DayItem.dt;
				date = rowDate;
				// The row's dt is written to the ref date before comparing, so the caller sees the
				// row date even when the entry does not match. Only the row side is cut to .Date;
				// an entry date with a time part never matches.
				bool matches = entryDate == date.Date;
				exit = 0;
				return matches;
			}
			static ProductivityItemClosure() => FillProductivityItemHandles();
		}

		private sealed partial class ProductivityLabelClosure
		{
			public string ClassLabel;
			private static nint[] handles;
			private static bool MatchesClassification(ref int next, ref int exit, ref int resume, ClassifiedMinutes entry, ProductivityLabelClosure closure)
			{
				// String equality here is ordinal and case-sensitive, so classification names must
				// be spelled exactly as stored to be counted; two null values also compare as
				// equal.
				bool matches = entry.ProductivityClassification == closure.ClassLabel;
				exit = 0;
				return matches;
			}
			private static bool MatchesClassificationSecond(ref int next, ref int exit, ref int resume, ClassifiedMinutes entry, ProductivityLabelClosure closure)
			{
				bool matches = entry.ProductivityClassification == closure.ClassLabel;
				exit = 0;
				return matches;
			}
			private static bool MatchesClassificationThird(ref int next, ref int exit, ref int resume, ClassifiedMinutes entry, ProductivityLabelClosure closure)
			{
				bool matches = entry.ProductivityClassification == closure.ClassLabel;
				exit = 0;
				return matches;
			}
			private static bool MatchesClassificationFourth(ref int next, ref int exit, ref int resume, ClassifiedMinutes entry, ProductivityLabelClosure closure)
			{
				bool matches = entry.ProductivityClassification == closure.ClassLabel;
				exit = 0;
				return matches;
			}
			static ProductivityLabelClosure() => FillProductivityLabelHandles();
		}

		private sealed partial class CategoryRangeClosure
		{
			public DateTime CategoryStartDate;
			public DateTime CategoryEndDate;
			public Func<int, DateTime> CategorySelectDay;
			private static nint[] handles;
			private static DateTime AddDaysToStart(ref int next, ref int exit, ref int resume, CategoryRangeClosure closure, int days)
			{
				// Day n is the start plus n days, time of day kept; AddDays throws
				// ArgumentOutOfRangeException if the result passes DateTime.MaxValue.
				DateTime date = closure.CategoryStartDate.AddDays(days);
				exit = 0;
				return date;
			}
			static CategoryRangeClosure() => CategoryFillRangeHandles();
		}

		private sealed partial class CategoryDayClosure
		{
			public DateTime CategoryDay;
			private static nint[] handles;
			static CategoryDayClosure() => CategoryFillDayHandles();
		}

		private sealed partial class CategoryCellClosure
		{
			public string CategoryName;
			public CategoryDayClosure CellDayClosure;
			private static nint[] CellHandles;
			private static bool MatchesCellDay(ref int next, ref int exit, ref int resume, CategoryMinutes item, CategoryCellClosure closure)
			{
				// A matching day selects state 2 and any other day selects 3. The comparison uses
				// the .Date of the stored start value, so its time of day is ignored, while
				// item.Date is compared as it stands; a time part on the item therefore gives no
				// match.
				next = (item.Date == closure.CellDayClosure.CategoryDay.Date ? 0 : 1) * 1 + 2;
				return default;
			}
			private static bool RejectCell(ref int next, ref int exit, ref int resume, CategoryMinutes item, CategoryCellClosure closure)
			{
				bool matches = false;
				exit = 0;
				return matches;
			}
		}
	}
}
