using System;
using System.Collections.Generic;
using System.Linq;
using ObreLia.Model;
using WeekRow = ObreLia.GraphRelatedFn.WeekTotals<System.DateTime, int, int, double>;
using MonthRow = ObreLia.GraphRelatedFn.MonthTotals<int, int, int, int, double>;

namespace ObreLia.GraphRelatedFn
{
    public static unsafe partial class ResultCalculation
    {
        /// <summary>Checks each daily result against the goals in place and returns the same list.</summary>
        public static List<ModelResult> Daily(List<ModelResult> results)
        {
            // state is the next table slot to run. exit is what the last step asked the loop to
            // do. resume is the slot to continue at once the dispose steps have run.
            int state = 0, exit = -1, resume = 0;
            // The enumerator is a struct, so it lives here and every step gets it by ref; a copy
            // would not advance.
            var enumerator = default(List<ModelResult>.Enumerator);
            ModelResult current = null;
            object sync = null;
            List<ModelResult> Run(ref int at)
            {
                // Reset before every step, so a step that sets no exit code just moves on to the
                // slot it wrote into at.
                exit = -1;
                return ((delegate*<ref int, ref int, ref int, Exception, ref List<ModelResult>.Enumerator, ref ModelResult, ref object, List<ModelResult>, List<ModelResult>>)stateTable[at])(ref at, ref exit, ref resume, null, ref enumerator, ref current, ref sync, results);
            }
            // Walks from slot 5 with its own position, leaving state and resume alone, until a
            // step reports exit 7.
            void RunFinally() { int at = 5; do Run(ref at); while (exit != 7); }
            while (true)
            {
                // Taken before the step runs, because the step overwrites state. A throw from
                // slots 1 to 4 runs the dispose steps first and is then rethrown unchanged.
                bool inTry = state >= 1 && state <= 4;
                List<ModelResult> value;
                try { value = Run(ref state); }
                catch { if (inTry) RunFinally(); throw; }
                // Exit 8 ends the run. Any code other than 8 or 11 loops on to the slot the step
                // chose.
                if (exit == 8)
                    return value;
                // Exit 11 leaves the protected region: the dispose steps run first, then control
                // jumps to the slot the step stored in resume.
                if (exit == 11)
                {
                    RunFinally();
                    state = resume;
                }
            }
        }

        /// <summary>One result per month (Year, Month) of the daily results, each checked against the goals.</summary>
        public static List<ModelResult> Monthly(List<ModelResult> results)
        {
            // Entry slot 7. Slots 8 to 11 are protected, and slot 12 starts the dispose steps,
            // which end on exit 3. The exit codes belong to each family: here 0 returns and 4
            // leaves the region, not Daily's 8 and 11.
            int state = 7, exit = -1, resume = 0;
            List<ModelResult> monthlyResults = null;
            var monthEnumerator = default(List<MonthRow>.Enumerator);
            MonthRow currentMonth = null;
            object sync = null;
            ModelResult currentResult = null;
            List<ModelResult> Run(ref int at)
            {
                exit = -1;
                return ((delegate*<ref int, ref int, ref int, Exception, ref List<ModelResult>, ref List<MonthRow>.Enumerator, ref MonthRow, ref object, ref ModelResult, List<ModelResult>, List<ModelResult>>)stateTable[at])(ref at, ref exit, ref resume, null, ref monthlyResults, ref monthEnumerator, ref currentMonth, ref sync, ref currentResult, results);
            }
            void RunFinally() { int at = 12; do Run(ref at); while (exit != 3); }
            while (true)
            {
                bool inTry = state >= 8 && state <= 11;
                List<ModelResult> value;
                try { value = Run(ref state); }
                catch { if (inTry) RunFinally(); throw; }
                if (exit == 0)
                    return value;
                if (exit == 4)
                {
                    RunFinally();
                    state = resume;
                }
            }
        }

        /// <summary>One result per week (starting Sunday) of the daily results, each checked against the goals.</summary>
        public static List<ModelResult> Weekly(List<ModelResult> results)
        {
            // Entry slot 14. Slots 15 to 18 are protected, and the dispose steps start at 19 and
            // end on exit 2. Exit 0 returns and 4 leaves the region.
            int state = 14, exit = -1, resume = 0;
            List<WeekRow> weeks = null;
            List<ModelResult> weeklyResults = null;
            var weekEnumerator = default(List<WeekRow>.Enumerator);
            WeekRow currentWeek = null;
            object sync = null;
            ModelResult currentResult = null;
            List<ModelResult> Run(ref int at)
            {
                exit = -1;
                return ((delegate*<ref int, ref int, ref int, Exception, ref List<WeekRow>, ref List<ModelResult>, ref List<WeekRow>.Enumerator, ref WeekRow, ref object, ref ModelResult, List<ModelResult>, List<ModelResult>>)stateTable[at])(ref at, ref exit, ref resume, null, ref weeks, ref weeklyResults, ref weekEnumerator, ref currentWeek, ref sync, ref currentResult, results);
            }
            void RunFinally() { int at = 19; do Run(ref at); while (exit != 2); }
            while (true)
            {
                bool inTry = state >= 15 && state <= 18;
                List<ModelResult> value;
                try { value = Run(ref state); }
                catch { if (inTry) RunFinally(); throw; }
                if (exit == 0)
                    return value;
                if (exit == 4)
                {
                    RunFinally();
                    state = resume;
                }
            }
        }

        /// <summary>
        /// Slot 21 of the table below. A creation step runs once, so exit is never read.
        /// </summary>
        public static ModelResult CreateResult(DateTime date, int totalMinutes, int productiveMinutes) => RunCreate(21, date, totalMinutes, productiveMinutes);

        public static ModelResult CreateSummaryResult(DateTime date, int totalMinutes, int productiveMinutes) => RunCreate(22, date, totalMinutes, productiveMinutes);

        /// <summary>Runs a single-step creation family from its entry state; the step returns with exit 0.</summary>
        private static ModelResult RunCreate(int state, DateTime date, int totalMinutes, int productiveMinutes)
        {
            int exit = -1, resume = 0;
            // state goes in by ref, but whatever the step writes back is dropped.
            return ((delegate*<ref int, ref int, ref int, DateTime, int, int, ModelResult>)stateTable[state])(ref state, ref exit, ref resume, date, totalMinutes, productiveMinutes);
        }

        private static List<ModelResult> DailyCheckResult(ref int next, ref int exit, ref int resume, Exception exception, ref List<ModelResult>.Enumerator enumerator, ref ModelResult current, ref object sync, List<ModelResult> results)
        {
            // A null element throws here; the loop then runs the dispose steps and rethrows.
            current = enumerator.Current;
            // Overwrites whatever type the result had. The item is changed in place, not copied.
            current.ResultType = "Daily";
            current.CheckGoals();
            // Slot 3 advances the enumerator. exit stays -1, so the returned null is ignored and
            // the loop goes on.
            next = 3;
            return default(List<ModelResult>);
        }

        private static List<ModelResult> MonthlyAddResult(ref int next, ref int exit, ref int resume, Exception exception, ref List<ModelResult> monthlyResults, ref List<MonthRow>.Enumerator monthEnumerator, ref MonthRow currentMonth, ref object sync, ref ModelResult currentResult, List<ModelResult> results)
        {
            currentMonth = monthEnumerator.Current;
            // Each month's result is dated on day 1 of its Year and Month. A Month outside 1 to 12
            // makes the DateTime constructor throw.
            currentResult = CreateSummaryResult(new DateTime(currentMonth.Year, currentMonth.Month, 1), currentMonth.TotMins, currentMonth.ProdMins);
            // Math.Round defaults to banker's rounding: an average of 2.5 becomes 2 and 3.5
            // becomes 4.
            currentResult.AvgOpenApp = (int)Math.Round(currentMonth.AvgOpenApp);
            currentResult.ResultType = "Monthly";
            // Every field is filled before CheckGoals, and the result is added only after it, so
            // the list holds only checked results.
            currentResult.CheckGoals();
            monthlyResults.Add(currentResult);
            // Slot 10 advances the month enumerator.
            next = 10;
            return default(List<ModelResult>);
        }

        private static List<ModelResult> WeeklyAddResult(ref int next, ref int exit, ref int resume, Exception exception, ref List<WeekRow> weeks, ref List<ModelResult> weeklyResults, ref List<WeekRow>.Enumerator weekEnumerator, ref WeekRow currentWeek, ref object sync, ref ModelResult currentResult, List<ModelResult> results)
        {
            currentWeek = weekEnumerator.Current;
            // Dated on the week's own start value, unchanged.
            currentResult = CreateSummaryResult(currentWeek.WeekStart, currentWeek.TotMins, currentWeek.ProdMins);
            // Uses the same banker's rounding as the monthly path: 4.5 becomes 4.
            currentResult.AvgOpenApp = (int)Math.Round(currentWeek.AvgOpenApp);
            currentResult.ResultType = "Weekly";
            currentResult.CheckGoals();
            weeklyResults.Add(currentResult);
            // Slot 17 advances the week enumerator.
            next = 17;
            return default(List<ModelResult>);
        }

        private static void FillCalculationStateTable()
        {
            // Each entry's index is its state number. Every entry slot, next value and RunFinally
            // start above depends on this order, so inserting or moving an entry shifts them all.
            // Each cast must match the signature its caller casts back to.
            stateTable = new nint[]
            {
                (nint)(delegate*<ref int, ref int, ref int, Exception, ref List<ModelResult>.Enumerator, ref ModelResult, ref object, List<ModelResult>, List<ModelResult>>)&DailyBegin,
                (nint)(delegate*<ref int, ref int, ref int, Exception, ref List<ModelResult>.Enumerator, ref ModelResult, ref object, List<ModelResult>, List<ModelResult>>)&DailyContinue,
                (nint)(delegate*<ref int, ref int, ref int, Exception, ref List<ModelResult>.Enumerator, ref ModelResult, ref object, List<ModelResult>, List<ModelResult>>)&DailyCheckResult,
                (nint)(delegate*<ref int, ref int, ref int, Exception, ref List<ModelResult>.Enumerator, ref ModelResult, ref object, List<ModelResult>, List<ModelResult>>)&DailyMoveNext,
                (nint)(delegate*<ref int, ref int, ref int, Exception, ref List<ModelResult>.Enumerator, ref ModelResult, ref object, List<ModelResult>, List<ModelResult>>)&DailyLeave,
                (nint)(delegate*<ref int, ref int, ref int, Exception, ref List<ModelResult>.Enumerator, ref ModelResult, ref object, List<ModelResult>, List<ModelResult>>)&DailyDispose,
                (nint)(delegate*<ref int, ref int, ref int, Exception, ref List<ModelResult>.Enumerator, ref ModelResult, ref object, List<ModelResult>, List<ModelResult>>)&DailyReturn,
                (nint)(delegate*<ref int, ref int, ref int, Exception, ref List<ModelResult>, ref List<MonthRow>.Enumerator, ref MonthRow, ref object, ref ModelResult, List<ModelResult>, List<ModelResult>>)&MonthlyBegin,
                (nint)(delegate*<ref int, ref int, ref int, Exception, ref List<ModelResult>, ref List<MonthRow>.Enumerator, ref MonthRow, ref object, ref ModelResult, List<ModelResult>, List<ModelResult>>)&MonthlyContinue,
                (nint)(delegate*<ref int, ref int, ref int, Exception, ref List<ModelResult>, ref List<MonthRow>.Enumerator, ref MonthRow, ref object, ref ModelResult, List<ModelResult>, List<ModelResult>>)&MonthlyAddResult,
                (nint)(delegate*<ref int, ref int, ref int, Exception, ref List<ModelResult>, ref List<MonthRow>.Enumerator, ref MonthRow, ref object, ref ModelResult, List<ModelResult>, List<ModelResult>>)&MonthlyMoveNext,
                (nint)(delegate*<ref int, ref int, ref int, Exception, ref List<ModelResult>, ref List<MonthRow>.Enumerator, ref MonthRow, ref object, ref ModelResult, List<ModelResult>, List<ModelResult>>)&MonthlyLeave,
                (nint)(delegate*<ref int, ref int, ref int, Exception, ref List<ModelResult>, ref List<MonthRow>.Enumerator, ref MonthRow, ref object, ref ModelResult, List<ModelResult>, List<ModelResult>>)&MonthlyDispose,
                (nint)(delegate*<ref int, ref int, ref int, Exception, ref List<ModelResult>, ref List<MonthRow>.Enumerator, ref MonthRow, ref object, ref ModelResult, List<ModelResult>, List<ModelResult>>)&MonthlyReturn,
                (nint)(delegate*<ref int, ref int, ref int, Exception, ref List<WeekRow>, ref List<ModelResult>, ref List<WeekRow>.Enumerator, ref WeekRow, ref object, ref ModelResult, List<ModelResult>, List<ModelResult>>)&WeeklyBegin,
                (nint)(delegate*<ref int, ref int, ref int, Exception, ref List<WeekRow>, ref List<ModelResult>, ref List<WeekRow>.Enumerator, ref WeekRow, ref object, ref ModelResult, List<ModelResult>, List<ModelResult>>)&WeeklyContinue,
                (nint)(delegate*<ref int, ref int, ref int, Exception, ref List<WeekRow>, ref List<ModelResult>, ref List<WeekRow>.Enumerator, ref WeekRow, ref object, ref ModelResult, List<ModelResult>, List<ModelResult>>)&WeeklyAddResult,
                (nint)(delegate*<ref int, ref int, ref int, Exception, ref List<WeekRow>, ref List<ModelResult>, ref List<WeekRow>.Enumerator, ref WeekRow, ref object, ref ModelResult, List<ModelResult>, List<ModelResult>>)&WeeklyMoveNext,
                (nint)(delegate*<ref int, ref int, ref int, Exception, ref List<WeekRow>, ref List<ModelResult>, ref List<WeekRow>.Enumerator, ref WeekRow, ref object, ref ModelResult, List<ModelResult>, List<ModelResult>>)&WeeklyLeave,
                (nint)(delegate*<ref int, ref int, ref int, Exception, ref List<WeekRow>, ref List<ModelResult>, ref List<WeekRow>.Enumerator, ref WeekRow, ref object, ref ModelResult, List<ModelResult>, List<ModelResult>>)&WeeklyDispose,
                (nint)(delegate*<ref int, ref int, ref int, Exception, ref List<WeekRow>, ref List<ModelResult>, ref List<WeekRow>.Enumerator, ref WeekRow, ref object, ref ModelResult, List<ModelResult>, List<ModelResult>>)&WeeklyReturn,
                (nint)(delegate*<ref int, ref int, ref int, DateTime, int, int, ModelResult>)&CreateResult,
                (nint)(delegate*<ref int, ref int, ref int, DateTime, int, int, ModelResult>)&CreateSummaryResult,
            };
        }

        private sealed unsafe partial class Selectors
        {
            static Selectors()
            {
                // The table has to exist before the first dispatch below, which runs slot 0.
                FillStateTable();
                int state = 0, exit = -1, resume = 0;
                ((delegate*<ref int, ref int, ref int, void>)stateTable[state])(ref state, ref exit, ref resume);
            }

            internal DateTime ComputeWeekStart(ModelResult r)
            {
                // Slot 1 is GetWeekStart. day and stamp are scratch values the step fills by ref.
                int state = 1, exit = -1, resume = 0;
                DateTime day = default, stamp = default;
                return ((delegate*<ref int, ref int, ref int, ref DateTime, ref DateTime, ModelResult, DateTime>)stateTable[state])(ref state, ref exit, ref resume, ref day, ref stamp, r);
            }

            internal WeekRow BuildWeekSummary(IGrouping<DateTime, ModelResult> g)
            {
                int state = 2, exit = -1, resume = 0;
                return ((delegate*<ref int, ref int, ref int, IGrouping<DateTime, ModelResult>, WeekRow>)stateTable[state])(ref state, ref exit, ref resume, g);
            }

            internal YearMonth<int, int> ComputeMonthKey(ModelResult r)
            {
                int state = 3, exit = -1, resume = 0;
                DateTime stamp = default;
                return ((delegate*<ref int, ref int, ref int, ref DateTime, ModelResult, YearMonth<int, int>>)stateTable[state])(ref state, ref exit, ref resume, ref stamp, r);
            }

            internal MonthRow BuildMonthSummary(IGrouping<YearMonth<int, int>, ModelResult> g)
            {
                int state = 4, exit = -1, resume = 0;
                return ((delegate*<ref int, ref int, ref int, IGrouping<YearMonth<int, int>, ModelResult>, MonthRow>)stateTable[state])(ref state, ref exit, ref resume, g);
            }

            /// <summary>
            /// Slots 5 to 10 follow the order in FillStateTable; changing either side breaks the
            /// mapping.
            /// </summary>
            internal int ReadMonthTotalMinutes(ModelResult r) => SelectNumber(5, r);
            internal int ReadMonthProductiveMinutes(ModelResult r) => SelectNumber(6, r);
            internal int ReadMonthOpenApps(ModelResult r) => SelectNumber(7, r);
            internal int ReadWeekTotalMinutes(ModelResult r) => SelectNumber(8, r);
            internal int ReadWeekProductiveMinutes(ModelResult r) => SelectNumber(9, r);
            internal int ReadWeekOpenApps(ModelResult r) => SelectNumber(10, r);

            /// <summary>Runs one of the single-step number selectors from its entry state.</summary>
            private static int SelectNumber(int state, ModelResult r)
            {
                int exit = -1, resume = 0;
                return ((delegate*<ref int, ref int, ref int, ModelResult, int>)stateTable[state])(ref state, ref exit, ref resume, r);
            }

            private static void FillStateTable()
            {
                stateTable = new nint[]
                {
                    (nint)(delegate*<ref int, ref int, ref int, void>)&InitializeInstance,
                    (nint)(delegate*<ref int, ref int, ref int, ref DateTime, ref DateTime, ModelResult, DateTime>)&GetWeekStart,
                    (nint)(delegate*<ref int, ref int, ref int, IGrouping<DateTime, ModelResult>, WeekRow>)&SummarizeWeek,
                    (nint)(delegate*<ref int, ref int, ref int, ref DateTime, ModelResult, YearMonth<int, int>>)&GetMonthKey,
                    (nint)(delegate*<ref int, ref int, ref int, IGrouping<YearMonth<int, int>, ModelResult>, MonthRow>)&SummarizeMonth,
                    (nint)(delegate*<ref int, ref int, ref int, ModelResult, int>)&SelectMonthTotMins,
                    (nint)(delegate*<ref int, ref int, ref int, ModelResult, int>)&SelectMonthProdMins,
                    (nint)(delegate*<ref int, ref int, ref int, ModelResult, int>)&SelectMonthOpenApps,
                    (nint)(delegate*<ref int, ref int, ref int, ModelResult, int>)&SelectWeekTotMins,
                    (nint)(delegate*<ref int, ref int, ref int, ModelResult, int>)&SelectWeekProdMins,
                    (nint)(delegate*<ref int, ref int, ref int, ModelResult, int>)&SelectWeekOpenApps,
                };
            }
        }

        private sealed unsafe partial class WeekMatch
        {
            /// <summary>The lambda `week => week is the week of Result`.</summary>
            internal bool MatchesWeek(WeekRow week)
            {
                int state = 0, exit = -1, resume = 0;
                DateTime day = default, stamp = default;
                // The step gets this so it can read the instance's own fields. Slot 0 is the only
                // entry.
                return ((delegate*<ref int, ref int, ref int, ref DateTime, ref DateTime, WeekRow, WeekMatch, bool>)stateTable[state])(ref state, ref exit, ref resume, ref day, ref stamp, week, this);
            }

            private static void FillWeekMatchStateTable()
            {
                stateTable = new nint[] { (nint)(delegate*<ref int, ref int, ref int, ref DateTime, ref DateTime, WeekRow, WeekMatch, bool>)&IsSameWeek };
            }
        }
    }
}
