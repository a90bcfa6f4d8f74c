using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using ObreLia.EF;
using ObreLia.Model;
using ObreLia.Utility;

namespace ObreLia.GraphRelatedFn
{
    /// <summary>The init method, the dispatchers and the remaining steps of GraphFn's families.</summary>
    public static unsafe partial class GraphFn
    {
        // Protected regions of the families with a try: first state, last state, finally entry; innermost first.
        private static readonly (int First, int Last, int Finally)[] DayRegions = { (1, 3, 4) };
        /// <summary>
        /// Range states 10 to 13 fall back on 14, RangeDisposeEnumerator; 16 to 19 on 20,
        /// RangeReleaseEnumerator; and 9 to 21, which holds both, on 22, RangeCheckContext.
        /// </summary>
        private static readonly (int First, int Last, int Finally)[] RangeRegions = { (10, 13, 14), (16, 19, 20), (9, 21, 22) };
        /// <summary>
        /// Only state 27, TextRangeTotals, is protected, and its finally entry is 28,
        /// TextRangeCheckContext.
        /// </summary>
        private static readonly (int First, int Last, int Finally)[] TextRangeRegions = { (27, 27, 28) };
        /// <summary>
        /// This exit code is shared by TextRangeTotals and the dispatcher's check, so the two
        /// cannot disagree. The other families use the literals 12 and 6.
        /// </summary>
        private const int TextRangeLeave = 5;

        private static void InitStateTable()
        {
            // The position of each entry is its state number: 0 to 7 the day family, 8 to 25 the
            // range family, 26 to 31 the text-range family, 32 to 35 averaging and 36 to 40
            // time-of-day text. Inserting or moving an entry shifts every state number after it,
            // including the region tables, the starting states, RunAverage's entries and the next
            // and resume values the steps assign, such as next = 10 or resume = 31. Each entry
            // must be cast to exactly the signature its dispatcher casts back to, or the step is
            // called with the wrong arguments.
            stateTable = new nint[]
            {
                (nint)(delegate*<ref int, ref int, ref int, Exception?, ref DayClosure, ref NirvanaDbContext, ref dynamic?, ref ParameterExpression, ref TaskbarCount, ref TaskbarCount, ref TimeSpan?, ref Tuple<TimeSpan?, TimeSpan?>, ref DateTime?, ref DateTime, DateTime, Tuple<TimeSpan?, TimeSpan?>?>)&DayBegin,
                (nint)(delegate*<ref int, ref int, ref int, Exception?, ref DayClosure, ref NirvanaDbContext, ref dynamic?, ref ParameterExpression, ref TaskbarCount, ref TaskbarCount, ref TimeSpan?, ref Tuple<TimeSpan?, TimeSpan?>, ref DateTime?, ref DateTime, DateTime, Tuple<TimeSpan?, TimeSpan?>?>)&DayQuery,
                (nint)(delegate*<ref int, ref int, ref int, Exception?, ref DayClosure, ref NirvanaDbContext, ref dynamic?, ref ParameterExpression, ref TaskbarCount, ref TaskbarCount, ref TimeSpan?, ref Tuple<TimeSpan?, TimeSpan?>, ref DateTime?, ref DateTime, DateTime, Tuple<TimeSpan?, TimeSpan?>?>)&DayBuildTimeOfDayPair,
                (nint)(delegate*<ref int, ref int, ref int, Exception?, ref DayClosure, ref NirvanaDbContext, ref dynamic?, ref ParameterExpression, ref TaskbarCount, ref TaskbarCount, ref TimeSpan?, ref Tuple<TimeSpan?, TimeSpan?>, ref DateTime?, ref DateTime, DateTime, Tuple<TimeSpan?, TimeSpan?>?>)&DayBuildEmptyPair,
                (nint)(delegate*<ref int, ref int, ref int, Exception?, ref DayClosure, ref NirvanaDbContext, ref dynamic?, ref ParameterExpression, ref TaskbarCount, ref TaskbarCount, ref TimeSpan?, ref Tuple<TimeSpan?, TimeSpan?>, ref DateTime?, ref DateTime, DateTime, Tuple<TimeSpan?, TimeSpan?>?>)&DayCheckContext,
                (nint)(delegate*<ref int, ref int, ref int, Exception?, ref DayClosure, ref NirvanaDbContext, ref dynamic?, ref ParameterExpression, ref TaskbarCount, ref TaskbarCount, ref TimeSpan?, ref Tuple<TimeSpan?, TimeSpan?>, ref DateTime?, ref DateTime, DateTime, Tuple<TimeSpan?, TimeSpan?>?>)&DayDisposeContext,
                (nint)(delegate*<ref int, ref int, ref int, Exception?, ref DayClosure, ref NirvanaDbContext, ref dynamic?, ref ParameterExpression, ref TaskbarCount, ref TaskbarCount, ref TimeSpan?, ref Tuple<TimeSpan?, TimeSpan?>, ref DateTime?, ref DateTime, DateTime, Tuple<TimeSpan?, TimeSpan?>?>)&DaySkipDispose,
                (nint)(delegate*<ref int, ref int, ref int, Exception?, ref DayClosure, ref NirvanaDbContext, ref dynamic?, ref ParameterExpression, ref TaskbarCount, ref TaskbarCount, ref TimeSpan?, ref Tuple<TimeSpan?, TimeSpan?>, ref DateTime?, ref DateTime, DateTime, Tuple<TimeSpan?, TimeSpan?>?>)&DayReturnResult,
                (nint)(delegate*<ref int, ref int, ref int, Exception?, ref RangeClosure, ref NirvanaDbContext, ref dynamic?, ref ParameterExpression, ref ParameterExpression, ref List<TaskbarCount>, ref List<TaskbarCount>, ref List<DateTime>, ref List<DateTime>, ref List<TaskbarCount>.Enumerator, ref TaskbarCount, ref DateTime?, ref TaskbarCount, ref TimeSpan?, ref Tuple<TimeSpan?, TimeSpan?>, DateTime, DateTime, Tuple<TimeSpan?, TimeSpan?>?>)&RangeBegin,
                (nint)(delegate*<ref int, ref int, ref int, Exception?, ref RangeClosure, ref NirvanaDbContext, ref dynamic?, ref ParameterExpression, ref ParameterExpression, ref List<TaskbarCount>, ref List<TaskbarCount>, ref List<DateTime>, ref List<DateTime>, ref List<TaskbarCount>.Enumerator, ref TaskbarCount, ref DateTime?, ref TaskbarCount, ref TimeSpan?, ref Tuple<TimeSpan?, TimeSpan?>, DateTime, DateTime, Tuple<TimeSpan?, TimeSpan?>?>)&RangeQuery,
                (nint)(delegate*<ref int, ref int, ref int, Exception?, ref RangeClosure, ref NirvanaDbContext, ref dynamic?, ref ParameterExpression, ref ParameterExpression, ref List<TaskbarCount>, ref List<TaskbarCount>, ref List<DateTime>, ref List<DateTime>, ref List<TaskbarCount>.Enumerator, ref TaskbarCount, ref DateTime?, ref TaskbarCount, ref TimeSpan?, ref Tuple<TimeSpan?, TimeSpan?>, DateTime, DateTime, Tuple<TimeSpan?, TimeSpan?>?>)&RangeContinue,
                (nint)(delegate*<ref int, ref int, ref int, Exception?, ref RangeClosure, ref NirvanaDbContext, ref dynamic?, ref ParameterExpression, ref ParameterExpression, ref List<TaskbarCount>, ref List<TaskbarCount>, ref List<DateTime>, ref List<DateTime>, ref List<TaskbarCount>.Enumerator, ref TaskbarCount, ref DateTime?, ref TaskbarCount, ref TimeSpan?, ref Tuple<TimeSpan?, TimeSpan?>, DateTime, DateTime, Tuple<TimeSpan?, TimeSpan?>?>)&RangeCollectIntoTimeList,
                (nint)(delegate*<ref int, ref int, ref int, Exception?, ref RangeClosure, ref NirvanaDbContext, ref dynamic?, ref ParameterExpression, ref ParameterExpression, ref List<TaskbarCount>, ref List<TaskbarCount>, ref List<DateTime>, ref List<DateTime>, ref List<TaskbarCount>.Enumerator, ref TaskbarCount, ref DateTime?, ref TaskbarCount, ref TimeSpan?, ref Tuple<TimeSpan?, TimeSpan?>, DateTime, DateTime, Tuple<TimeSpan?, TimeSpan?>?>)&RangeMoveNextForTimeList,
                (nint)(delegate*<ref int, ref int, ref int, Exception?, ref RangeClosure, ref NirvanaDbContext, ref dynamic?, ref ParameterExpression, ref ParameterExpression, ref List<TaskbarCount>, ref List<TaskbarCount>, ref List<DateTime>, ref List<DateTime>, ref List<TaskbarCount>.Enumerator, ref TaskbarCount, ref DateTime?, ref TaskbarCount, ref TimeSpan?, ref Tuple<TimeSpan?, TimeSpan?>, DateTime, DateTime, Tuple<TimeSpan?, TimeSpan?>?>)&RangeGoToAverage,
                (nint)(delegate*<ref int, ref int, ref int, Exception?, ref RangeClosure, ref NirvanaDbContext, ref dynamic?, ref ParameterExpression, ref ParameterExpression, ref List<TaskbarCount>, ref List<TaskbarCount>, ref List<DateTime>, ref List<DateTime>, ref List<TaskbarCount>.Enumerator, ref TaskbarCount, ref DateTime?, ref TaskbarCount, ref TimeSpan?, ref Tuple<TimeSpan?, TimeSpan?>, DateTime, DateTime, Tuple<TimeSpan?, TimeSpan?>?>)&RangeDisposeEnumerator,
                (nint)(delegate*<ref int, ref int, ref int, Exception?, ref RangeClosure, ref NirvanaDbContext, ref dynamic?, ref ParameterExpression, ref ParameterExpression, ref List<TaskbarCount>, ref List<TaskbarCount>, ref List<DateTime>, ref List<DateTime>, ref List<TaskbarCount>.Enumerator, ref TaskbarCount, ref DateTime?, ref TaskbarCount, ref TimeSpan?, ref Tuple<TimeSpan?, TimeSpan?>, DateTime, DateTime, Tuple<TimeSpan?, TimeSpan?>?>)&RangeOpenEnumerator,
                (nint)(delegate*<ref int, ref int, ref int, Exception?, ref RangeClosure, ref NirvanaDbContext, ref dynamic?, ref ParameterExpression, ref ParameterExpression, ref List<TaskbarCount>, ref List<TaskbarCount>, ref List<DateTime>, ref List<DateTime>, ref List<TaskbarCount>.Enumerator, ref TaskbarCount, ref DateTime?, ref TaskbarCount, ref TimeSpan?, ref Tuple<TimeSpan?, TimeSpan?>, DateTime, DateTime, Tuple<TimeSpan?, TimeSpan?>?>)&RangeEnterLoop,
                (nint)(delegate*<ref int, ref int, ref int, Exception?, ref RangeClosure, ref NirvanaDbContext, ref dynamic?, ref ParameterExpression, ref ParameterExpression, ref List<TaskbarCount>, ref List<TaskbarCount>, ref List<DateTime>, ref List<DateTime>, ref List<TaskbarCount>.Enumerator, ref TaskbarCount, ref DateTime?, ref TaskbarCount, ref TimeSpan?, ref Tuple<TimeSpan?, TimeSpan?>, DateTime, DateTime, Tuple<TimeSpan?, TimeSpan?>?>)&RangeCollectIntoPreviousTimeList,
                (nint)(delegate*<ref int, ref int, ref int, Exception?, ref RangeClosure, ref NirvanaDbContext, ref dynamic?, ref ParameterExpression, ref ParameterExpression, ref List<TaskbarCount>, ref List<TaskbarCount>, ref List<DateTime>, ref List<DateTime>, ref List<TaskbarCount>.Enumerator, ref TaskbarCount, ref DateTime?, ref TaskbarCount, ref TimeSpan?, ref Tuple<TimeSpan?, TimeSpan?>, DateTime, DateTime, Tuple<TimeSpan?, TimeSpan?>?>)&RangeMoveNextForPreviousTimeList,
                (nint)(delegate*<ref int, ref int, ref int, Exception?, ref RangeClosure, ref NirvanaDbContext, ref dynamic?, ref ParameterExpression, ref ParameterExpression, ref List<TaskbarCount>, ref List<TaskbarCount>, ref List<DateTime>, ref List<DateTime>, ref List<TaskbarCount>.Enumerator, ref TaskbarCount, ref DateTime?, ref TaskbarCount, ref TimeSpan?, ref Tuple<TimeSpan?, TimeSpan?>, DateTime, DateTime, Tuple<TimeSpan?, TimeSpan?>?>)&RangeGoToAverageLater,
                (nint)(delegate*<ref int, ref int, ref int, Exception?, ref RangeClosure, ref NirvanaDbContext, ref dynamic?, ref ParameterExpression, ref ParameterExpression, ref List<TaskbarCount>, ref List<TaskbarCount>, ref List<DateTime>, ref List<DateTime>, ref List<TaskbarCount>.Enumerator, ref TaskbarCount, ref DateTime?, ref TaskbarCount, ref TimeSpan?, ref Tuple<TimeSpan?, TimeSpan?>, DateTime, DateTime, Tuple<TimeSpan?, TimeSpan?>?>)&RangeReleaseEnumerator,
                (nint)(delegate*<ref int, ref int, ref int, Exception?, ref RangeClosure, ref NirvanaDbContext, ref dynamic?, ref ParameterExpression, ref ParameterExpression, ref List<TaskbarCount>, ref List<TaskbarCount>, ref List<DateTime>, ref List<DateTime>, ref List<TaskbarCount>.Enumerator, ref TaskbarCount, ref DateTime?, ref TaskbarCount, ref TimeSpan?, ref Tuple<TimeSpan?, TimeSpan?>, DateTime, DateTime, Tuple<TimeSpan?, TimeSpan?>?>)&RangeBuildAveragePair,
                (nint)(delegate*<ref int, ref int, ref int, Exception?, ref RangeClosure, ref NirvanaDbContext, ref dynamic?, ref ParameterExpression, ref ParameterExpression, ref List<TaskbarCount>, ref List<TaskbarCount>, ref List<DateTime>, ref List<DateTime>, ref List<TaskbarCount>.Enumerator, ref TaskbarCount, ref DateTime?, ref TaskbarCount, ref TimeSpan?, ref Tuple<TimeSpan?, TimeSpan?>, DateTime, DateTime, Tuple<TimeSpan?, TimeSpan?>?>)&RangeCheckContext,
                (nint)(delegate*<ref int, ref int, ref int, Exception?, ref RangeClosure, ref NirvanaDbContext, ref dynamic?, ref ParameterExpression, ref ParameterExpression, ref List<TaskbarCount>, ref List<TaskbarCount>, ref List<DateTime>, ref List<DateTime>, ref List<TaskbarCount>.Enumerator, ref TaskbarCount, ref DateTime?, ref TaskbarCount, ref TimeSpan?, ref Tuple<TimeSpan?, TimeSpan?>, DateTime, DateTime, Tuple<TimeSpan?, TimeSpan?>?>)&RangeDisposeContext,
                (nint)(delegate*<ref int, ref int, ref int, Exception?, ref RangeClosure, ref NirvanaDbContext, ref dynamic?, ref ParameterExpression, ref ParameterExpression, ref List<TaskbarCount>, ref List<TaskbarCount>, ref List<DateTime>, ref List<DateTime>, ref List<TaskbarCount>.Enumerator, ref TaskbarCount, ref DateTime?, ref TaskbarCount, ref TimeSpan?, ref Tuple<TimeSpan?, TimeSpan?>, DateTime, DateTime, Tuple<TimeSpan?, TimeSpan?>?>)&RangeFinish,
                (nint)(delegate*<ref int, ref int, ref int, Exception?, ref RangeClosure, ref NirvanaDbContext, ref dynamic?, ref ParameterExpression, ref ParameterExpression, ref List<TaskbarCount>, ref List<TaskbarCount>, ref List<DateTime>, ref List<DateTime>, ref List<TaskbarCount>.Enumerator, ref TaskbarCount, ref DateTime?, ref TaskbarCount, ref TimeSpan?, ref Tuple<TimeSpan?, TimeSpan?>, DateTime, DateTime, Tuple<TimeSpan?, TimeSpan?>?>)&RangeReturnResult,
                (nint)(delegate*<ref int, ref int, ref int, Exception?, ref TextRangeClosure, ref NirvanaDbContext, ref dynamic?, ref ParameterExpression, ref int, ref int, ref int, ref string, ref TimeSpan, ref int, ref int, ref int, ref int, ref int, ref Tuple<string, string>, DateTime, DateTime, Tuple<string, string>?>)&TextRangeBegin,
                (nint)(delegate*<ref int, ref int, ref int, Exception?, ref TextRangeClosure, ref NirvanaDbContext, ref dynamic?, ref ParameterExpression, ref int, ref int, ref int, ref string, ref TimeSpan, ref int, ref int, ref int, ref int, ref int, ref Tuple<string, string>, DateTime, DateTime, Tuple<string, string>?>)&TextRangeTotals,
                (nint)(delegate*<ref int, ref int, ref int, Exception?, ref TextRangeClosure, ref NirvanaDbContext, ref dynamic?, ref ParameterExpression, ref int, ref int, ref int, ref string, ref TimeSpan, ref int, ref int, ref int, ref int, ref int, ref Tuple<string, string>, DateTime, DateTime, Tuple<string, string>?>)&TextRangeCheckContext,
                (nint)(delegate*<ref int, ref int, ref int, Exception?, ref TextRangeClosure, ref NirvanaDbContext, ref dynamic?, ref ParameterExpression, ref int, ref int, ref int, ref string, ref TimeSpan, ref int, ref int, ref int, ref int, ref int, ref Tuple<string, string>, DateTime, DateTime, Tuple<string, string>?>)&TextRangeDisposeContext,
                (nint)(delegate*<ref int, ref int, ref int, Exception?, ref TextRangeClosure, ref NirvanaDbContext, ref dynamic?, ref ParameterExpression, ref int, ref int, ref int, ref string, ref TimeSpan, ref int, ref int, ref int, ref int, ref int, ref Tuple<string, string>, DateTime, DateTime, Tuple<string, string>?>)&TextRangeSkipToEnd,
                (nint)(delegate*<ref int, ref int, ref int, Exception?, ref TextRangeClosure, ref NirvanaDbContext, ref dynamic?, ref ParameterExpression, ref int, ref int, ref int, ref string, ref TimeSpan, ref int, ref int, ref int, ref int, ref int, ref Tuple<string, string>, DateTime, DateTime, Tuple<string, string>?>)&TextRangeReturnResult,
                (nint)(delegate*<ref int, ref int, ref int, List<DateTime>, TimeSpan?>)&AverageCheckEmpty,
                (nint)(delegate*<ref int, ref int, ref int, List<DateTime>, TimeSpan?>)&AverageOfEmpty,
                (nint)(delegate*<ref int, ref int, ref int, List<DateTime>, TimeSpan?>)&AverageOfTimes,
                (nint)(delegate*<ref int, ref int, ref int, List<DateTime>, TimeSpan?>)&AverageViaHelper,
                (nint)(delegate*<ref int, ref int, ref int, ref dynamic?, ref TimeSpan, ref string, ref int, ref DefaultInterpolatedStringHandler, ref TimeSpan?, string?>)&TextCheckHasValue,
                (nint)(delegate*<ref int, ref int, ref int, ref dynamic?, ref TimeSpan, ref string, ref int, ref DefaultInterpolatedStringHandler, ref TimeSpan?, string?>)&TextOfNoTime,
                (nint)(delegate*<ref int, ref int, ref int, ref dynamic?, ref TimeSpan, ref string, ref int, ref DefaultInterpolatedStringHandler, ref TimeSpan?, string?>)&TextCheckMorning,
                (nint)(delegate*<ref int, ref int, ref int, ref dynamic?, ref TimeSpan, ref string, ref int, ref DefaultInterpolatedStringHandler, ref TimeSpan?, string?>)&TextOfMorning,
                (nint)(delegate*<ref int, ref int, ref int, ref dynamic?, ref TimeSpan, ref string, ref int, ref DefaultInterpolatedStringHandler, ref TimeSpan?, string?>)&TextOfAfternoon,
            };
        }

        /// <summary>The time of day of the day's first and last tracked minute; both null for a day with none.</summary>
        public static Tuple<TimeSpan?, TimeSpan?> GetDayStartEndTime(DateTime day)
        {
            // The locals live here because each step is a separate method and reaches them by ref.
            // Their values must survive from one step to the next.
            DayClosure closure = null;
            NirvanaDbContext context = null;
            dynamic? query = null;
            ParameterExpression parameter = null;
            TaskbarCount current = null, previous = null;
            TimeSpan? timeSpan = null;
            Tuple<TimeSpan?, TimeSpan?> tuple = null;
            DateTime? recordTs = null;
            DateTime recordDateTime = default;
            // The day family starts at 0, DayBegin.
            int state = 0, exit, resume = 0;
            var unwinding = new Unwinding(DayRegions);
            while (true)
            {
                // The state is saved before the call because the step overwrites it through its
                // first ref argument. The region check and Unwind need the state that threw, not
                // the one it meant to go to next.
                int at = state;
                // -1 means keep going at the state the step set. A step that only sets next leaves
                // it as it is.
                exit = -1;
                Tuple<TimeSpan?, TimeSpan?>? result;
                try
                {
                    result = ((delegate*<ref int, ref int, ref int, Exception?, ref DayClosure, ref NirvanaDbContext, ref dynamic?, ref ParameterExpression, ref TaskbarCount, ref TaskbarCount, ref TimeSpan?, ref Tuple<TimeSpan?, TimeSpan?>, ref DateTime?, ref DateTime, DateTime, Tuple<TimeSpan?, TimeSpan?>?>)stateTable[state])(
                        ref state, ref exit, ref resume, null, ref closure, ref context, ref query, ref parameter, ref current, ref previous, ref timeSpan, ref tuple, ref recordTs, ref recordDateTime, day);
                }
                catch (Exception e) when (unwinding.Protects(at))
                {
                    // The step threw, so result and exit hold nothing from it. Go straight to the
                    // state Unwind hands back.
                    state = unwinding.Unwind(at, e);
                    continue;
                }
                // Each family has its own exit codes. For the day family, 12 leaves a protected
                // region towards resume and 9 ends a finally. Both must be tested before the last
                // branch, because every other value except -1 ends the call with result.
                if (exit == 12) state = unwinding.Leave(at, resume);
                else if (exit == 9) state = unwinding.EndFinally();
                else if (exit != -1) return result;
            }
        }

        /// <summary>The average time of day of the first and of the last tracked minute over the days of the range that have any.</summary>
        public static Tuple<TimeSpan?, TimeSpan?> GetAverageStartEndTime(DateTime start, DateTime end)
        {
            RangeClosure closure = null;
            NirvanaDbContext context = null;
            dynamic? query = null;
            ParameterExpression parameter = null, secondParameter = null;
            List<TaskbarCount> currentList = null, previousList = null;
            List<DateTime> timeList = null, previousTimeList = null;
            List<TaskbarCount>.Enumerator enumerator = default;
            TaskbarCount entry = null, current = null;
            DateTime? recordTs = null;
            TimeSpan? previousAvg = null;
            Tuple<TimeSpan?, TimeSpan?> tuple = null;
            // The range family starts at 8, RangeBegin.
            int state = 8, exit, resume = 0;
            var unwinding = new Unwinding(RangeRegions);
            while (true)
            {
                int at = state;
                exit = -1;
                Tuple<TimeSpan?, TimeSpan?>? result;
                try
                {
                    result = ((delegate*<ref int, ref int, ref int, Exception?, ref RangeClosure, ref NirvanaDbContext, ref dynamic?, ref ParameterExpression, ref ParameterExpression, ref List<TaskbarCount>, ref List<TaskbarCount>, ref List<DateTime>, ref List<DateTime>, ref List<TaskbarCount>.Enumerator, ref TaskbarCount, ref DateTime?, ref TaskbarCount, ref TimeSpan?, ref Tuple<TimeSpan?, TimeSpan?>, DateTime, DateTime, Tuple<TimeSpan?, TimeSpan?>?>)stateTable[state])(
                        ref state, ref exit, ref resume, null, ref closure, ref context, ref query, ref parameter, ref secondParameter, ref currentList, ref previousList,
                        ref timeList, ref previousTimeList, ref enumerator, ref entry, ref recordTs, ref current, ref previousAvg, ref tuple, start, end);
                }
                catch (Exception e) when (unwinding.Protects(at))
                {
                    state = unwinding.Unwind(at, e);
                    continue;
                }
                // For the range family, 6 leaves a region and 4 ends a finally.
                if (exit == 6) state = unwinding.Leave(at, resume);
                else if (exit == 4) state = unwinding.EndFinally();
                else if (exit != -1) return result;
            }
        }

        /// <summary>The total time worked over the range (its last day included) and the average per day worked, as texts such as "5h 12m".</summary>
        public static Tuple<string, string> getTotalTimeWorkedAndAvgTime(DateTime start, DateTime end)
        {
            TextRangeClosure closure = null;
            NirvanaDbContext context = null;
            dynamic? query = null;
            ParameterExpression parameter = null;
            int first = 0, second = 0, third = 0, fourth = 0, fifth = 0, sixth = 0, seventh = 0, eighth = 0;
            string label = null;
            TimeSpan span = default;
            Tuple<string, string> tuple = null;
            // The text-range family starts at 26, TextRangeBegin.
            int state = 26, exit, resume = 0;
            var unwinding = new Unwinding(TextRangeRegions);
            while (true)
            {
                int at = state;
                exit = -1;
                Tuple<string, string>? result;
                try
                {
                    result = ((delegate*<ref int, ref int, ref int, Exception?, ref TextRangeClosure, ref NirvanaDbContext, ref dynamic?, ref ParameterExpression, ref int, ref int, ref int, ref string, ref TimeSpan, ref int, ref int, ref int, ref int, ref int, ref Tuple<string, string>, DateTime, DateTime, Tuple<string, string>?>)stateTable[state])(
                        ref state, ref exit, ref resume, null, ref closure, ref context, ref query, ref parameter, ref first, ref second, ref third, ref label, ref span,
                        ref fourth, ref fifth, ref sixth, ref seventh, ref eighth, ref tuple, start, end);
                }
                catch (Exception e) when (unwinding.Protects(at))
                {
                    state = unwinding.Unwind(at, e);
                    continue;
                }
                // For the text-range family, 3 ends a finally.
                if (exit == TextRangeLeave) state = unwinding.Leave(at, resume);
                else if (exit == 3) state = unwinding.EndFinally();
                else if (exit != -1) return result;
            }
        }

        /// <summary>Runs the averaging family from its entry: 32 for the body, 35 for the method that hands on to it.</summary>
        private static TimeSpan? RunAverage(int state, List<DateTime> times)
        {
            int exit, resume = 0;
            while (true)
            {
                exit = -1;
                // These families have no protected regions. An exception from a step passes
                // straight to the caller.
                var result = ((delegate*<ref int, ref int, ref int, List<DateTime>, TimeSpan?>)stateTable[state])(ref state, ref exit, ref resume, times);
                // Exit 0 is the only way out, so every path through these families must end in a
                // step that sets it.
                if (exit == 0) return result;
            }
        }

        /// <summary>
        /// 35 is AverageViaHelper and 32 is AverageCheckEmpty.
        /// </summary>
        private static TimeSpan? GetAverageTime(List<DateTime> times) => RunAverage(35, times);

        private static TimeSpan? ComputeAverageTime(List<DateTime> times) => RunAverage(32, times);

        /// <summary>A time of day as 12-hour text, e.g. "9:05 AM"; "N/A" for none.</summary>
        public static string FormatTimeOfDay(TimeSpan? time)
        {
            dynamic? buffer = null;
            TimeSpan span = default;
            string text = null;
            int index = 0;
            DefaultInterpolatedStringHandler handler = default;
            // The formatting family starts at 36, TextCheckHasValue.
            int state = 36, exit, resume = 0;
            while (true)
            {
                exit = -1;
                // The time is passed by ref so the steps can read it. It is this method's own
                // copy, so the caller's value is untouched.
                var result = ((delegate*<ref int, ref int, ref int, ref dynamic?, ref TimeSpan, ref string, ref int, ref DefaultInterpolatedStringHandler, ref TimeSpan?, string?>)stateTable[state])(
                    ref state, ref exit, ref resume, ref buffer, ref span, ref text, ref index, ref handler, ref time);
                if (exit == 0) return result;
            }
        }

        private static Tuple<TimeSpan?, TimeSpan?>? DayQuery(ref int next, ref int exit, ref int resume, Exception? exception, ref DayClosure closure,
                                                              ref NirvanaDbContext context, ref dynamic? query, ref ParameterExpression parameter, ref TaskbarCount current,
                                                              ref TaskbarCount previous, ref TimeSpan? timeSpan, ref Tuple<TimeSpan?, TimeSpan?> pair, ref DateTime? recordTs,
                                                              ref DateTime recordDateTime, DateTime day)
        {
            // The day's rows, midnight to midnight; rows without a rounded time never match.
            var dayClosure = closure;
            // A lambda cannot use a ref parameter, so the closure is first copied to a local. Any
            // time of day gives the same window: from that day's 00:00 up to, but not including,
            // the next day's 00:00.
            var rows = context.TaskbarCounts.Where(t => t.RoundedRecordTs >= dayClosure.Day.Date && t.RoundedRecordTs < dayClosure.Day.Date.AddDays(1));
            // FirstOrDefault runs its query at once, so the first and the last row come from two
            // separate queries over the same filter. On an empty day both are null.
            current = rows.OrderBy(t => t.RoundedRecordTs).FirstOrDefault();
            previous = rows.OrderByDescending(t => t.RoundedRecordTs).FirstOrDefault();
            // A day with a first row also has a last one: 2 builds the pair, 3 the empty pair.
            next = current != null ? 2 : 3;
            // Exit stays -1, so the dispatcher goes on at next and ignores this result.
            return default;
        }

        private static Tuple<TimeSpan?, TimeSpan?>? RangeQuery(ref int next, ref int exit, ref int resume, Exception? exception, ref RangeClosure closure,
                                                                ref NirvanaDbContext context, ref dynamic? query, ref ParameterExpression parameter,
                                                                ref ParameterExpression secondParameter, ref List<TaskbarCount> currentList, ref List<TaskbarCount> previousList,
                                                                ref List<DateTime> timeList, ref List<DateTime> previousTimeList, ref List<TaskbarCount>.Enumerator enumerator,
                                                                ref TaskbarCount entry, ref DateTime? recordTs, ref TaskbarCount current, ref TimeSpan? previousAvg,
                                                                ref Tuple<TimeSpan?, TimeSpan?> tuple, DateTime start, DateTime end)
        {
            // The range's rows from the first day's midnight through the last day; grouped by day
            // here, as EF Core 3.1 cannot take the first row of each group in SQL.
            var rangeClosure = closure;
            // Rows reaching the grouping all have a time, because a null time fails the filter, so
            // .Value is only read on times that exist.
            var days = context.TaskbarCounts
                .Where(t => t.RoundedRecordTs >= rangeClosure.Start.Date && t.RoundedRecordTs < rangeClosure.End.Date.AddDays(1))
                .OrderBy(t => t.RoundedRecordTs).ToList()
                .GroupBy(t => t.RoundedRecordTs.Value.Date).ToList();
            // The list is sorted before grouping, and grouping keeps that order. So First is the
            // day's earliest row, Last its latest, and the groups come in ascending day order. The
            // two lists line up by index, one entry per day with rows. A day with a single row
            // puts the same row in both lists.
            currentList = days.Select(g => g.First()).ToList();
            previousList = days.Select(g => g.Last()).ToList();
            timeList = new List<DateTime>();
            previousTimeList = new List<DateTime>();
            // The enumerator is opened before state 10. Region 10 to 13, whose finally is 14,
            // covers its use.
            enumerator = currentList.GetEnumerator();
            // 10 is RangeContinue, the first state inside the innermost region.
            next = 10;
            return default;
        }

        private static Tuple<string, string>? TextRangeTotals(ref int next, ref int exit, ref int resume, Exception? exception, ref TextRangeClosure closure,
                                                               ref NirvanaDbContext context, ref dynamic? query, ref ParameterExpression parameter, ref int totalMinutes,
                                                               ref int daysWorked, ref int averageMinutes, ref string label, ref TimeSpan span, ref int totalHours, ref int totalExtraMinutes,
                                                               ref int averageHours, ref int averageExtraMinutes, ref int unused, ref Tuple<string, string> pair, DateTime start, DateTime end)
        {
            // One row per tracked minute: the minutes worked, and the days that have any.
            var rangeClosure = closure;
            // A lambda cannot use a ref parameter, hence the closure copy.
            var times = context.TaskbarCounts
                .Where(t => t.RoundedRecordTs >= rangeClosure.Start.Date && t.RoundedRecordTs < rangeClosure.End.Date.AddDays(1))
                .Select(t => t.RoundedRecordTs.Value).ToList();
            totalMinutes = times.Count;
            daysWorked = times.Select(t => t.Date).Distinct().Count();
            // The daily average is over the days worked; no day worked gives 0.
            averageMinutes = daysWorked == 0 ? 0 : totalMinutes / daysWorked;
            span = TimeSpan.FromMinutes(totalMinutes);
            // TotalHours rather than Hours keeps whole days in the hours. For example, 1500
            // minutes gives "25h 0m"; Hours would give 1.
            totalHours = (int)span.TotalHours;
            totalExtraMinutes = span.Minutes;
            label = $"{totalHours}h {totalExtraMinutes}m";
            span = TimeSpan.FromMinutes(averageMinutes);
            averageHours = (int)span.TotalHours;
            averageExtraMinutes = span.Minutes;
            pair = new(label, $"{averageHours}h {averageExtraMinutes}m");
            // The pair is only built here. Unwinding.Leave is given 27 as the state left and 31,
            // TextRangeReturnResult, as the target, so the finally at 28 comes between building
            // the pair and returning it.
            exit = TextRangeLeave;
            resume = 31;
            return default;
        }

        private static string? TextOfNoTime(ref int next, ref int exit, ref int resume, ref dynamic? buffer, ref TimeSpan span, ref string text,
                                            ref int index, ref DefaultInterpolatedStringHandler handler, ref TimeSpan? time)
        {
            text = "N/A";
            exit = 0;
            return text;
        }

        private static string? TextOfMorning(ref int next, ref int exit, ref int resume, ref dynamic? buffer, ref TimeSpan span, ref string text,
                                             ref int index, ref DefaultInterpolatedStringHandler handler, ref TimeSpan? time)
        {
            // Hour 0 reads as 12 AM.
            index = span.Hours == 0 ? 12 : span.Hours;
            // The literal text is 4 characters, ":" plus " AM", with 2 formatted holes.
            handler = new DefaultInterpolatedStringHandler(4, 2);
            handler.AppendFormatted(index);
            handler.AppendLiteral(":");
            // "00" pads the minutes, so 9 hours 5 minutes reads "9:05 AM" and 0 hours 5 minutes
            // reads "12:05 AM".
            handler.AppendFormatted(span.Minutes, "00");
            handler.AppendLiteral(" AM");
            text = handler.ToStringAndClear();
            exit = 0;
            return text;
        }

        private static string? TextOfAfternoon(ref int next, ref int exit, ref int resume, ref dynamic? buffer, ref TimeSpan span, ref string text,
                                               ref int index, ref DefaultInterpolatedStringHandler handler, ref TimeSpan? time)
        {
            // Hour 12 stays 12 PM; 13 to 23 read as 1 to 11.
            index = span.Hours == 12 ? 12 : span.Hours - 12;
            // The literal text is 4 characters, ":" plus " PM", with 2 formatted holes. For
            // example, 13 hours 5 minutes reads "1:05 PM".
            handler = new DefaultInterpolatedStringHandler(4, 2);
            handler.AppendFormatted(index);
            handler.AppendLiteral(":");
            handler.AppendFormatted(span.Minutes, "00");
            handler.AppendLiteral(" PM");
            text = handler.ToStringAndClear();
            exit = 0;
            return text;
        }

        /// <summary>The productive ("Highly-productive") and the other tracked minutes of the range's days, as texts.</summary>
        public static Tuple<string, string> GetProductiveAndNonProductiveTime(DateTime start, DateTime end)
        {
            // The context is disposed when the method returns, whether normally or by an
            // exception.
            using var context = new NirvanaDbContext();
            // The window covers whole days, from start's midnight up to, but not including, the
            // midnight after end. The classes are brought into memory and counted there.
            var classes = context.ActiveApplications
                .Where(a => a.RoundedRecordTs >= start.Date && a.RoundedRecordTs < end.Date.AddDays(1))
                .Select(a => a.ProductivityClassification).ToList();
            // The match is exact and case-sensitive. Anything else, null included, counts as
            // other.
            int productive = classes.Count(c => c == "Highly-productive"), other = classes.Count - productive;
            // 135 minutes reads "2h 15m". A range with no rows gives "0h 0m" for both.
            return new($"{productive / 60}h {productive % 60}m", $"{other / 60}h {other % 60}m");
        }


        private sealed partial class DayClosure
        {
            // The closures hold only the captured values (the queries that read them are expression
            // trees), so their tables stay empty.
            private static void InitDayClosureTable() => table = new nint[0];
        }

        private sealed partial class RangeClosure
        {
            private static void InitRangeClosureTable() => table = new nint[0];
        }

        private sealed partial class TextRangeClosure
        {
            private static void InitTextRangeClosureTable() => table = new nint[0];
        }
    }
}
