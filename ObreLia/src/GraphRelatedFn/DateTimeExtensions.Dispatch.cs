using System;

namespace ObreLia.GraphRelatedFn
{
    /// <summary>The init method and the dispatchers of DateTimeExtensions.</summary>
    public static unsafe partial class DateTimeExtensions
    {
        private static void InitStepTable()
        {
            // The array index is the state number: 0 computes the gap, 1 and 2 finish StartOfWeek,
            // and 3 is FirstDayOfMonth. Reordering changes the states the dispatchers use.
            stepTable = new nint[]
            {
                (nint)(delegate*<ref int, ref int, ref int, ref int, ref DateTime, ref DateTime, DayOfWeek, DateTime>)&ComputeWeekDayDifference,
                (nint)(delegate*<ref int, ref int, ref int, ref int, ref DateTime, ref DateTime, DayOfWeek, DateTime>)&StartOfWeekWrapped,
                (nint)(delegate*<ref int, ref int, ref int, ref int, ref DateTime, ref DateTime, DayOfWeek, DateTime>)&StartOfWeekDirect,
                (nint)(delegate*<ref int, ref int, ref int, ref DateTime, DateTime>)&FirstDayOfMonthStep,
            };
        }

        /// <summary>Midnight of the day that starts the week holding <paramref name="date"/>.</summary>
        public static DateTime StartOfWeek(this DateTime date, DayOfWeek startOfWeek)
        {
            int state = 0, exit, resume = 0, difference = 0;
            DateTime result = default;
            while (true)
            {
                // Reset for each step; a step that leaves it at -1 returns an ignored value, and
                // the loop then runs the state that step chose.
                exit = -1;
                var value = ((delegate*<ref int, ref int, ref int, ref int, ref DateTime, ref DateTime, DayOfWeek, DateTime>)stepTable[state])(
                    ref state, ref exit, ref resume, ref difference, ref result, ref date, startOfWeek);
                if (exit == 4) return value;
            }
        }

        /// <summary>Midnight of the first day of the month holding <paramref name="date"/>.</summary>
        public static DateTime FirstDayOfMonth(this DateTime date)
        {
            // State 3 is FirstDayOfMonthStep, which sets exit to 0 on its first call.
            int state = 3, exit, resume = 0;
            while (true)
            {
                exit = -1;
                var value = ((delegate*<ref int, ref int, ref int, ref DateTime, DateTime>)stepTable[state])(ref state, ref exit, ref resume, ref date);
                if (exit == 0) return value;
            }
        }
    }
}
