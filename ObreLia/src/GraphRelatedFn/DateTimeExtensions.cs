/*
 * Finds the start of a week or the first day of a month through small step methods that share
 * state through ref parameters. The week steps run in sequence: the first stores the day
 * difference and picks the next step, which moves back by that difference and returns the date at
 * midnight.
 */
using System;

namespace ObreLia.GraphRelatedFn
{
    /// <summary>
    /// Helper methods for computing the start of the week and of the month.
    /// </summary>
    public static partial class DateTimeExtensions
    {
        private static nint[] stepTable;

        private static DateTime ComputeWeekDayDifference(ref int next, ref int exit, ref int resume, ref int difference, ref DateTime result, ref DateTime date, DayOfWeek startOfWeek)
        {
            difference = (int)date.DayOfWeek - (int)startOfWeek;
            // Example: a Sunday (0) with a Monday start (1) gives -1, so step 1 adds 7 and goes
            // back six days.
            next = difference < 0 ? 1 : 2;
            return default;
        }

        private static DateTime StartOfWeekWrapped(ref int next, ref int exit, ref int resume, ref int difference, ref DateTime result, ref DateTime date, DayOfWeek startOfWeek)
        {
            difference = difference + 7;
            result = date.AddDays(-1 * difference);
            exit = 4;
            return result.Date;
        }

        private static DateTime StartOfWeekDirect(ref int next, ref int exit, ref int resume, ref int difference, ref DateTime result, ref DateTime date, DayOfWeek startOfWeek)
        {
            result = date.AddDays(-1 * difference);
            exit = 4;
            return result.Date;
        }

        private static DateTime FirstDayOfMonthStep(ref int next, ref int exit, ref int resume, ref DateTime date)
        {
            // Keeps the year and month of date and drops the time of day.
            var first = new DateTime(date.Year, date.Month, 1);
            exit = 0;
            return first;
        }

        static DateTimeExtensions() => InitStepTable();
    }
}
