using System;
using ObreLia.Utility;

namespace ObreLia.Model
{
    public partial class ModelResult
    {
        /// <summary>
        /// Empty constructor, so a new instance starts with all stored fields at their default
        /// values.
        /// </summary>
        public ModelResult()
		{
			
		}

        private DateTime storedTime;
        private int storedNumber1;
        private int storedNumber2;
        private int storedNumber3;
        private int storedNumber4;
        private static nint[] stateTable;
        private bool storedFlag1;
        private bool storedFlag2;
        private bool storedFlag3;
        private string storedText;
        /// <summary>
        /// Runs once, before the first instance is created or any static member is used.
        /// </summary>
        static ModelResult()
        {
            // Any exception thrown here leaves the type unusable for the rest of the process.
            DiscretionaryAclAutoInheritedKeyAvailable();
        }
        private static void SetStoredFlag1(ref int state, ref int branch, ref int reserved, ModelResult target, bool value)
        {
            target.storedFlag1 = value;
            branch = 0;
        }
        private static int GetStoredNumber4(ref int state, ref int branch, ref int reserved, ModelResult target)
        {
            int result = target.storedNumber4;
            branch = 0;
            return result;
        }
        private static bool GetStoredFlag2(ref int state, ref int branch, ref int reserved, ModelResult target)
        {
            bool result = target.storedFlag2;
            branch = 0;
            return result;
        }
        private static void CheckProductivityPercent(ref int state, ref int branch, ref int reserved, ref object context, ModelResult target)
        {
            // Percentage of total minutes that were productive, rounded to the nearest whole
            // number. Example: 45 of 60 minutes gives 75. No minutes at all give 0.
            target.ProdPercent = target.TotMins == 0 ? 0 : (int)Math.Round((double)target.ProdMins / (double)target.TotMins * 100);
            // Chooses the next state without a branch. Below the user's minimum percent, (1 - 1) *
            // -1 gives 0, so next is 20; otherwise (0 - 1) * -1 gives 1, so next is 21. Reading
            // loggedUserObj throws if no user is logged in.
            int next = ((((target.ProdPercent < staticCl.loggedUserObj.ProductivityPercentMinLimit ? 1 : 0)) + (-1)) * -1) * 1 + 20;
            state = next;
        }
        private static void PassHourlyCheck1(ref int state, ref int branch, ref int reserved, ref object context, ModelResult target)
        {
            target.HourlyPass = true;
            branch = 0;
        }
        private static void PassHourlyCheck2(ref int state, ref int branch, ref int reserved, ref object context, ModelResult target)
        {
            target.HourlyPass = true;
            branch = 0;
        }
        private static int GetStoredNumber2(ref int state, ref int branch, ref int reserved, ModelResult target)
        {
            int result = target.storedNumber2;
            branch = 0;
            return result;
        }
        private static void FailHourlyCheck1(ref int state, ref int branch, ref int reserved, ref object context, ModelResult target)
        {
            target.HourlyPass = false;
            branch = 0;
        }
        private static bool GetStoredFlag3(ref int state, ref int branch, ref int reserved, ModelResult target)
        {
            bool result = target.storedFlag3;
            branch = 0;
            return result;
        }
        private static void ResetStep(ref int state, ref int branch, ref int reserved, ref object context, ModelResult target)
        {
            branch = 0;
        }
        private static void SetStoredFlag2(ref int state, ref int branch, ref int reserved, ModelResult target, bool value)
        {
            target.storedFlag2 = value;
            branch = 0;
        }
        private static int GetStoredNumber3(ref int state, ref int branch, ref int reserved, ModelResult target)
        {
            int result = target.storedNumber3;
            branch = 0;
            return result;
        }
        private static void SetStoredText(ref int state, ref int branch, ref int reserved, ModelResult target, string value)
        {
            target.storedText = value;
            branch = 0;
        }
        private static void PassHourlyCheck3(ref int state, ref int branch, ref int reserved, ref object context, ModelResult target)
        {
            target.HourlyPass = true;
            branch = 0;
        }
        private static void SetStoredNumber1(ref int state, ref int branch, ref int reserved, ModelResult target, int value)
        {
            target.storedNumber1 = value;
            branch = 0;
        }
        /// <summary>
        /// Unlike the other accessors in this class, this getter reports branch 1 rather than 0.
        /// </summary>
        private static DateTime GetStoredTime(ref int state, ref int branch, ref int reserved, ModelResult target)
        {
            DateTime result = target.storedTime;
            branch = 1;
            return result;
        }
        /// <summary>
        /// Forces state 22 directly instead of computing it, so this step always continues at the
        /// same place.
        /// </summary>
        private static void FailProductivityCheck(ref int state, ref int branch, ref int reserved, ref object context, ModelResult target)
        {
            target.ProductivityPass = false;
            // The state number must stay in step with the values produced by the check methods.
            state = 22;
        }
        private static void FailHourlyCheck2(ref int state, ref int branch, ref int reserved, ref object context, ModelResult target)
        {
            target.HourlyPass = false;
            branch = 0;
        }
        private static bool GetStoredFlag1(ref int state, ref int branch, ref int reserved, ModelResult target)
        {
            bool result = target.storedFlag1;
            branch = 0;
            return result;
        }
        private static void CheckDailyMinutes(ref int state, ref int branch, ref int reserved, ref object context, ModelResult target)
        {
            // The daily limit is stored in hours, so it is multiplied by 60 to compare with
            // minutes. Example: a limit of 6 gives 360, and 300 productive minutes leads to state
            // 24, while 360 or more leads to 25.
            int next = ((((target.ProdMins < staticCl.loggedUserObj.MinTotHrPerDayLimit * 60 ? 1 : 0)) + (-1)) * -1) * 1 + 24;
            state = next;
        }
        private static void SetStoredTime(ref int state, ref int branch, ref int reserved, ModelResult target, DateTime value)
        {
            target.storedTime = value;
            branch = 0;
        }
        private static void SetStoredNumber2(ref int state, ref int branch, ref int reserved, ModelResult target, int value)
        {
            target.storedNumber2 = value;
            branch = 0;
        }
        private static string GetStoredText(ref int state, ref int branch, ref int reserved, ModelResult target)
        {
            string result = target.storedText;
            branch = 0;
            return result;
        }
        private static void SetStoredNumber4(ref int state, ref int branch, ref int reserved, ModelResult target, int value)
        {
            target.storedNumber4 = value;
            branch = 0;
        }
        private static void FailHourlyCheck3(ref int state, ref int branch, ref int reserved, ref object context, ModelResult target)
        {
            target.HourlyPass = false;
            branch = 0;
        }
        private static int GetStoredNumber1(ref int state, ref int branch, ref int reserved, ModelResult target)
        {
            int result = target.storedNumber1;
            branch = 0;
            return result;
        }
        private static void CheckMonthlyMinutes(ref int state, ref int branch, ref int reserved, ref object context, ModelResult target)
        {
            // Same pattern as the daily check, against the monthly hour limit. Below the limit the
            // next state is 28, otherwise 29.
            int next = ((((target.ProdMins < staticCl.loggedUserObj.MinTotalHrPerMonthLimit * 60 ? 1 : 0)) + (-1)) * -1) * 1 + 28;
            state = next;
        }
        private static void SetStoredNumber3(ref int state, ref int branch, ref int reserved, ModelResult target, int value)
        {
            target.storedNumber3 = value;
            branch = 0;
        }
        private static void SetStoredFlag3(ref int state, ref int branch, ref int reserved, ModelResult target, bool value)
        {
            target.storedFlag3 = value;
            branch = 0;
        }
        private static void CheckWeeklyMinutes(ref int state, ref int branch, ref int reserved, ref object context, ModelResult target)
        {
            // Weekly version of the same comparison. Below the limit the next state is 32,
            // otherwise 33. An hour limit above int.MaxValue / 60 would overflow the
            // multiplication.
            int next = ((((target.ProdMins < staticCl.loggedUserObj.MinTotalHrPerWeekLimit * 60 ? 1 : 0)) + (-1)) * -1) * 1 + 32;
            state = next;
        }
    }
}
