/*
 * Computes time-of-day figures from TaskbarCount records as a set of small step methods that share
 * all working state through ref parameters. The Day steps build a pair of times of day from a
 * current and a previous record. The Range steps collect the RoundedRecordTs values of a current
 * list and a previous list and average each one. The TextRange steps end in a pair of strings,
 * while the Text and Average steps branch on, or average, time values. Each step chooses what runs
 * after it by writing next, or exit and resume for cleanup, and returns default unless it yields
 * the final value. The Day, Range and TextRange steps each open a NirvanaDbContext in their Begin
 * step and have a step that disposes it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using ObreLia.EF;
using ObreLia.Model;

namespace ObreLia.GraphRelatedFn
{
    public static partial class GraphFn
    {
        /// <summary>
        /// Static native-int array filled by InitStateTable; none of the step methods here read or
        /// write it directly.
        /// </summary>
        private static nint[] stateTable;

        /// <summary>
        /// The static constructor runs once, before the first use of any GraphFn member, so
        /// stateTable is filled before any step can run.
        /// </summary>
        static GraphFn() => InitStateTable();

        /// <summary>
        /// TextRange cleanup step that releases the context created by TextRangeBegin. Dispose is
        /// called with no null check, so this step must only run after TextRangeCheckContext has
        /// seen a non-null context; a null context here throws NullReferenceException.
        /// </summary>
        private static Tuple<string, string>? TextRangeDisposeContext(ref int next, ref int exit, ref int resume, Exception? exception,
                                                                      ref TextRangeClosure closure,
                                                                      ref NirvanaDbContext context, ref dynamic? query, ref ParameterExpression parameter, ref int totalMinutes, ref int daysWorked,
                                                                      ref int averageMinutes, ref string label, ref TimeSpan span, ref int totalHours, ref int totalExtraMinutes, ref int averageHours,
                                                                      ref int averageExtraMinutes, ref int unused, ref Tuple<string, string> pair, DateTime start, DateTime end)
        {
            // The text-range context is released here before exit code 3 ends the finally block
            // and control goes on toward returning the label pair.
            context.Dispose();
            exit = 3;
            return default;
        }
        /// <summary>
        /// Day step that turns two records into a pair of times of day, with Item1 from current and
        /// Item2 from previous. Both RoundedRecordTs values are read through .Value, so both
        /// records must be non-null and carry a timestamp, or the step throws. Only TimeOfDay is
        /// kept and the calendar date is dropped.
        /// </summary>
        private static Tuple<TimeSpan?, TimeSpan?>? DayBuildTimeOfDayPair(ref int next, ref int exit, ref int resume,
                                                                           Exception? exception, ref DayClosure closure,
                                                                           ref NirvanaDbContext context, ref dynamic? query, ref ParameterExpression parameter, ref TaskbarCount current,
                                                                           ref TaskbarCount previous, ref TimeSpan? timeSpan,
                                                                           ref Tuple<TimeSpan?, TimeSpan?> pair, ref DateTime? recordTs, ref DateTime recordDateTime, DateTime day)
        {
            // recordTs and recordDateTime are reused scratch slots, so the current record's time
            // is copied into tsNow before the same slots are overwritten with the previous
            // record's timestamp.
            recordTs = current.RoundedRecordTs;
            recordDateTime = recordTs.Value;
            // Example: a current record rounded to 14:30 on any day gives tsNow = 14:30:00.
            var tsNow = new TimeSpan?(recordDateTime.TimeOfDay);
            recordTs = previous.RoundedRecordTs;
            recordDateTime = recordTs.Value;
            // Example: current at 14:30 and previous at 09:15 give pair (14:30, 09:15), in that
            // order.
            pair = new(tsNow, new TimeSpan?(recordDateTime.TimeOfDay));
            // After building the pair, exit and resume hand control to the cleanup path, with the
            // result held in pair until the return step. The context must be disposed before
            // DayReturnResult hands the pair back.
            exit = 12;
            // DayBuildEmptyPair writes the same exit 12 and resume 7, so the filled branch and the
            // empty branch continue from one point after cleanup.
            resume = 7;
            return default;
        }
        /// <summary>
        /// Range step that averages both collected lists and stores the results in the shared tuple
        /// slot as (current, previous).
        /// </summary>
        private static Tuple<TimeSpan?, TimeSpan?>? RangeBuildAveragePair(ref int next, ref int exit, ref int resume, Exception? exception,
                                                                           ref RangeClosure closure, ref NirvanaDbContext context, ref dynamic? query,
                                                                           ref ParameterExpression parameter, ref ParameterExpression secondParameter,
                                                                           ref List<TaskbarCount> currentList, ref List<TaskbarCount> previousList,
                                                                           ref List<DateTime> timeList, ref List<DateTime> previousTimeList,
                                                                           ref List<TaskbarCount>.Enumerator enumerator, ref TaskbarCount entry, ref DateTime? recordTs,
                                                                           ref TaskbarCount current, ref TimeSpan? previousAvg, ref Tuple<TimeSpan?, TimeSpan?> tuple, DateTime start,
                                                                           DateTime end)
        {
            // timeList is filled by RangeCollectIntoTimeList and previousTimeList by
            // RangeCollectIntoPreviousTimeList, so both loops must have finished before this step
            // runs.
            var currentAvg = GetAverageTime(timeList);
            previousAvg = GetAverageTime(previousTimeList);
            // Item1 is the current-list average and Item2 the previous-list average, and
            // RangeReturnResult later returns this tuple unchanged.
            tuple = new(currentAvg, previousAvg);
            // RangeGoToAverage and RangeGoToAverageLater also write exit 6, and only the resume
            // value (15, 21 or 25) tells the three apart.
            exit = 6;
            // resume 25 is where execution continues once the enumerator and context cleanup
            // have run, so the tuple must be set before this point.
            resume = 25;
            return default;
        }
        /// <summary>
        /// First averaging step, which only routes on whether the list is empty and leaves times
        /// untouched.
        /// </summary>
        private static TimeSpan? AverageCheckEmpty(ref int next, ref int exit, ref int resume, List<DateTime> times)
        {
            var num = times.Count == 0 ? 0 : 1;
            // Example: Count 0 gives num 0 and next 33, while Count 5 gives num 1 and next 34.
            // Keeping empty lists apart matters because AverageOfTimes divides by Count.
            next = num * 1 + 33;
            return default;
        }
        /// <summary>
        /// Jump step with no side effects, so every ref argument passes through unchanged.
        /// </summary>
        private static Tuple<TimeSpan?, TimeSpan?>? RangeContinue(ref int next, ref int exit, ref int resume, Exception? exception,
                                                                   ref RangeClosure closure, ref NirvanaDbContext context, ref dynamic? query,
                                                                   ref ParameterExpression parameter, ref ParameterExpression secondParameter,
                                                                   ref List<TaskbarCount> currentList, ref List<TaskbarCount> previousList, ref List<DateTime> timeList, ref List<DateTime> previousTimeList,
                                                                   ref List<TaskbarCount>.Enumerator enumerator, ref TaskbarCount entry,
                                                                   ref DateTime? recordTs, ref TaskbarCount current, ref TimeSpan? previousAvg, ref Tuple<TimeSpan?, TimeSpan?> tuple,
                                                                   DateTime start, DateTime end)
        {
            // Step 12 is the current-list loop head, which performs the first MoveNext.
            next = 12;
            return default;
        }
        /// <summary>
        /// The enumerator slot is shared by the current-list loop and the previous-list loop, so
        /// this step disposes whichever enumerator was stored there last.
        /// </summary>
        private static Tuple<TimeSpan?, TimeSpan?>? RangeDisposeEnumerator(ref int next,
                                                                            ref int exit,
                                                                            ref int resume,
                                                                            Exception? exception,
                                                                            ref RangeClosure closure,
                                                                            ref NirvanaDbContext context, ref dynamic? query,
                                                                            ref ParameterExpression parameter, ref ParameterExpression secondParameter,
                                                                            ref List<TaskbarCount> currentList, ref List<TaskbarCount> previousList,
                                                                            ref List<DateTime> timeList, ref List<DateTime> previousTimeList,
                                                                            ref List<TaskbarCount>.Enumerator enumerator, ref TaskbarCount entry,
                                                                            ref DateTime? recordTs, ref TaskbarCount current, ref TimeSpan? previousAvg,
                                                                            ref Tuple<TimeSpan?, TimeSpan?> tuple, DateTime start, DateTime end)
        {
            // List enumerators hold no unmanaged resources, but Dispose is still called so the
            // cleanup path matches the foreach pattern. Exit code 4 then ends the finally block.
            enumerator.Dispose();
            exit = 4;
            return default;
        }
        /// <summary>
        /// Day cleanup step that releases the context created by DayBegin. It has no null check, so
        /// it depends on DayCheckContext having found a non-null context first.
        /// </summary>
        private static Tuple<TimeSpan?, TimeSpan?>? DayDisposeContext(ref int next, ref int exit, ref int resume,
                                                                       Exception? exception, ref DayClosure closure,
                                                                       ref NirvanaDbContext context, ref dynamic? query, ref ParameterExpression parameter,
                                                                       ref TaskbarCount current, ref TaskbarCount previous, ref TimeSpan? timeSpan,
                                                                       ref Tuple<TimeSpan?, TimeSpan?> pair, ref DateTime? recordTs, ref DateTime recordDateTime,
                                                                       DateTime day)
        {
            context.Dispose();
            exit = 9;
            return default;
        }
        /// <summary>
        /// TextRange cleanup path that calls no Dispose. It writes the same exit 3 as
        /// TextRangeDisposeContext, so both branches leave the cleanup the same way, but context is
        /// left as it is.
        /// </summary>
        private static Tuple<string, string>? TextRangeSkipToEnd(ref int next, ref int exit, ref int resume,
                                                                 Exception? exception, ref TextRangeClosure closure,
                                                                 ref NirvanaDbContext context, ref dynamic? query, ref ParameterExpression parameter, ref int totalMinutes,
                                                                 ref int daysWorked,
                                                                 ref int averageMinutes, ref string label, ref TimeSpan span, ref int totalHours, ref int totalExtraMinutes, ref int averageHours, ref int averageExtraMinutes,
                                                                 ref int unused, ref Tuple<string, string> pair,
                                                                 DateTime start, DateTime end)
        {
            exit = 3;
            return default;
        }
        /// <summary>
        /// Writes no result and only chooses the path out of the current-list loop, so timeList
        /// must already hold every current entry when it runs.
        /// </summary>
        private static Tuple<TimeSpan?, TimeSpan?>? RangeGoToAverage(ref int next, ref int exit, ref int resume,
           Exception? exception, ref RangeClosure closure,
           ref NirvanaDbContext context, ref dynamic? query, ref ParameterExpression parameter,
           ref ParameterExpression secondParameter, ref List<TaskbarCount> currentList, ref List<TaskbarCount> previousList, ref List<DateTime> timeList, ref List<DateTime> previousTimeList,
           ref List<TaskbarCount>.Enumerator enumerator, ref TaskbarCount entry, ref DateTime? recordTs, ref TaskbarCount current,
           ref TimeSpan? previousAvg, ref Tuple<TimeSpan?, TimeSpan?> tuple, DateTime start,
           DateTime end)
        {
            // Control leaves the loop for resume point 15, which opens the previous list, after the
            // current list has been collected.
            exit = 6;
            resume = 15;
            return default;
        }
        /// <summary>
        /// Entry step of the Range chain, which records the requested window and opens the database
        /// context used by the later Range steps.
        /// </summary>
        private static Tuple<TimeSpan?, TimeSpan?>? RangeBegin(ref int next, ref int exit, ref int resume,
           Exception? exception, ref RangeClosure closure,
           ref NirvanaDbContext context, ref dynamic? query, ref ParameterExpression parameter,
           ref ParameterExpression secondParameter, ref List<TaskbarCount> currentList, ref List<TaskbarCount> previousList,
           ref List<DateTime> timeList, ref List<DateTime> previousTimeList, ref List<TaskbarCount>.Enumerator enumerator,
           ref TaskbarCount entry, ref DateTime? recordTs, ref TaskbarCount current, ref TimeSpan? previousAvg, ref Tuple<TimeSpan?, TimeSpan?> tuple,
           DateTime start, DateTime end)
        {
            // start and end are copied into a new RangeClosure, which the later steps share
            // through the closure ref parameter.
            closure = new()
            {
                Start = start,
                End = end
            };
            // The Range steps own this context. RangeCheckContext tests it for null, and
            // RangeDisposeContext releases it.
            context = new();
            next = 9;
            return default;
        }
        /// <summary>
        /// Loop body for the current list, which appends the current entry's rounded timestamp to
        /// timeList and then advances the enumerator.
        /// </summary>
        private static Tuple<TimeSpan?, TimeSpan?>? RangeCollectIntoTimeList(ref int next, ref int exit, ref int resume,
            Exception? exception, ref RangeClosure closure,
            ref NirvanaDbContext context, ref dynamic? query, ref ParameterExpression parameter,
            ref ParameterExpression secondParameter, ref List<TaskbarCount> currentList, ref List<TaskbarCount> previousList, ref List<DateTime> timeList, ref List<DateTime> previousTimeList,
            ref List<TaskbarCount>.Enumerator enumerator, ref TaskbarCount entry, ref DateTime? recordTs, ref TaskbarCount current, ref TimeSpan? previousAvg, ref Tuple<TimeSpan?, TimeSpan?> tuple,
            DateTime start, DateTime end)
        {
            // enumerator.Current is only meaningful after a MoveNext that returned true, so this
            // step must follow a true result from RangeMoveNextForTimeList or from its own
            // previous run.
            entry = enumerator.Current;
            recordTs = entry.RoundedRecordTs;
            // recordTs.Value throws InvalidOperationException when an entry has no
            // RoundedRecordTs, so every entry in currentList needs one.
            timeList.Add(recordTs.Value);
            // Example: MoveNext true gives 1 * -2 + 13 = 11, and false gives 0 * -2 + 13 = 13. A
            // three-entry list therefore yields 11, 11, then 13 over three runs, leaving the loop
            // once the last entry has been added.
            next = (enumerator.MoveNext() ? 1 : 0) * -2 + 13;
            return default;
        }
        /// <summary>
        /// Starts the previous-list pass by reusing the shared enumerator slot.
        /// </summary>
        private static Tuple<TimeSpan?, TimeSpan?>? RangeOpenEnumerator(ref int next, ref int exit, ref int resume,
             Exception? exception, ref RangeClosure closure,
             ref NirvanaDbContext context, ref dynamic? query, ref ParameterExpression parameter,
             ref ParameterExpression secondParameter, ref List<TaskbarCount> currentList, ref List<TaskbarCount> previousList, ref List<DateTime> timeList, ref List<DateTime> previousTimeList,
             ref List<TaskbarCount>.Enumerator enumerator, ref TaskbarCount entry, ref DateTime? recordTs, ref TaskbarCount current, ref TimeSpan? previousAvg, ref Tuple<TimeSpan?, TimeSpan?> tuple,
             DateTime start, DateTime end)
        {
            // This overwrites the slot used by the current-list loop, so that pass has to be
            // finished first, because its enumerator can no longer be reached after this line.
            enumerator = previousList.GetEnumerator();
            // Step 16 leads to step 18, which performs the first MoveNext on the previous-list enumerator.
            next = 16;
            return default;
        }
        private static Tuple<TimeSpan?, TimeSpan?>? RangeMoveNextForPreviousTimeList(ref int next, ref int exit,
           ref int resume, Exception? exception, ref RangeClosure closure,
           ref NirvanaDbContext context, ref dynamic? query,
           ref ParameterExpression parameter, ref ParameterExpression secondParameter,
           ref List<TaskbarCount> currentList,
           ref List<TaskbarCount> previousList, ref List<DateTime> timeList, ref List<DateTime> previousTimeList,
           ref List<TaskbarCount>.Enumerator enumerator, ref TaskbarCount entry, ref DateTime? recordTs,
           ref TaskbarCount current, ref TimeSpan? previousAvg, ref Tuple<TimeSpan?, TimeSpan?> tuple,
           DateTime start, DateTime end)
        {
            // Example: MoveNext true gives 1 * -2 + 19 = 17, and false gives 0 * -2 + 19 = 19, so
            // an empty previousList yields 19 on the first call.
            next = (enumerator.MoveNext() ? 1 : 0) * -2 + 19;
            return default;
        }
        /// <summary>
        /// Entry step of the Day chain, which stores the requested day in a DayClosure and opens
        /// the context that DayDisposeContext later releases.
        /// </summary>
        private static Tuple<TimeSpan?, TimeSpan?>? DayBegin(ref int next, ref int exit, ref int resume,
                                                              Exception? exception, ref DayClosure closure,
                                                              ref NirvanaDbContext context, ref dynamic? query, ref ParameterExpression parameter,
                                                              ref TaskbarCount current, ref TaskbarCount previous, ref TimeSpan? timeSpan,
                                                              ref Tuple<TimeSpan?, TimeSpan?> pair, ref DateTime? recordTs, ref DateTime recordDateTime,
                                                              DateTime day)
        {
            closure = new()
            {
                Day = day
            };
            context = new();
            next = 1;
            return default;
        }

        /// <summary>
        /// TextRange guard before cleanup. A non-null context gives num 0 and next 29, while null
        /// gives num 1 and next 30, and this is the only null test on context among the TextRange
        /// steps.
        /// </summary>
        private static Tuple<string, string>? TextRangeCheckContext(ref int next, ref int exit, ref int resume,
                                                                    Exception? exception, ref TextRangeClosure closure,
                                                                    ref NirvanaDbContext context, ref dynamic? query, ref ParameterExpression parameter, ref int totalMinutes,
                                                                    ref int daysWorked,
                                                                    ref int averageMinutes, ref string label, ref TimeSpan span, ref int totalHours, ref int totalExtraMinutes, ref int averageHours, ref int averageExtraMinutes,
                                                                    ref int unused, ref Tuple<string, string> pair,
                                                                    DateTime start, DateTime end)
        {
            var num = context != null ? 0 : 1;
            next = num * 1 + 29;
            return default;
        }
        /// <summary>
        /// Range guard before cleanup. A non-null context gives num 0 and next 23, while null gives
        /// num 1 and next 24.
        /// </summary>
        private static Tuple<TimeSpan?, TimeSpan?>? RangeCheckContext(ref int next, ref int exit, ref int resume,
                                                                       Exception? exception, ref RangeClosure closure,
                                                                       ref NirvanaDbContext context, ref dynamic? query,
                                                                       ref ParameterExpression parameter,
                                                                       ref ParameterExpression secondParameter, ref List<TaskbarCount> currentList,
                                                                       ref List<TaskbarCount> previousList, ref List<DateTime> timeList,
                                                                       ref List<DateTime> previousTimeList, ref List<TaskbarCount>.Enumerator enumerator,
                                                                       ref TaskbarCount entry, ref DateTime? recordTs,
                                                                       ref TaskbarCount current, ref TimeSpan? previousAvg, ref Tuple<TimeSpan?, TimeSpan?> tuple,
                                                                       DateTime start, DateTime end)
        {
            var num = context != null ? 0 : 1;
            next = num * 1 + 23;
            return default;
        }
        /// <summary>
        /// Leaves through exit 6 like RangeGoToAverage, but resumes at 21 instead of 15, and it
        /// changes no data.
        /// </summary>
        private static Tuple<TimeSpan?, TimeSpan?>? RangeGoToAverageLater(ref int next, ref int exit, ref int resume,
                                                                           Exception? exception, ref RangeClosure closure,
                                                                           ref NirvanaDbContext context, ref dynamic? query,
                                                                           ref ParameterExpression parameter,
                                                                           ref ParameterExpression secondParameter, ref List<TaskbarCount> currentList,
                                                                           ref List<TaskbarCount> previousList, ref List<DateTime> timeList,
                                                                           ref List<DateTime> previousTimeList, ref List<TaskbarCount>.Enumerator enumerator,
                                                                           ref TaskbarCount entry, ref DateTime? recordTs, ref TaskbarCount current,
                                                                           ref TimeSpan? previousAvg, ref Tuple<TimeSpan?, TimeSpan?> tuple,
                                                                           DateTime start,
                                                                           DateTime end)
        {
            exit = 6;
            resume = 21;
            return default;
        }
        /// <summary>
        /// Writes exit 4, the code also used by RangeDisposeContext and both enumerator-dispose
        /// steps, but calls no Dispose, so context and enumerator stay as they are when control
        /// goes this way.
        /// </summary>
        private static Tuple<TimeSpan?, TimeSpan?>? RangeFinish(ref int next, ref int exit, ref int resume,
                                                                 Exception? exception,
                                                                 ref RangeClosure closure, ref NirvanaDbContext context, ref dynamic? query,
                                                                 ref ParameterExpression parameter, ref ParameterExpression secondParameter,
                                                                 ref List<TaskbarCount> currentList, ref List<TaskbarCount> previousList,
                                                                 ref List<DateTime> timeList, ref List<DateTime> previousTimeList,
                                                                 ref List<TaskbarCount>.Enumerator enumerator, ref TaskbarCount entry, ref DateTime? recordTs,
                                                                 ref TaskbarCount current, ref TimeSpan? previousAvg, ref Tuple<TimeSpan?, TimeSpan?> tuple,
                                                                 DateTime start, DateTime end)
        {
            exit = 4;
            return default;
        }
        /// <summary>
        /// Day step that fills pair with two nulls instead of leaving it unset, so DayReturnResult
        /// still has a tuple to hand back.
        /// </summary>
        private static Tuple<TimeSpan?, TimeSpan?>? DayBuildEmptyPair(ref int next, ref int exit,
              ref int resume, Exception? exception, ref DayClosure closure,
              ref NirvanaDbContext context, ref dynamic? query,
              ref ParameterExpression parameter, ref TaskbarCount current, ref TaskbarCount previous,
              ref TimeSpan? timeSpan, ref Tuple<TimeSpan?, TimeSpan?> pair, ref DateTime? recordTs, ref DateTime recordDateTime,
              DateTime day)
        {
            // timeSpan is cleared, copied into value and cleared again, so Item1 and Item2 both
            // end up null; the caller receives (null, null), not a null tuple.
            timeSpan = null;
            var value = timeSpan;
            timeSpan = null;
            pair = new Tuple<TimeSpan?, TimeSpan?>(value, timeSpan);
            // Uses the same exit 12 and resume 7 as DayBuildTimeOfDayPair, so the empty branch
            // passes through the same cleanup before returning.
            exit = 12;
            resume = 7;
            return default;
        }
        /// <summary>
        /// Day cleanup path that writes exit 9 like DayDisposeContext but calls no Dispose, so
        /// context is left as it is.
        /// </summary>
        private static Tuple<TimeSpan?, TimeSpan?>? DaySkipDispose(ref int next, ref int exit, ref int resume,
           Exception? exception, ref DayClosure closure,
           ref NirvanaDbContext context, ref dynamic? query, ref ParameterExpression parameter, ref TaskbarCount current,
           ref TaskbarCount previous, ref TimeSpan? timeSpan, ref Tuple<TimeSpan?, TimeSpan?> pair,
           ref DateTime? recordTs, ref DateTime recordDateTime, DateTime day)
        {
            exit = 9;
            return default;
        }
        /// <summary>
        /// Does the same work as RangeDisposeEnumerator: it disposes the shared enumerator slot and
        /// writes exit 4.
        /// </summary>
        private static Tuple<TimeSpan?, TimeSpan?>? RangeReleaseEnumerator(ref int next, ref int exit, ref int resume,
                                                                            Exception? exception, ref RangeClosure closure,
                                                                            ref NirvanaDbContext context, ref dynamic? query, ref ParameterExpression parameter,
                                                                            ref ParameterExpression secondParameter, ref List<TaskbarCount> currentList, ref List<TaskbarCount> previousList, ref List<DateTime> timeList, ref List<DateTime> previousTimeList,
                                                                            ref List<TaskbarCount>.Enumerator enumerator, ref TaskbarCount entry, ref DateTime? recordTs,
                                                                            ref TaskbarCount current, ref TimeSpan? previousAvg, ref Tuple<TimeSpan?, TimeSpan?> tuple,
                                                                            DateTime start, DateTime end)
        {
            enumerator.Dispose();
            exit = 4;
            return default;
        }

        /// <summary>
        /// Day guard before cleanup. A non-null context gives num 0 and next 5, while null gives
        /// num 1 and next 6.
        /// </summary>
        private static Tuple<TimeSpan?, TimeSpan?>? DayCheckContext(ref int next, ref int exit,
                                                                     ref int resume, Exception? exception,
                                                                     ref DayClosure closure, ref NirvanaDbContext context, ref dynamic? query,
                                                                     ref ParameterExpression parameter, ref TaskbarCount current, ref TaskbarCount previous,
                                                                     ref TimeSpan? timeSpan, ref Tuple<TimeSpan?, TimeSpan?> pair, ref DateTime? recordTs, ref DateTime recordDateTime,
                                                                     DateTime day)
        {
            var num = context != null ? 0 : 1;
            next = num * 1 + 5;
            return default;
        }
        /// <summary>
        /// Text step that branches on time alone, while buffer, text, index and handler pass
        /// through unchanged.
        /// </summary>
        private static string? TextCheckHasValue(ref int next, ref int exit, ref int resume,
                                                  ref dynamic? buffer, ref TimeSpan span, ref string text, ref int index,
                                                  ref DefaultInterpolatedStringHandler handler, ref TimeSpan? time)
        {
            // Step 38 is taken when a value is present and step 37 when the span is null. The step
            // reached by 38 reads time.Value, so null must never reach it.
            next = (time.HasValue ? 1 : 0) * 1 + 37;
            return default;
        }
        /// <summary>
        /// Average result for an empty list is TimeSpan.Zero (00:00), not null, so an empty list
        /// cannot be told apart from an average of exactly midnight.
        /// </summary>
        private static TimeSpan? AverageOfEmpty(ref int next, ref int exit, ref int resume,
            List<DateTime> times)
        {
            var result = new TimeSpan?(TimeSpan.Zero);
            exit = 0;
            return result;
        }
        /// <summary>
        /// Final Day step, which returns whatever pair DayBuildTimeOfDayPair or DayBuildEmptyPair
        /// stored and sets exit 8.
        /// </summary>
        private static Tuple<TimeSpan?, TimeSpan?>? DayReturnResult(ref int next, ref int exit, ref int resume,
                                                                     Exception? exception, ref DayClosure closure,
                                                                     ref NirvanaDbContext context, ref dynamic? query,
                                                                     ref ParameterExpression parameter,
                                                                     ref TaskbarCount current, ref TaskbarCount previous, ref TimeSpan? timeSpan,
                                                                     ref Tuple<TimeSpan?, TimeSpan?> pair, ref DateTime? recordTs, ref DateTime recordDateTime,
                                                                     DateTime day)
        {
            var tuple = pair;
            exit = 8;
            // The pair is returned as is, so the pair of nulls from the empty branch reaches the caller
            // unchanged.
            return tuple;
        }
        /// <summary>
        /// Averages only the time-of-day part of each DateTime by summing the seconds since
        /// midnight and dividing by Count.
        /// </summary>
        private static TimeSpan? AverageOfTimes(ref int next, ref int exit, ref int resume,
            List<DateTime> times)
        {
            // Example: 09:00 and 11:00 give 32400 + 39600 = 72000 seconds, and 72000 / 2 = 36000,
            // which is 10:00:00. Dates are ignored, so 23:00 and 01:00 average to 12:00, not
            // midnight. With Count 0 the result is 0 / 0 = NaN and TimeSpan.FromSeconds throws, so
            // this step needs a non-empty list.
            var result = new TimeSpan?(TimeSpan.FromSeconds(times.Sum(time => time.TimeOfDay.TotalSeconds) / times.Count));
            exit = 0;
            return result;
        }

        /// <summary>
        /// First MoveNext on the current-list enumerator, using the same formula as
        /// RangeCollectIntoTimeList (true gives 11, false gives 13), so an empty currentList gives
        /// 13 on the first call.
        /// </summary>
        private static Tuple<TimeSpan?, TimeSpan?>? RangeMoveNextForTimeList(ref int next, ref int exit, ref int resume,
                                                                              Exception? exception, ref RangeClosure closure,
                                                                              ref NirvanaDbContext context, ref dynamic? query,
                                                                              ref ParameterExpression parameter,
                                                                              ref ParameterExpression secondParameter, ref List<TaskbarCount> currentList,
                                                                              ref List<TaskbarCount> previousList, ref List<DateTime> timeList,
                                                                              ref List<DateTime> previousTimeList, ref List<TaskbarCount>.Enumerator enumerator,
                                                                              ref TaskbarCount entry, ref DateTime? recordTs,
                                                                              ref TaskbarCount current,
                                                                              ref TimeSpan? previousAvg, ref Tuple<TimeSpan?, TimeSpan?> tuple, DateTime start,
                                                                              DateTime end)
        {
            next = (enumerator.MoveNext() ? 1 : 0) * -2 + 13;
            return default;
        }

        /// <summary>
        /// Text step that reads the time value and branches on whether its hour falls before noon.
        /// </summary>
        private static string? TextCheckMorning(ref int next, ref int exit,
                                                ref int resume,
                                                ref dynamic? buffer, ref TimeSpan span, ref string text,
                                                ref int index, ref DefaultInterpolatedStringHandler handler,
                                                ref TimeSpan? time)
        {
            // time.Value throws InvalidOperationException when time is null, so this step relies
            // on TextCheckHasValue having found a value.
            span = time.Value;
            // Example: Hours 9 gives (1 - 1) * -1 + 39 = 39, and Hours 15 gives (0 - 1) * -1 + 39
            // = 40. span.Hours is only the hour component, so a span of 1 day 03:00 counts as
            // before noon, with Hours 3.
            next = ((span.Hours < 12 ? 1 : 0) + -1) * -1 * 1 + 39;
            return default;
        }
        /// <summary>
        /// Range cleanup step that releases the context created in RangeBegin. It has no null
        /// check, so RangeCheckContext must have found the context non-null before this runs.
        /// </summary>
        private static Tuple<TimeSpan?, TimeSpan?>? RangeDisposeContext(ref int next, ref int exit, ref int resume,
                                                                         Exception? exception, ref RangeClosure closure,
                                                                         ref NirvanaDbContext context, ref dynamic? query, ref ParameterExpression parameter,
                                                                         ref ParameterExpression secondParameter, ref List<TaskbarCount> currentList, ref List<TaskbarCount> previousList,
                                                                         ref List<DateTime> timeList, ref List<DateTime> previousTimeList,
                                                                         ref List<TaskbarCount>.Enumerator enumerator, ref TaskbarCount entry, ref DateTime? recordTs, ref TaskbarCount current,
                                                                         ref TimeSpan? previousAvg, ref Tuple<TimeSpan?, TimeSpan?> tuple, DateTime start,
                                                                         DateTime end)
        {
            context.Dispose();
            exit = 4;
            return default;
        }
        /// <summary>
        /// Final Range step, which returns the (current, previous) averages stored by
        /// RangeBuildAveragePair and sets exit 0.
        /// </summary>
        private static Tuple<TimeSpan?, TimeSpan?>? RangeReturnResult(ref int next, ref int exit, ref int resume,
            Exception? exception, ref RangeClosure closure,
            ref NirvanaDbContext context, ref dynamic? query, ref ParameterExpression parameter,
            ref ParameterExpression secondParameter, ref List<TaskbarCount> currentList, ref List<TaskbarCount> previousList,
            ref List<DateTime> timeList, ref List<DateTime> previousTimeList, ref List<TaskbarCount>.Enumerator enumerator,
            ref TaskbarCount entry, ref DateTime? recordTs, ref TaskbarCount current, ref TimeSpan? previousAvg, ref Tuple<TimeSpan?, TimeSpan?> tuple,
            DateTime start, DateTime end)
        {
            var result = tuple;
            exit = 0;
            return result;
        }
        /// <summary>
        /// Final TextRange step, which returns the pair slot as it stands and sets exit 0.
        /// </summary>
        private static Tuple<string, string>? TextRangeReturnResult(ref int next, ref int exit, ref int resume,
                                                                    Exception? exception, ref TextRangeClosure closure,
                                                                    ref NirvanaDbContext context, ref dynamic? query,
                                                                    ref ParameterExpression parameter, ref int totalMinutes, ref int daysWorked,
                                                                    ref int averageMinutes, ref string label, ref TimeSpan span,
                                                                    ref int totalHours, ref int totalExtraMinutes, ref int averageHours,
                                                                    ref int averageExtraMinutes, ref int unused,
                                                                    ref Tuple<string, string> pair, DateTime start,
                                                                    DateTime end)
        {
            var tuple = pair;
            exit = 0;
            return tuple;
        }
        /// <summary>
        /// Loop body for the previous list, which appends each entry's rounded timestamp to
        /// previousTimeList and then advances with the same 17/19 routing as
        /// RangeMoveNextForPreviousTimeList.
        /// </summary>
        private static Tuple<TimeSpan?, TimeSpan?>? RangeCollectIntoPreviousTimeList(ref int next, ref int exit, ref int resume,
                                                                                      Exception? exception, ref RangeClosure closure,
                                                                                      ref NirvanaDbContext context, ref dynamic? query,
                                                                                      ref ParameterExpression parameter, ref ParameterExpression secondParameter,
                                                                                      ref List<TaskbarCount> currentList, ref List<TaskbarCount> previousList,
                                                                                      ref List<DateTime> timeList, ref List<DateTime> previousTimeList,
                                                                                      ref List<TaskbarCount>.Enumerator enumerator, ref TaskbarCount entry, ref DateTime? recordTs,
                                                                                      ref TaskbarCount current, ref TimeSpan? previousAvg, ref Tuple<TimeSpan?, TimeSpan?> tuple,
                                                                                      DateTime start, DateTime end)
        {
            // current is a scratch slot that each entry overwrites, so after the loop it holds the
            // last entry of previousList.
            current = enumerator.Current;
            recordTs = current.RoundedRecordTs;
            // Each entry needs a RoundedRecordTs, because .Value on a null one throws
            // InvalidOperationException.
            previousTimeList.Add(recordTs.Value);
            // Example: a two-entry list yields 17 and then 19 over its two runs, leaving the loop
            // after the second entry has been added.
            next = (enumerator.MoveNext() ? 1 : 0) * -2 + 19;
            return default;
        }

        /// <summary>
        /// Jump step with no side effects that sends control to step 18, the first MoveNext of the
        /// previous list, so the enumerator slot must already hold that list's enumerator when it
        /// runs.
        /// </summary>
        private static Tuple<TimeSpan?, TimeSpan?>? RangeEnterLoop(ref int next, ref int exit,
           ref int resume, Exception? exception, ref RangeClosure closure,
           ref NirvanaDbContext context, ref dynamic? query,
           ref ParameterExpression parameter, ref ParameterExpression secondParameter, ref List<TaskbarCount> currentList,
           ref List<TaskbarCount> previousList, ref List<DateTime> timeList, ref List<DateTime> previousTimeList,
           ref List<TaskbarCount>.Enumerator enumerator, ref TaskbarCount entry, ref DateTime? recordTs, ref TaskbarCount current,
           ref TimeSpan? previousAvg, ref Tuple<TimeSpan?, TimeSpan?> tuple,
           DateTime start, DateTime end)
        {
            next = 18;
            return default;
        }
        /// <summary>
        /// Entry step of the TextRange chain, which stores start and end in a TextRangeClosure and
        /// opens the context that TextRangeDisposeContext releases.
        /// </summary>
        private static Tuple<string, string>? TextRangeBegin(ref int next, ref int exit, ref int resume,
                                                             Exception? exception, ref TextRangeClosure closure,
                                                             ref NirvanaDbContext context, ref dynamic? query, ref ParameterExpression parameter, ref int totalMinutes,
                                                             ref int daysWorked, ref int averageMinutes, ref string label,
                                                             ref TimeSpan span, ref int totalHours, ref int totalExtraMinutes, ref int averageHours, ref int averageExtraMinutes, ref int unused,
                                                             ref Tuple<string, string> pair, DateTime start, DateTime end)
        {
            closure = new TextRangeClosure
            {
                Start = start,
                End = end
            };
            context = new();
            next = 27;
            return default;
        }
        /// <summary>
        /// Average step that hands the list to ComputeAverageTime and returns its result with exit
        /// 0, with no empty check of its own.
        /// </summary>
        private static TimeSpan? AverageViaHelper(ref int next, ref int exit, ref int resume,
            List<DateTime> times)
        {
            var ts = ComputeAverageTime(times);
            exit = 0;
            return ts;
        }

        private sealed partial class DayClosure
        {
            /// <summary>
            /// The day passed to DayBegin, kept on the closure so later Day steps can reach it
            /// through the closure ref parameter.
            /// </summary>
            public DateTime Day;
            /// <summary>
            /// Static table filled once by InitDayClosureTable in the static constructor; no step
            /// here reads it.
            /// </summary>
            private static nint[] table;
            static DayClosure() => InitDayClosureTable();
        }

        private sealed partial class RangeClosure
        {
            /// <summary>
            /// Start and End hold the window passed to RangeBegin, which later Range steps share
            /// through the closure ref parameter.
            /// </summary>
            public DateTime Start;
            public DateTime End;
            /// <summary>
            /// Static table filled once by InitRangeClosureTable before the first use of
            /// RangeClosure.
            /// </summary>
            private static nint[] table;
            static RangeClosure() => InitRangeClosureTable();
        }

        private sealed partial class TextRangeClosure
        {
            /// <summary>
            /// Start and End hold the window passed to TextRangeBegin, which later TextRange steps
            /// share through the closure ref parameter.
            /// </summary>
            public DateTime Start;
            public DateTime End;
            /// <summary>
            /// Static table filled once by InitTextRangeClosureTable before the first use of
            /// TextRangeClosure.
            /// </summary>
            private static nint[] table;
            static TextRangeClosure() => InitTextRangeClosureTable();
        }
    }
}
