/*
 * Holds one measured result per instance: total and productive minutes, a productive percent,
 * average open apps, three flags, a time and a text. Each field is reached through static
 * functions that take the target and three ref int state slots. The getters and setters only copy
 * one field and write an exit code. The check steps read limits from staticCl.loggedUserObj and
 * write the number of the step to take next into next. The pass and fail steps set HourlyPass and
 * end with exit 0, while a failed productivity check clears ProductivityPass and continues at step
 * 22.
 */
using System;
using ObreLia.Utility;

namespace ObreLia.Model
{
    public partial class ModelResult
    {
        public ModelResult()
		{
			
		}

        private DateTime storedTime;
        private int totalMins;
        private int productiveMins;
        private int productivePercent;
        private int averageOpenApps;
        /// <summary>
        /// Static, so a single table is shared by every ModelResult instance.
        /// </summary>
        private static nint[] stateTable;
        private bool productivityPassed;
        private bool hourlyPassed;
        private bool unusedFlag;
        private string storedText;
        /// <summary>
        /// The runtime runs this once, before the first instance is created or any static member is
        /// used, so FillResultStateTable has already run when any accessor below is called.
        /// </summary>
        static ModelResult()
        {
            FillResultStateTable();
        }
        /// <summary>
        /// Writes the backing field directly rather than the ProductivityPass property and reports
        /// exit 0; next and resume keep whatever the caller passed in.
        /// </summary>
        private static void SetProductivityPass(ref int next, ref int exit, ref int resume, ModelResult target, bool value)
        {
            target.productivityPassed = value;
            exit = 0;
        }
        private static int GetAverageOpenApps(ref int next, ref int exit, ref int resume, ModelResult target)
        {
            int result = target.averageOpenApps;
            exit = 0;
            return result;
        }
        private static bool GetHourlyPass(ref int next, ref int exit, ref int resume, ModelResult target)
        {
            bool result = target.hourlyPassed;
            exit = 0;
            return result;
        }
        private static void CheckProductivityPercent(ref int next, ref int exit, ref int resume, ref object context, ModelResult target)
        {
            // Percentage of total minutes that were productive, rounded to the nearest whole
            // number. Example: 45 of 60 minutes gives 75. No minutes at all give 0.
            target.ProdPercent = target.TotMins == 0 ? 0 : (int)Math.Round((double)target.ProdMins / target.TotMins * 100);
            // Turns the comparison into a step number: below ProductivityPercentMinLimit gives (1
            // - 1) * -1 + 20 = 20, and at or above gives (0 - 1) * -1 + 20 = 21. With a limit of
            // 70, a percent of 65 goes to step 20 and 75 goes to step 21. If
            // staticCl.loggedUserObj is null, the access throws after ProdPercent has already been
            // written.
            next = ((((target.ProdPercent < staticCl.loggedUserObj.ProductivityPercentMinLimit ? 1 : 0)) + (-1)) * -1) * 1 + 20;
        }
        private static void PassDailyMinutes(ref int next, ref int exit, ref int resume, ref object context, ModelResult target)
        {
            // Matches PassWeeklyMinutes and PassMonthlyMinutes: each sets HourlyPass to true and
            // ends with exit 0 without changing next.
            target.HourlyPass = true;
            exit = 0;
        }
        private static void PassMonthlyMinutes(ref int next, ref int exit, ref int resume, ref object context, ModelResult target)
        {
            target.HourlyPass = true;
            exit = 0;
        }
        private static int GetProductiveMinutes(ref int next, ref int exit, ref int resume, ModelResult target)
        {
            int result = target.productiveMins;
            exit = 0;
            return result;
        }
        private static void FailDailyMinutes(ref int next, ref int exit, ref int resume, ref object context, ModelResult target)
        {
            // Like FailWeeklyMinutes and FailMonthlyMinutes, this sets HourlyPass to false and
            // ends with exit 0, leaving ProductivityPass unchanged.
            target.HourlyPass = false;
            exit = 0;
        }
        private static bool GetUnusedFlag(ref int next, ref int exit, ref int resume, ModelResult target)
        {
            bool result = target.unusedFlag;
            exit = 0;
            return result;
        }
        private static void SkipHourlyCheck(ref int next, ref int exit, ref int resume, ref object context, ModelResult target)
        {
            // Ends with exit 0 but leaves HourlyPass as it was, so the flag keeps any earlier
            // value.
            exit = 0;
        }
        private static void SetHourlyPass(ref int next, ref int exit, ref int resume, ModelResult target, bool value)
        {
            target.hourlyPassed = value;
            exit = 0;
        }
        private static int GetProductivePercent(ref int next, ref int exit, ref int resume, ModelResult target)
        {
            int result = target.productivePercent;
            exit = 0;
            return result;
        }
        private static void SetStoredText(ref int next, ref int exit, ref int resume, ModelResult target, string value)
        {
            target.storedText = value;
            exit = 0;
        }
        private static void PassWeeklyMinutes(ref int next, ref int exit, ref int resume, ref object context, ModelResult target)
        {
            target.HourlyPass = true;
            exit = 0;
        }
        private static void SetTotalMinutes(ref int next, ref int exit, ref int resume, ModelResult target, int value)
        {
            target.totalMins = value;
            exit = 0;
        }
        /// <summary>
        /// Unlike the other accessors in this class, this getter reports exit code 1 rather than 0.
        /// </summary>
        private static DateTime GetStoredTime(ref int next, ref int exit, ref int resume, ModelResult target)
        {
            DateTime result = target.storedTime;
            exit = 1;
            return result;
        }
        private static void FailProductivityCheck(ref int next, ref int exit, ref int resume, ref object context, ModelResult target)
        {
            target.ProductivityPass = false;
            // Writes no exit code, unlike the pass and fail steps, so the run goes on at step 22
            // with ProductivityPass already false.
            next = 22;
        }
        private static void FailMonthlyMinutes(ref int next, ref int exit, ref int resume, ref object context, ModelResult target)
        {
            target.HourlyPass = false;
            exit = 0;
        }
        private static bool GetProductivityPass(ref int next, ref int exit, ref int resume, ModelResult target)
        {
            bool result = target.productivityPassed;
            exit = 0;
            return result;
        }
        private static void CheckDailyMinutes(ref int next, ref int exit, ref int resume, ref object context, ModelResult target)
        {
            // Converts the daily hour limit to minutes and compares ProdMins, not TotMins. With
            // MinTotHrPerDayLimit 8 the threshold is 480, so 450 productive minutes go to step 24
            // and 480 or more go to step 25.
            next = ((((target.ProdMins < staticCl.loggedUserObj.MinTotHrPerDayLimit * 60 ? 1 : 0)) + (-1)) * -1) * 1 + 24;
        }
        private static void SetStoredTime(ref int next, ref int exit, ref int resume, ModelResult target, DateTime value)
        {
            target.storedTime = value;
            exit = 0;
        }
        private static void SetProductiveMinutes(ref int next, ref int exit, ref int resume, ModelResult target, int value)
        {
            target.productiveMins = value;
            exit = 0;
        }
        private static string GetStoredText(ref int next, ref int exit, ref int resume, ModelResult target)
        {
            string result = target.storedText;
            exit = 0;
            return result;
        }
        private static void SetAverageOpenApps(ref int next, ref int exit, ref int resume, ModelResult target, int value)
        {
            target.averageOpenApps = value;
            exit = 0;
        }
        private static void FailWeeklyMinutes(ref int next, ref int exit, ref int resume, ref object context, ModelResult target)
        {
            target.HourlyPass = false;
            exit = 0;
        }
        private static int GetTotalMinutes(ref int next, ref int exit, ref int resume, ModelResult target)
        {
            int result = target.totalMins;
            exit = 0;
            return result;
        }
        private static void CheckMonthlyMinutes(ref int next, ref int exit, ref int resume, ref object context, ModelResult target)
        {
            // Same mapping with MinTotalHrPerMonthLimit: below the limit times 60 gives step 28,
            // at or above gives step 29. For example, 160 hours means a threshold of 9600 minutes.
            next = ((((target.ProdMins < staticCl.loggedUserObj.MinTotalHrPerMonthLimit * 60 ? 1 : 0)) + (-1)) * -1) * 1 + 28;
        }
        private static void SetProductivePercent(ref int next, ref int exit, ref int resume, ModelResult target, int value)
        {
            target.productivePercent = value;
            exit = 0;
        }
        private static void SetUnusedFlag(ref int next, ref int exit, ref int resume, ModelResult target, bool value)
        {
            target.unusedFlag = value;
            exit = 0;
        }
        private static void CheckWeeklyMinutes(ref int next, ref int exit, ref int resume, ref object context, ModelResult target)
        {
            // Below MinTotalHrPerWeekLimit times 60 goes to step 32, otherwise to step 33. For 40
            // hours the threshold is 2400, so exactly 2400 productive minutes already give step
            // 33.
            next = ((((target.ProdMins < staticCl.loggedUserObj.MinTotalHrPerWeekLimit * 60 ? 1 : 0)) + (-1)) * -1) * 1 + 32;
        }
    }
}
