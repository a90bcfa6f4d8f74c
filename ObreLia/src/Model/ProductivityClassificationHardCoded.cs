/*
 * Stores a text, a number and an optional time on each instance and exposes them through static
 * getters and setters that take the target plus three ref int state slots. Every accessor copies
 * one field and then writes an exit code, leaving next and resume as they were. The static
 * constructor calls FillClassificationStateTable once, before the first instance or static member
 * is used.
 */
using System;

namespace ObreLia.Model
{
    public partial class ProductivityClassificationHardCoded
    {
		public ProductivityClassificationHardCoded()
		{
		}
        
        private string storedText;
        private int storedNumber;
        /// <summary>
        /// Nullable and defaulting to null, so GetStoredTime returns null for an instance whose
        /// time was never set.
        /// </summary>
        private DateTime? storedTime;
        private static nint[] stateTable;
        private static string GetStoredText(ref int next, ref int exit, ref int resume, ProductivityClassificationHardCoded target)
        {
            string result = target.storedText;
            exit = 0;
            return result;
        }
        private static int GetStoredNumber(ref int next, ref int exit, ref int resume, ProductivityClassificationHardCoded target)
        {
            int result = target.storedNumber;
            // This getter reports exit code 2, where every other accessor in this class reports 0.
            exit = 2;
            return result;
        }
        private static void SetStoredText(ref int next, ref int exit, ref int resume, ProductivityClassificationHardCoded target, string value)
        {
            target.storedText = value;
            exit = 0;
        }
        private static DateTime? GetStoredTime(ref int next, ref int exit, ref int resume, ProductivityClassificationHardCoded target)
        {
            DateTime? result = target.storedTime;
            exit = 0;
            return result;
        }
        private static void SetStoredTime(ref int next, ref int exit, ref int resume, ProductivityClassificationHardCoded target, DateTime? value)
        {
            target.storedTime = value;
            exit = 0;
        }
        private static void SetStoredNumber(ref int next, ref int exit, ref int resume, ProductivityClassificationHardCoded target, int value)
        {
            // Stores any int as given, including zero and negative values; GetStoredNumber hands
            // it back unchanged.
            target.storedNumber = value;
            exit = 0;
        }
        static ProductivityClassificationHardCoded()
        {
            FillClassificationStateTable();
        }
    }
}
