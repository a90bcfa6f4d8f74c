using System;

namespace ObreLia.Model
{
    public unsafe partial class ModelResult
    {
        /// <summary>
        /// Each accessor calls the table slot named by its index: the getter at an even slot, the
        /// setter at the next. The pointer stored in a slot must have exactly the signature the
        /// call casts to.
        /// </summary>
        public DateTime dt { get => GetValue<DateTime>(0); set => SetValue(1, value); }

        public int TotMins { get => GetValue<int>(2); set => SetValue(3, value); }

        public int ProdMins { get => GetValue<int>(4); set => SetValue(5, value); }

        public int ProdPercent { get => GetValue<int>(6); set => SetValue(7, value); }

        public int AvgOpenApp { get => GetValue<int>(8); set => SetValue(9, value); }

        public bool ProductivityPass { get => GetValue<bool>(10); set => SetValue(11, value); }

        public bool HourlyPass { get => GetValue<bool>(12); set => SetValue(13, value); }

        /// <summary>The period the result covers: "Daily", "Weekly" or "Monthly"; the goal check picks the hour limit by it.</summary>
        public string ResultType { get => GetValue<string>(16); set => SetValue(17, value); }

        /// <summary>Checks the result against the logged user's goals: ProductivityPass and, for a known period, HourlyPass.</summary>
        public void CheckGoals()
        {
            // Starts at 19, the percent check, then 20 or 21, then 22. States 22, 26 and 30 test
            // for Daily, Monthly and Weekly in turn; a match goes to its minutes check and then a
            // pass or fail step, and no match ends at 34.
            int state = 19, exit, resume = 0;
            object context = null;
            while (true)
            {
                // Reset before each step, so only a step that writes 0 ends the loop; steps that
                // just set next keep it going.
                exit = -1;
                ((delegate*<ref int, ref int, ref int, ref object, ModelResult, void>)stateTable[state])(ref state, ref exit, ref resume, ref context, this);
                if (exit == 0)
                    return;
            }
        }

        /// <summary>Runs an accessor from its entry state; its one step reports an exit code and ends it.</summary>
        private T GetValue<T>(int state)
        {
            // The step's exit code is discarded, so the getter at slot 0 reporting 1 has no effect
            // here.
            int exit = -1, resume = 0;
            return ((delegate*<ref int, ref int, ref int, ModelResult, T>)stateTable[state])(ref state, ref exit, ref resume, this);
        }

        private void SetValue<T>(int state, T value)
        {
            int exit = -1, resume = 0;
            ((delegate*<ref int, ref int, ref int, ModelResult, T, void>)stateTable[state])(ref state, ref exit, ref resume, this, value);
        }

        private static void PassProductivityCheck(ref int next, ref int exit, ref int resume, ref object context, ModelResult target)
        {
            // Like the fail step, continues at 22, so the period test runs whatever the percent
            // result.
            target.ProductivityPass = true;
            next = 22;
        }

        private static void TestDailyPeriod(ref int next, ref int exit, ref int resume, ref object context, ModelResult target)
        {
            // Ordinal, case-sensitive comparison: "daily" or null goes on to the monthly test.
            next = target.ResultType == "Daily" ? 23 : 26;
        }

        private static void TestMonthlyPeriod(ref int next, ref int exit, ref int resume, ref object context, ModelResult target)
        {
            // Reached only when the type is not Daily; no match goes on to the weekly test at 30.
            next = target.ResultType == "Monthly" ? 27 : 30;
        }

        private static void TestWeeklyPeriod(ref int next, ref int exit, ref int resume, ref object context, ModelResult target)
        {
            next = target.ResultType == "Weekly" ? 31 : 34;
        }

        /// <summary>
        /// Slot numbers are fixed by the properties and the step methods; 35 slots cover states 0
        /// to 34. Slot 18 stays zero, and no state leads to it.
        /// </summary>
        private static void FillResultStateTable()
        {
            stateTable = new nint[35];
            stateTable[0] = (nint)(delegate*<ref int, ref int, ref int, ModelResult, DateTime>)&GetStoredTime;
            stateTable[1] = (nint)(delegate*<ref int, ref int, ref int, ModelResult, DateTime, void>)&SetStoredTime;
            stateTable[2] = (nint)(delegate*<ref int, ref int, ref int, ModelResult, int>)&GetTotalMinutes;
            stateTable[3] = (nint)(delegate*<ref int, ref int, ref int, ModelResult, int, void>)&SetTotalMinutes;
            stateTable[4] = (nint)(delegate*<ref int, ref int, ref int, ModelResult, int>)&GetProductiveMinutes;
            stateTable[5] = (nint)(delegate*<ref int, ref int, ref int, ModelResult, int, void>)&SetProductiveMinutes;
            stateTable[6] = (nint)(delegate*<ref int, ref int, ref int, ModelResult, int>)&GetProductivePercent;
            stateTable[7] = (nint)(delegate*<ref int, ref int, ref int, ModelResult, int, void>)&SetProductivePercent;
            stateTable[8] = (nint)(delegate*<ref int, ref int, ref int, ModelResult, int>)&GetAverageOpenApps;
            stateTable[9] = (nint)(delegate*<ref int, ref int, ref int, ModelResult, int, void>)&SetAverageOpenApps;
            stateTable[10] = (nint)(delegate*<ref int, ref int, ref int, ModelResult, bool>)&GetProductivityPass;
            stateTable[11] = (nint)(delegate*<ref int, ref int, ref int, ModelResult, bool, void>)&SetProductivityPass;
            stateTable[12] = (nint)(delegate*<ref int, ref int, ref int, ModelResult, bool>)&GetHourlyPass;
            stateTable[13] = (nint)(delegate*<ref int, ref int, ref int, ModelResult, bool, void>)&SetHourlyPass;
            stateTable[14] = (nint)(delegate*<ref int, ref int, ref int, ModelResult, bool>)&GetUnusedFlag;
            stateTable[15] = (nint)(delegate*<ref int, ref int, ref int, ModelResult, bool, void>)&SetUnusedFlag;
            stateTable[16] = (nint)(delegate*<ref int, ref int, ref int, ModelResult, string>)&GetStoredText;
            stateTable[17] = (nint)(delegate*<ref int, ref int, ref int, ModelResult, string, void>)&SetStoredText;
            // 18 is the constructor, which has no step.
            stateTable[19] = (nint)(delegate*<ref int, ref int, ref int, ref object, ModelResult, void>)&CheckProductivityPercent;
            stateTable[20] = (nint)(delegate*<ref int, ref int, ref int, ref object, ModelResult, void>)&FailProductivityCheck;
            stateTable[21] = (nint)(delegate*<ref int, ref int, ref int, ref object, ModelResult, void>)&PassProductivityCheck;
            stateTable[22] = (nint)(delegate*<ref int, ref int, ref int, ref object, ModelResult, void>)&TestDailyPeriod;
            stateTable[23] = (nint)(delegate*<ref int, ref int, ref int, ref object, ModelResult, void>)&CheckDailyMinutes;
            stateTable[24] = (nint)(delegate*<ref int, ref int, ref int, ref object, ModelResult, void>)&FailDailyMinutes;
            stateTable[25] = (nint)(delegate*<ref int, ref int, ref int, ref object, ModelResult, void>)&PassDailyMinutes;
            stateTable[26] = (nint)(delegate*<ref int, ref int, ref int, ref object, ModelResult, void>)&TestMonthlyPeriod;
            stateTable[27] = (nint)(delegate*<ref int, ref int, ref int, ref object, ModelResult, void>)&CheckMonthlyMinutes;
            stateTable[28] = (nint)(delegate*<ref int, ref int, ref int, ref object, ModelResult, void>)&FailMonthlyMinutes;
            stateTable[29] = (nint)(delegate*<ref int, ref int, ref int, ref object, ModelResult, void>)&PassMonthlyMinutes;
            stateTable[30] = (nint)(delegate*<ref int, ref int, ref int, ref object, ModelResult, void>)&TestWeeklyPeriod;
            stateTable[31] = (nint)(delegate*<ref int, ref int, ref int, ref object, ModelResult, void>)&CheckWeeklyMinutes;
            stateTable[32] = (nint)(delegate*<ref int, ref int, ref int, ref object, ModelResult, void>)&FailWeeklyMinutes;
            stateTable[33] = (nint)(delegate*<ref int, ref int, ref int, ref object, ModelResult, void>)&PassWeeklyMinutes;
            stateTable[34] = (nint)(delegate*<ref int, ref int, ref int, ref object, ModelResult, void>)&SkipHourlyCheck;
        }
    }
}
