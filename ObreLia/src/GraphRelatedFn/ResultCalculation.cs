/*
 * Computes productivity results as stepped state machines: each private step method takes the
 * shared next, exit and resume counters by reference, does one small piece of work and writes the
 * number of the step that should follow or an exit code. The daily pass walks the input list and
 * hands the same list back. The weekly and monthly passes group the records by week start or by
 * year and month, summarise each group and return a new list. Each pass opens an enumerator in its
 * Begin step, loops through MoveNext and Continue, and reaches Dispose through Leave before its
 * Return step yields a list. CreateResult and CreateSummaryResult turn minute counts into a
 * ModelResult with a percentage and two pass flags. The nested Selectors class keeps lazily cached
 * delegates for the grouping queries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObreLia.Model;

namespace ObreLia.GraphRelatedFn
{
    public static partial class ResultCalculation
    {
        /// <summary>
        /// Table of native-sized entries for the outer class, filled by the static constructor
        /// through FillCalculationStateTable before any static member of the class is reached.
        /// </summary>
        private static nint[] stateTable;

        /// <summary>
        /// Starts the daily pass: the enumerator is handed back through the ref parameter so later
        /// steps can advance and dispose the same instance. The returned list is only a
        /// placeholder; next = 1 picks the next step.
        /// </summary>
        private static List<ModelResult> DailyBegin(ref int next, ref int exit, ref int resume, Exception exception, ref List<ModelResult>.Enumerator enumerator, ref ModelResult current, ref object sync, List<ModelResult> results)
        {
            // The enumerator records the list's version, so if results is changed while this pass
            // runs, a later MoveNext throws InvalidOperationException.
            enumerator = results.GetEnumerator();
            next = 1;
            return default(global::System.Collections.Generic.List<ObreLia.Model.ModelResult>);
        }

        /// <summary>
        /// Loop-body step of the weekly pass. In this code it reads none of its by-ref state and
        /// only routes to step 17.
        /// </summary>
        private static List<ModelResult> WeeklyContinue(ref int next, ref int exit, ref int resume, Exception exception, ref List<WeekTotals<DateTime, int, int, double>> weeks, ref List<ModelResult> weeklyResults, ref List<WeekTotals<DateTime, int, int, double>>.Enumerator weekEnumerator, ref WeekTotals<DateTime, int, int, double> currentWeek, ref object sync, ref ModelResult currentResult, List<ModelResult> results)
        {
            next = 17;

            return default(global::System.Collections.Generic.List<ObreLia.Model.ModelResult>);
        }

        /// <summary>
        /// Loop-body step of the monthly pass. It reads none of its by-ref state and only routes to
        /// step 10.
        /// </summary>
        private static List<ModelResult> MonthlyContinue(ref int next, ref int exit, ref int resume, Exception exception, ref List<ModelResult> monthlyResults, ref List<MonthTotals<int, int, int, int, double>>.Enumerator monthEnumerator, ref MonthTotals<int, int, int, int, double> currentMonth, ref object sync, ref ModelResult currentResult, List<ModelResult> results)
        {
            next = 10;

            return default(global::System.Collections.Generic.List<ObreLia.Model.ModelResult>);
        }

        /// <summary>
        /// Hands back the caller's own list reference rather than a copy, so callers see the same
        /// instance they passed in. Exit becomes 8.
        /// </summary>
        private static List<ModelResult> DailyReturn(ref int next, ref int exit, ref int resume, Exception exception, ref List<ModelResult>.Enumerator enumerator, ref ModelResult current, ref object sync, List<ModelResult> results)
        {
            var returned = results;
            exit = 8;
            return (returned);
        }

        /// <summary>
        /// Routes the daily pass on to step 3 without touching the enumerator or the current
        /// record.
        /// </summary>
        private static List<ModelResult> DailyContinue(ref int next, ref int exit, ref int resume, Exception exception, ref List<ModelResult>.Enumerator enumerator, ref ModelResult current, ref object sync, List<ModelResult> results)
        {
            next = 3;
            return default(global::System.Collections.Generic.List<ObreLia.Model.ModelResult>);
        }

        /// <summary>
        /// Yields monthlyResults, the list created in MonthlyBegin, not the input records.
        /// </summary>
        private static List<ModelResult> MonthlyReturn(ref int next, ref int exit, ref int resume, Exception exception, ref List<ModelResult> monthlyResults, ref List<MonthTotals<int, int, int, int, double>>.Enumerator monthEnumerator, ref MonthTotals<int, int, int, int, double> currentMonth, ref object sync, ref ModelResult currentResult, List<ModelResult> results)
        {
            var returned = monthlyResults;
            exit = 0;
            return (returned);
        }

        private static List<ModelResult> WeeklyLeave(ref int next, ref int exit, ref int resume, Exception exception, ref List<WeekTotals<DateTime, int, int, double>> weeks, ref List<ModelResult> weeklyResults, ref List<WeekTotals<DateTime, int, int, double>>.Enumerator weekEnumerator, ref WeekTotals<DateTime, int, int, double> currentWeek, ref object sync, ref ModelResult currentResult, List<ModelResult> results)
        {
            // Sets both the exit code that runs the cleanup step and the resume state, so the week
            // enumerator is disposed before the weekly list is returned.
            exit = 4;
            resume = 20;

            return default(global::System.Collections.Generic.List<ObreLia.Model.ModelResult>);
        }

        private static ModelResult CreateResult(ref int next, ref int exit, ref int resume, DateTime date, int totalMinutes, int productiveMinutes)
        {
            var result = new ModelResult();


            result.dt = date;
            result.TotMins = totalMinutes;
            result.ProdMins = productiveMinutes;
            // Integer division would give 0 for any partial day, so the numerator is cast to
            // double first. Floor rounds down, so 119 of 240 minutes is 49.58 and becomes 49, not
            // 50. No minutes at all give 0.
            result.ProdPercent = totalMinutes == 0 ? 0 : (int)Math.Floor((((double)productiveMinutes) / totalMinutes) * 100);
            // The double division cannot throw: 120 of 200 minutes gives 0.6 and passes, while
            // exactly half, such as 100 of 200, fails because the test is strict. A zero total
            // gives NaN for zero productive minutes, which compares false, and positive infinity
            // otherwise.
            result.ProductivityPass = ((double)productiveMinutes / totalMinutes) > 0.5;
            // This flag is independent of the ratio: 160 productive minutes fail and 161 pass,
            // whatever the total.
            result.HourlyPass = productiveMinutes > 160;
            exit = 0;
            return (result);
        }

        private static List<ModelResult> MonthlyMoveNext(ref int next, ref int exit, ref int resume, Exception exception, ref List<ModelResult> monthlyResults, ref List<MonthTotals<int, int, int, int, double>>.Enumerator monthEnumerator, ref MonthTotals<int, int, int, int, double> currentMonth, ref object sync, ref ModelResult currentResult, List<ModelResult> results)
        {
            // Turns the MoveNext result into a step number without branching. True gives 1 * -2 +
            // 11 = 9 and false gives 0 * -2 + 11 = 11, so another month and the end of the groups
            // lead to different steps.
            int following = (monthEnumerator.MoveNext() ? 1 : 0) * -2 + 11; ;
            next = following;

            return default(global::System.Collections.Generic.List<ObreLia.Model.ModelResult>);
        }

        private static List<ModelResult> WeeklyMoveNext(ref int next, ref int exit, ref int resume, Exception exception, ref List<WeekTotals<DateTime, int, int, double>> weeks, ref List<ModelResult> weeklyResults, ref List<WeekTotals<DateTime, int, int, double>>.Enumerator weekEnumerator, ref WeekTotals<DateTime, int, int, double> currentWeek, ref object sync, ref ModelResult currentResult, List<ModelResult> results)
        {
            // Same arithmetic with base 18: a further week gives 16 and an exhausted enumerator
            // gives 18.
            int following = (weekEnumerator.MoveNext() ? 1 : 0) * -2 + 18; ;
            next = following;

            return default(global::System.Collections.Generic.List<ObreLia.Model.ModelResult>);
        }

        private static List<ModelResult> WeeklyBegin(ref int next, ref int exit, ref int resume, Exception exception, ref List<WeekTotals<DateTime, int, int, double>> weeks, ref List<ModelResult> weeklyResults, ref List<WeekTotals<DateTime, int, int, double>>.Enumerator weekEnumerator, ref WeekTotals<DateTime, int, int, double> currentWeek, ref object sync, ref ModelResult currentResult, List<ModelResult> results)
        {
            // Groups the records by WeekKeySelector and maps each group through
            // WeekSummarySelector. Each delegate is bound to Instance on first use and cached in
            // its static field, so this depends on Instance having been set. ToList runs the query
            // here, so the enumerator below walks a fixed list.
            weeks = results.GroupBy(Selectors.WeekKeySelector ?? (Selectors.WeekKeySelector = Selectors.Instance.ComputeWeekStart)).Select(Selectors.WeekSummarySelector ?? (Selectors.WeekSummarySelector = Selectors.Instance.BuildWeekSummary)).ToList();

            // WeeklyReturn hands back this list, not the input records.
            weeklyResults = new List<ModelResult>();


            weekEnumerator = weeks.GetEnumerator();

            next = 15;

            return default(global::System.Collections.Generic.List<ObreLia.Model.ModelResult>);
        }

        /// <summary>
        /// Uses the same exit-and-resume pattern as WeeklyLeave, with the daily codes exit 11 and
        /// resume 6.
        /// </summary>
        private static List<ModelResult> DailyLeave(ref int next, ref int exit, ref int resume, Exception exception, ref List<ModelResult>.Enumerator enumerator, ref ModelResult current, ref object sync, List<ModelResult> results)
        {
            exit = 11;
            resume = 6;
            return default(global::System.Collections.Generic.List<ObreLia.Model.ModelResult>);
        }

        /// <summary>
        /// Exit 4 matches WeeklyLeave's exit code, while resume 13 belongs to the monthly pass. Its
        /// null return equals the default value the other steps return.
        /// </summary>
        private static List<ModelResult> MonthlyLeave(ref int next, ref int exit, ref int resume, Exception exception, ref List<ModelResult> monthlyResults, ref List<MonthTotals<int, int, int, int, double>>.Enumerator monthEnumerator, ref MonthTotals<int, int, int, int, double> currentMonth, ref object sync, ref ModelResult currentResult, List<ModelResult> results)
        {
            exit = 4;
            resume = 13;

            return null;
        }

        private static List<ModelResult> DailyMoveNext(ref int next, ref int exit, ref int resume, Exception exception, ref List<ModelResult>.Enumerator enumerator, ref ModelResult current, ref object sync, List<ModelResult> results)
        {
            // True gives 1 * -2 + 4 = 2 and false gives 4, so running out of records moves the
            // pass to a different step than finding one.
            int following = (enumerator.MoveNext() ? 1 : 0) * -2 + 4; ;
            next = following;

            return default(global::System.Collections.Generic.List<ObreLia.Model.ModelResult>);
        }

        /// <summary>
        /// List&lt;T&gt;.Enumerator is a struct held here by reference, so Dispose acts on the
        /// caller's enumerator and not on a copy. Exit becomes 7.
        /// </summary>
        private static List<ModelResult> DailyDispose(ref int next, ref int exit, ref int resume, Exception exception, ref List<ModelResult>.Enumerator enumerator, ref ModelResult current, ref object sync, List<ModelResult> results)
        {
            enumerator.Dispose();
            exit = 7;
            return default(global::System.Collections.Generic.List<ObreLia.Model.ModelResult>);
        }

        /// <summary>
        /// Builds a ModelResult for summed week or month totals. The thresholds are the same
        /// absolute values as for a single day, so a month with 161 productive minutes in total
        /// already passes HourlyPass.
        /// </summary>
        private static ModelResult CreateSummaryResult(ref int next, ref int exit, ref int resume, DateTime date, int totalMinutes, int productiveMinutes)
        {
            var result = new ModelResult();


            result.dt = date;
            result.TotMins = totalMinutes;
            result.ProdMins = productiveMinutes;
            // Same rule as for daily records, without the zero check, applied to summed week or month totals. Example: 900
            // productive of 1,500 total gives 60 and passes both checks.
            result.ProdPercent = (int)Math.Floor((((double)productiveMinutes) / totalMinutes) * 100);
            result.ProductivityPass = ((double)productiveMinutes / totalMinutes) > 0.5;
            result.HourlyPass = productiveMinutes > 160;
            exit = 0;
            return (result);
        }

        private static List<ModelResult> WeeklyDispose(ref int next, ref int exit, ref int resume, Exception exception, ref List<WeekTotals<DateTime, int, int, double>> weeks, ref List<ModelResult> weeklyResults, ref List<WeekTotals<DateTime, int, int, double>>.Enumerator weekEnumerator, ref WeekTotals<DateTime, int, int, double> currentWeek, ref object sync, ref ModelResult currentResult, List<ModelResult> results)
        {
            // Disposes the shared week enumerator through the by-ref struct and sets exit 2.
            weekEnumerator.Dispose();
            exit = 2;
            return default(global::System.Collections.Generic.List<ObreLia.Model.ModelResult>);
        }

        private static List<ModelResult> MonthlyBegin(ref int next, ref int exit, ref int resume, Exception exception, ref List<ModelResult> monthlyResults, ref List<MonthTotals<int, int, int, int, double>>.Enumerator monthEnumerator, ref MonthTotals<int, int, int, int, double> currentMonth, ref object sync, ref ModelResult currentResult, List<ModelResult> results)
        {
            // Unlike WeeklyBegin, this step keeps the summaries in a local list. Only that list's
            // enumerator outlives the step, through monthEnumerator.
            var grouped = results.GroupBy(Selectors.MonthKeySelector ?? (Selectors.MonthKeySelector = Selectors.Instance.ComputeMonthKey)).Select(Selectors.MonthSummarySelector ?? (Selectors.MonthSummarySelector = Selectors.Instance.BuildMonthSummary)).ToList();
            monthlyResults = new List<ModelResult>();

            monthEnumerator = grouped.GetEnumerator();

            next = 8;

            return default(global::System.Collections.Generic.List<ObreLia.Model.ModelResult>);
        }

        private static List<ModelResult> MonthlyDispose(ref int next, ref int exit, ref int resume, Exception exception, ref List<ModelResult> monthlyResults, ref List<MonthTotals<int, int, int, int, double>>.Enumerator monthEnumerator, ref MonthTotals<int, int, int, int, double> currentMonth, ref object sync, ref ModelResult currentResult, List<ModelResult> results)
        {
            // Disposes the caller's month enumerator through the by-ref struct and sets exit 3.
            monthEnumerator.Dispose();
            exit = 3;
            return default(global::System.Collections.Generic.List<ObreLia.Model.ModelResult>);
        }

        /// <summary>
        /// Returns the list created in WeeklyBegin, holding whatever the loop steps added, not the
        /// raw daily records.
        /// </summary>
        private static List<ModelResult> WeeklyReturn(ref int next, ref int exit, ref int resume, Exception exception, ref List<WeekTotals<DateTime, int, int, double>> weeks, ref List<ModelResult> weeklyResults, ref List<WeekTotals<DateTime, int, int, double>>.Enumerator weekEnumerator, ref WeekTotals<DateTime, int, int, double> currentWeek, ref object sync, ref ModelResult currentResult, List<ModelResult> results)
        {
            var returned = weeklyResults;
            exit = 0;
            return (returned);
        }

        /// <summary>
        /// The static constructor fills the outer table once, before the first access to any static
        /// member of ResultCalculation.
        /// </summary>
        static ResultCalculation() => FillCalculationStateTable();
        [global::System.Serializable]
        private sealed partial class Selectors
        {
            /// <summary>
            /// This is the receiver for every cached delegate below. It stays null until
            /// InitializeInstance runs, and the ?? assignments read it only while a cache field is
            /// still empty.
            /// </summary>
            public static Selectors Instance;
            /// <summary>
            /// Each of these fields caches one delegate bound to Instance. The null-coalescing
            /// assignments at the use sites fill a field on first use and reuse it afterwards, so a
            /// filled field keeps the Instance it was created with.
            /// </summary>
            public static Func<ModelResult, YearMonth<int, int>> MonthKeySelector;
            public static Func<ModelResult, int> MonthTotalSelector;
            public static Func<ModelResult, int> MonthProductiveSelector;
            public static Func<ModelResult, int> MonthOpenAppSelector;
            public static Func<IGrouping<YearMonth<int, int>, ModelResult>, MonthTotals<int, int, int, int, double>> MonthSummarySelector;
            public static Func<ModelResult, DateTime> WeekKeySelector;
            public static Func<ModelResult, int> WeekTotalSelector;
            public static Func<ModelResult, int> WeekProductiveSelector;
            public static Func<ModelResult, int> WeekOpenAppSelector;
            public static Func<IGrouping<DateTime, ModelResult>, WeekTotals<DateTime, int, int, double>> WeekSummarySelector;
            /// <summary>
            /// A separate table for this nested class, distinct from the outer stateTable of the
            /// same name.
            /// </summary>
            private static nint[] stateTable;
            /// <summary>
            /// The projection helpers below each return one field of a ModelResult and set exit 0.
            /// The month and week variants read the same fields.
            /// </summary>
            private static int SelectMonthProdMins(ref int next, ref int exit, ref int resume, ModelResult target)
            {
                var value = target.ProdMins;
                exit = 0;
                return (value);
            }

            private static int SelectMonthTotMins(ref int next, ref int exit, ref int resume, ModelResult target)
            {
                var value = target.TotMins;
                exit = 0;
                return (value);
            }

            private static int SelectMonthOpenApps(ref int next, ref int exit, ref int resume, ModelResult target)
            {
                var value = target.AvgOpenApp;
                exit = 0;
                return (value);
            }

            private static int SelectWeekOpenApps(ref int next, ref int exit, ref int resume, ModelResult target)
            {
                var value = target.AvgOpenApp;
                exit = 0;
                return (value);
            }

            private static MonthTotals<int, int, int, int, double> SummarizeMonth(ref int next, ref int exit, ref int resume, IGrouping<YearMonth<int, int>, ModelResult> monthGroup)
            {
                // Sums total and productive minutes and averages AvgOpenApp as a double, so values
                // 3 and 4 give 3.5. Enumerable.Sum over int is checked, so totals above
                // int.MaxValue throw OverflowException. A group from GroupBy has at least one
                // element, so Average never sees an empty sequence.
                var summary = new MonthTotals<int, int, int, int, double>(monthGroup.Key.Year, monthGroup.Key.Month, monthGroup.Sum(MonthTotalSelector ?? (MonthTotalSelector = Instance.ReadMonthTotalMinutes)), monthGroup.Sum(MonthProductiveSelector ?? (MonthProductiveSelector = Instance.ReadMonthProductiveMinutes)), monthGroup.Average(MonthOpenAppSelector ?? (MonthOpenAppSelector = Instance.ReadMonthOpenApps)));
                exit = 0;
                return (summary);
            }

            private static int SelectWeekTotMins(ref int next, ref int exit, ref int resume, ModelResult target)
            {
                var value = target.TotMins;
                exit = 0;
                return (value);
            }

            private static int SelectWeekProdMins(ref int next, ref int exit, ref int resume, ModelResult target)
            {
                var value = target.ProdMins;
                exit = 0;
                return (value);
            }

            private static WeekTotals<DateTime, int, int, double> SummarizeWeek(ref int next, ref int exit, ref int resume, IGrouping<DateTime, ModelResult> weekGroup)
            {
                // Applies the same reductions as SummarizeMonth, keyed by the week start date
                // instead of year and month.
                var summary = new WeekTotals<DateTime, int, int, double>(weekGroup.Key, weekGroup.Sum(WeekTotalSelector ?? (WeekTotalSelector = Instance.ReadWeekTotalMinutes)), weekGroup.Sum(WeekProductiveSelector ?? (WeekProductiveSelector = Instance.ReadWeekProductiveMinutes)), weekGroup.Average(WeekOpenAppSelector ?? (WeekOpenAppSelector = Instance.ReadWeekOpenApps)));
                exit = 0;
                return (summary);
            }

            private static DateTime GetWeekStart(ref int next, ref int exit, ref int resume, ref DateTime day, ref DateTime stamp, ModelResult target)
            {
                var value = target.dt;
                day = value;
                value = day.Date;
                day = value;
                // dayRef aliases the by-ref day parameter, which now holds the date with its time
                // cut off.
                ref DateTime dayRef = ref day;
                stamp = target.dt;
                // DayOfWeek counts Sunday as 0, so a Wednesday at 14:30 (3) maps to midnight of
                // the preceding Sunday and a Sunday maps to its own midnight. Every record in one
                // Sunday-to-Saturday span gets the same key.
                var weekStart = dayRef.AddDays(-(int)stamp.DayOfWeek);
                exit = 0;
                return (weekStart);
            }

            private static YearMonth<int, int> GetMonthKey(ref int next, ref int exit, ref int resume, ref DateTime stamp, ModelResult target)
            {
                var value = target.dt;
                stamp = value;
                int year = stamp.Year;
                value = target.dt;
                stamp = value;
                // Year and month come from the same timestamp, which is read twice. Day and time
                // are dropped, so all records in one calendar month share a key.
                var key = new YearMonth<int, int>(year, stamp.Month);
                exit = 0;
                return (key);
            }

            private static void InitializeInstance(ref int next, ref int exit, ref int resume)
            {
                // Creates the receiver for the cached delegates. The exit value is 2 here, unlike
                // the 0 the projection helpers set.
                Instance = new Selectors();
                exit = 2;
            }
        }

        private sealed partial class WeekMatch
        {
            /// <summary>
            /// IsSameWeek reads this record's dt, so the field must be set before that call.
            /// </summary>
            public ModelResult Result;
            private static nint[] stateTable;

            private static bool IsSameWeek(ref int next, ref int exit, ref int resume, ref DateTime day, ref DateTime stamp, WeekTotals<DateTime, int, int, double> week, WeekMatch match)
            {
                var weekStart = week.WeekStart;
                var value = match.Result.dt;
                day = value;
                value = day.Date;
                day = value;
                ref DateTime dayRef = ref day;
                stamp = match.Result.dt;
                // Recomputes the record's week start with the same rule as GetWeekStart and
                // compares it with the week's key. A record from the Saturday before the week's
                // Sunday gives a start seven days earlier and does not match.
                var same = weekStart == dayRef.AddDays(-(int)stamp.DayOfWeek);
                exit = 0;
                return (same);
            }

            /// <summary>
            /// Fills this class's own table once, before the first use of WeekMatch.
            /// </summary>
            static WeekMatch() => FillWeekMatchStateTable();
        }
    }
}
