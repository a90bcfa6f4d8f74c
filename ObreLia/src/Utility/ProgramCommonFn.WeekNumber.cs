using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using ObreLia.EF;
using ObreLia.GraphRelatedFn;
using System.Linq.Expressions;
using Series = System.Windows.Forms.DataVisualization.Charting.Series;
using System.Windows.Forms;
using CategoryMinutes = ObreLia.GraphRelatedFn.DayCategoryMinutes<System.DateTime, string, int>;
using ClassifiedMinutes = ObreLia.GraphRelatedFn.DayProductivityMinutes<System.DateTime, string, int>;
using DayValue = ObreLia.GraphRelatedFn.DayTabCount<System.DateTime, System.Nullable<double>>;

// The steps of GetWeekNumber.
namespace ObreLia.Utility
{
    public partial class ProgramCommonFn
    {
        private static int WeekNumberCountWeeks(ref int next, ref int exit, ref int resume, ref int yearShift, ref int dayNumber, ref int week, ref DateTime date)
        {
            // Counts how many Sundays-aligned weeks precede this day: subtracting the weekday
            // index (Sunday = 0) moves dayNumber back to the start of its week, then integer division by
            // 7 gives the number of whole weeks before it. Example: dayNumber 10 falling on a Wednesday
            // (3) gives (10 - 3) / 7 + 1 = 2. If dayNumber is smaller than the weekday index the
            // numerator is negative and C# division truncates toward zero, so small negatives
            // still yield 1.
            week = (dayNumber - (int)date.DayOfWeek) / 7 + 1;
            // Dispatch depends on whether the date falls Sunday through Wednesday (index below 4)
            // or Thursday through Saturday: the former goes to state 164, the latter to 163. The
            // caller's later states decide how that split adjusts the week figure.
            next = (((int)date.DayOfWeek < 4) ? 1 : 0) * 1 + 163;
            // The result travels through the week reference and the state value; the return value
            // itself is always the default of zero and carries nothing.
            return default;
        }

        private static int WeekNumberReturnCountedWeek(ref int next, ref int exit, ref int resume, ref int yearShift, ref int dayNumber, ref int week, ref System.DateTime date)
        {
            // The value is read before exit is cleared, so the caller gets week as
            // it stood on entry.
            int result = week;
            exit = 0;
            return result;
        }

        /// <summary>
        /// December branch test. Only the month of date is read; the three int values are passed
        /// through untouched, and the return value is always the default, so callers rely only on
        /// next.
        /// </summary>
        private static int WeekNumberCheckDecember(
            ref int next, ref int exit, ref int resume,
            ref int yearShift,
            ref int dayNumber,
            ref int week,
            ref DateTime date)
        {
            // December goes to 157 and every other month to 162. The part (isDecember − 1) × −1 is 0
            // for December and 1 otherwise, so the result is 157 + 0 or 157 + 5.
            next = (((date.Month == 12) ? (1) : (0)) + -1) * -1 * 5 + 157;
            return default;
        }

        /// <summary>
        /// Branch step in the date walk. It only picks the next block. Its return value is always
        /// the default 0.
        /// </summary>
        private static int WeekNumberCheckYearShift(ref int next, ref int exit, ref int resume, ref int yearShift,
            ref int dayNumber, ref int week, ref DateTime date)
        {
            // Goes to block 171 when yearShift is above zero, and to block 165 when it is zero or
            // negative.
            next = System.Convert.ToInt32((yearShift > System.Convert.ToInt32(false)) ? true : false) * 6 + 165;

            int result = default;
            return result;
        }

        /// <summary>
        /// Step of the date walk. It always returns 1 and sets exit.
        /// </summary>
        private static int WeekNumberReturnWeekOne(ref int next, ref int exit, ref int resume, ref int yearShift,
            ref int dayNumber, ref int week, ref DateTime date)
        {
            exit = System.Convert.ToInt32(false);
            return 1;
        }

        /// <summary>
        /// Branch step in the date walk. Its return value is always the default 0.
        /// </summary>
        private static int WeekNumberGoToWeek53(ref int next, ref int exit, ref int resume, ref int yearShift,
            ref int dayNumber, ref int week, ref DateTime date)
        {
            // DateTime.Month is always 1 to 12, so the test is always false. That gives (0 - 1) *
            // -1 * 1 * 3 + 167 = 170, so this step always goes to block 170.
            next = (((System.Convert.ToInt32(date.Month > 12) == System.Convert.ToInt32(true)) ? 1 : 0) - 1) * -1 * System.Convert.ToInt32(true) * 3 + 167;

            int result = default;
            return result;
        }

        /// <summary>
        /// Weekday test: the result goes into next, and the return value is always 0.
        /// </summary>
        private static int WeekNumberCheckFriday(ref int next, ref int exit, ref int resume, ref int yearShift, ref int dayNumber, ref int week, ref DateTime date)
        {
            // Friday gives 1 + 160 = 161; any other day gives 160.
            next = ((date.DayOfWeek == DayOfWeek.Friday) ? 1 : 0) * 1 + 160;
            return 0;
        }

        /// <summary>
        /// Weekday test shaped like the Friday one. Its return value is also always 0, and the step is
        /// written into next.
        /// </summary>
        private static int WeekNumberCheckThursday(ref int next, ref int exit, ref int resume, ref int yearShift, ref int dayNumber, ref int week, ref DateTime date)
        {
            // Thursday gives 2 + 159 = 161, which is the same step the Friday test picks; any other
            // day gives 159.
            next = ((date.DayOfWeek == DayOfWeek.Thursday) ? 1 : 0) * 2 + 159;
            return 0;
        }

        /// <summary>
        /// The threshold test inverts the flag before it is scaled, so the larger step goes with the
        /// smaller value.
        /// </summary>
        private static int WeekNumberCheckShiftedWeek(ref int next, ref int exit, ref int resume, ref int yearShift, ref int dayNumber, ref int week, ref DateTime date)
        {
            // When week > 52 the flag is 1, so (1 - 1) * -1 = 0 and the step is 172. When week <= 52,
            // (0 - 1) * -1 = 1 and the step is 173. The value 52 itself takes 173.
            next = (((week > 52) ? 1 : 0) - 1) * (-1) * 1 + 172;
            return 0;
        }

        private static int WeekNumberCheckJanuaryThursday(ref int next, ref int exit, ref int resume, ref int yearShift, ref int dayNumber, ref int week, ref DateTime date)
        {
            // Maps the dayNumber test to a step number: dayNumber below 32 gives 1 * 4 + 158 = 162,
            // otherwise 0 * 4 + 158 = 158. The return value is always zero and carries no result;
            // the outcome is only the value left in next.
            next = Convert.ToInt32(dayNumber < 32) * 4 + 158;
            return default(int);
        }

        private static int WeekNumberReturnWeek53(ref int next, ref int exit, ref int resume, ref int yearShift, ref int dayNumber, ref int week, ref DateTime date)
        {
            // Clears exit and returns 53. WeekNumberWrapToWeekOne follows the same pattern but
            // returns 1.
            exit = 0;
            return 53;
        }

        private static int WeekNumberWrapToWeekOne(ref int next, ref int exit, ref int resume, ref int yearShift, ref int dayNumber, ref int week, ref DateTime date)
        {
            exit = 0;
            return 1;
        }

        private static int WeekNumberAddWeek(ref int next, ref int exit, ref int resume, ref int yearShift, ref int dayNumber, ref int week, ref DateTime date)
        {
            var result = 0;
            week = week + 1;
            // Increments the counter in week and then picks the next state from the sign of yearShift: a
            // positive yearShift goes to 171, and zero or negative goes to 165.
            next = (yearShift > 0 ? 171 : 165);
            return result;
        }

        private static int WeekNumberCheckPastWeek52(ref int next, ref int exit, ref int resume, ref int yearShift, ref int dayNumber, ref int week, ref DateTime date)
        {
            var result = 0;
            // The counter in week is compared against 52. A value above 52 goes to state 167, and
            // anything up to and including 52 goes to state 166.
            next = (week > 52 ? 167 : 
                166);
            return result;
        }

        private static int WeekNumberCheckSaturday(ref int next, ref int exit, ref int resume, ref int yearShift, ref int dayNumber, ref int week, ref DateTime date)
        {
            // Branches on the weekday of date, with Saturday taking state 161 and every other day taking
            // state 162.
            next = (date.DayOfWeek == DayOfWeek.Saturday ? 161 : 
                162);
            return 0;
        }

        private static int WeekNumberCheckWeek53(ref int next, ref int exit, ref int resume, ref int yearShift, ref int dayNumber, ref int week, ref DateTime date)
        {
            // A week of 53 selects state 169; every other week, including zero or a negative one,
            // selects 168. The return value is always default and callers must read the chosen
            // branch from next, not from the result.
            next = (week == 53 ? 1 : 0) * 1 + 168;
            return default;
        }
    }
}
