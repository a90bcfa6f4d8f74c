using System;

namespace ObreLia.Model
{
    public unsafe partial class ProductivityClassificationHardCoded
    {
        /// <summary>
        /// Slots follow the array order in the fill method, not property order: Id uses 2 and 3,
        /// ProductivityClassification 0 and 1.
        /// </summary>
        public int Id { get => GetValue<int>(2); set => SetValue(3, value); }

        public string ProductivityClassification { get => GetValue<string>(0); set => SetValue(1, value); }

        public DateTime? RecordTs { get => GetValue<DateTime?>(4); set => SetValue(5, value); }

        /// <summary>Runs an accessor from its entry state; its one step reports an exit code and ends it.</summary>
        private T GetValue<T>(int state)
        {
            // The exit code is discarded; the slot's step runs once and returns.
            int exit = -1, resume = 0;
            return ((delegate*<ref int, ref int, ref int, ProductivityClassificationHardCoded, T>)stateTable[state])(ref state, ref exit, ref resume, this);
        }

        private void SetValue<T>(int state, T value)
        {
            int exit = -1, resume = 0;
            ((delegate*<ref int, ref int, ref int, ProductivityClassificationHardCoded, T, void>)stateTable[state])(ref state, ref exit, ref resume, this, value);
        }

        private static void FillClassificationStateTable()
        {
            // Position in this list is the slot number; inserting or reordering entries shifts
            // every property's slot.
            stateTable = new nint[]
            {
                (nint)(delegate*<ref int, ref int, ref int, ProductivityClassificationHardCoded, string>)&GetStoredText,
                (nint)(delegate*<ref int, ref int, ref int, ProductivityClassificationHardCoded, string, void>)&SetStoredText,
                (nint)(delegate*<ref int, ref int, ref int, ProductivityClassificationHardCoded, int>)&GetStoredNumber,
                (nint)(delegate*<ref int, ref int, ref int, ProductivityClassificationHardCoded, int, void>)&SetStoredNumber,
                (nint)(delegate*<ref int, ref int, ref int, ProductivityClassificationHardCoded, DateTime?>)&GetStoredTime,
                (nint)(delegate*<ref int, ref int, ref int, ProductivityClassificationHardCoded, DateTime?, void>)&SetStoredTime,
            };
        }
    }
}
