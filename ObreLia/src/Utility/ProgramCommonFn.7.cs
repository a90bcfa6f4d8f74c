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
        private static void CategoryDisposePointEnumerator(ref int next, ref int exit, ref int resume, Exception exception, ref CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<String> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<DayCategoryMinutes<DateTime, string, int>> rows, ref List<DateTime>.Enumerator dayEnumerator, ref CategoryDayClosure dayClosure, ref CategoryCellClosure cellClosure, ref IEnumerable<DayCategoryMinutes<DateTime, string, int>> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // Callers must supply a non-null pointEnumerator; a null one throws here because the call
            // is made without a null check.
            pointEnumerator.Dispose();
            exit = 4;
        }
        private static void TaskbarCheckPointEnumerator(ref int next, ref int exit, ref int resume, Exception exception, ref TaskbarRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref List<DayTabCount<DateTime, double?>> values, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref List<DateTime>.Enumerator dayEnumerator, ref TaskbarCountDayClosure dayClosure, ref List<DayTabCount<DateTime, double?>> secondValues, ref TaskbarUniqueCountDayClosure valueClosure, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            int num;
            if (pointEnumerator != null)
                num = 0;
            else
                num = 1;
            // Picks the next step from whether pointEnumerator is set: a non-null enumerator gives 33
            // and a null one gives 34.
            next = num * 1 + 33;
        }
        private static int WeekNumberCheckJanuaryThursday(ref int next, ref int exit, ref int resume, ref int yearShift, ref int dayNumber, ref int week, ref DateTime date)
        {
            // Maps the count test to a step number: count below 32 gives 1 * 4 + 158 = 162,
            // otherwise 0 * 4 + 158 = 158. The return value is always zero and carries no result;
            // the outcome is only the value left in next.
            int val = Convert.ToInt32(dayNumber < 32) * 4 + 158;
            next = val;
            return default(int);
        }
        private static void TaskbarEndDateFinally(ref int next, ref int exit, ref int resume, Exception exception, ref TaskbarRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref List<DayTabCount<DateTime, double?>> values, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref List<DateTime>.Enumerator dayEnumerator, ref TaskbarCountDayClosure dayClosure, ref List<DayTabCount<DateTime, double?>> secondValues, ref TaskbarUniqueCountDayClosure valueClosure, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // Only exit changes here; next and every other reference are left as they
            // came in.
            exit = 49;
        }
        private static void CategoryLeaveSeriesScan(ref int next, ref int exit, ref int resume, Exception exception, ref CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<String> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<DayCategoryMinutes<DateTime, string, int>> rows, ref List<DateTime>.Enumerator dayEnumerator, ref CategoryDayClosure dayClosure, ref CategoryCellClosure cellClosure, ref IEnumerable<DayCategoryMinutes<DateTime, string, int>> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // Sets both state values together, exit to 5 and resume to 148; the
            // matching routine further down uses 5 and 132, so the second value tells the two
            // paths apart.
            exit = 5;
            resume = 148;
        }
        private static void ProductivityCheckContext(ref int next, ref int exit, ref int resume, Exception exception, ref ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<DayProductivityMinutes<DateTime, string, int>> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<DayProductivityMinutes<DateTime, string, int>> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProductivityItemClosure itemClosure, ref List<DayProductivityMinutes<DateTime, string, int>> dayRows, ref string[] labels, ref int index, ref ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            int val;
            // Branches on whether the database context exists: a non-null dbContext gives step 95 and
            // a null one gives 96.
            if (dbContext != null)
                val = 0;
            else
                val = 1;
            next = val * 1 + 95;
        }
        private static void ProductivityTestLabelIndex(ref int next, ref int exit, ref int resume, Exception exception, ref ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<DayProductivityMinutes<DateTime, string, int>> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<DayProductivityMinutes<DateTime, string, int>> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProductivityItemClosure itemClosure, ref List<DayProductivityMinutes<DateTime, string, int>> dayRows, ref string[] labels, ref int index, ref ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // Loop test over labels. While index is still inside the array the step
            // is 1 * -11 + 68 = 57, and once index reaches Length it is 68. labels
            // must be non-null, or reading Length throws.
            int val = Convert.ToInt32(index < labels.Length) * -11 + 68;
            next = val;
        }
        private static void CategoryCheckPointEnumerator(ref int next, ref int exit, ref int resume, Exception exception, ref CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<String> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<DayCategoryMinutes<DateTime, string, int>> rows, ref List<DateTime>.Enumerator dayEnumerator, ref CategoryDayClosure dayClosure, ref CategoryCellClosure cellClosure, ref IEnumerable<DayCategoryMinutes<DateTime, string, int>> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            int num;
            // Chooses the next step from whether pointEnumerator is set: non-null gives 141 and null
            // gives 142.
            if (pointEnumerator != null)
                num = 0;
            else
                num = 1;
            next = num * 1 + 141;
        }

        private static void TaskbarEndPointFinally(ref int next, ref int exit, ref int resume, Exception exception, ref TaskbarRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref List<DayTabCount<DateTime, double?>> values, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref List<DateTime>.Enumerator dayEnumerator, ref TaskbarCountDayClosure dayClosure, ref List<DayTabCount<DateTime, double?>> secondValues, ref TaskbarUniqueCountDayClosure valueClosure, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // Only exit is written, to 49, the same value the earlier routine with this
            // parameter list sets.
            exit = 49;
        }

        private static void CategoryAddNameSeries(ref int next, ref int exit, ref int resume, Exception exception, ref CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<String> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<DayCategoryMinutes<DateTime, string, int>> rows, ref List<DateTime>.Enumerator dayEnumerator, ref CategoryDayClosure dayClosure, ref CategoryCellClosure cellClosure, ref IEnumerable<DayCategoryMinutes<DateTime, string, int>> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // Builds one chart series named after the current string from nameEnumerator and
            // appends it to seriesList, so the list keeps the same order as the source strings.
            // nameEnumerator must already be on a valid item before this runs.
            Series series3 = new Series(nameEnumerator.Current);
            series = series3;
            seriesList.Add(series);
            // Advances nameEnumerator after the add. If another item follows, the step is 1 * -2
            // + 103 = 101, which repeats the add; at the end it is 103. A duplicate name still
            // gets its own new Series here, because nothing checks the list for an existing name.
            int val = Convert.ToInt32(nameEnumerator.MoveNext()) * -2 + 103;
            next = val;
        }

        private static void CategoryLeaveAddLoop(ref int next, ref int exit, ref int resume, Exception exception, ref CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<String> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<DayCategoryMinutes<DateTime, string, int>> rows, ref List<DateTime>.Enumerator dayEnumerator, ref CategoryDayClosure dayClosure, ref CategoryCellClosure cellClosure, ref IEnumerable<DayCategoryMinutes<DateTime, string, int>> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // Uses the same exit value of 5 as the routine above, but sets resume to
            // 132 instead of 148.
            exit = 5;
            resume = 132;
        }

        private static void TaskbarCheckDateEnumerator(ref int next, ref int exit, ref int resume, Exception exception, ref TaskbarRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref List<DayTabCount<DateTime, double?>> values, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref List<DateTime>.Enumerator dayEnumerator, ref TaskbarCountDayClosure dayClosure, ref List<DayTabCount<DateTime, double?>> secondValues, ref TaskbarUniqueCountDayClosure valueClosure, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            int num;
            // The test is on the DateTime enumerator: a non-null one gives step 7 and a null one
            // gives 8.
            if (dateEnumerator != null)
                num = 0;
            else
                num = 1;
            next = num * 1 + 7;
        }

        private static void ProductivityAddDayPoints(ref int next, ref int exit, ref int resume, Exception exception, ref ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<DayProductivityMinutes<DateTime, string, int>> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<DayProductivityMinutes<DateTime, string, int>> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProductivityItemClosure itemClosure, ref List<DayProductivityMinutes<DateTime, string, int>> dayRows, ref string[] labels, ref int index, ref ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // Copies the current ProductiveNeutral row into currentItem before any point is added, so
            // all four series read the same row.
            ProductiveNeutral current = itemEnumerator.Current;
            currentItem = current;
            // Adds one point to each of the four series at the same X value, currentItem.dt. The
            // order is productive, unproductive, neutral, then idle minutes, which keeps the four
            // series aligned point for point. itemEnumerator must be on a valid row, and firstSeries to
            // fourthSeries must be non-null.
            firstSeries.Points.AddXY((object)currentItem.dt, new object[] { currentItem.ProductiveMins });
            secondSeries.Points.AddXY((object)currentItem.dt, new object[] { currentItem.UnProductiveMins });
            thirdSeries.Points.AddXY((object)currentItem.dt, new object[] { currentItem.NeutralMins });
            fourthSeries.Points.AddXY((object)currentItem.dt, new object[] { currentItem.IdleMins });
            // Moves to the next row only after all four points are added. If a row remains, the
            // step is 1 * -2 + 75 = 73, which repeats the add; when the list is done, it is 75.
            int val = Convert.ToInt32(itemEnumerator.MoveNext()) * -2 + 75;
            next = val;
        }

        private static void ProductivityNextDate(ref int next, ref int exit, ref int resume, Exception exception, ref ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<DayProductivityMinutes<DateTime, string, int>> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<DayProductivityMinutes<DateTime, string, int>> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProductivityItemClosure itemClosure, ref List<DayProductivityMinutes<DateTime, string, int>> dayRows, ref string[] labels, ref int index, ref ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // Advances the DateTime enumerator: if it has another value the step is 48, and when
            // it is exhausted the step is 50. Because the enumerator moves here, the caller must
            // not advance it a second time.
            int val = Convert.ToInt32(dateEnumerator.MoveNext()) * -2 + 50;
            next = val;
        }

        private static void ProductivityEndPointFinally(ref int next, ref int exit, ref int resume, Exception exception, ref ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<DayProductivityMinutes<DateTime, string, int>> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<DayProductivityMinutes<DateTime, string, int>> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProductivityItemClosure itemClosure, ref List<DayProductivityMinutes<DateTime, string, int>> dayRows, ref string[] labels, ref int index, ref ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // Only exit is written, to 3; next is left unchanged.
            exit = 3;
        }
    }
}
