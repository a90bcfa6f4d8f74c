using System;

namespace ObreLia.Model
{
    public unsafe partial class ModelResult
    {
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
            int state = 19, branch, reserved = 0;
            object context = null;
            while (true)
            {
                branch = -1;
                ((delegate*<ref int, ref int, ref int, ref object, ModelResult, void>)stateTable[state])(ref state, ref branch, ref reserved, ref context, this);
                if (branch == 0)
                    return;
            }
        }

        /// <summary>Runs an accessor from its entry state; its one step reports an exit code and ends it.</summary>
        private T GetValue<T>(int state)
        {
            int branch = -1, reserved = 0;
            return ((delegate*<ref int, ref int, ref int, ModelResult, T>)stateTable[state])(ref state, ref branch, ref reserved, this);
        }

        private void SetValue<T>(int state, T value)
        {
            int branch = -1, reserved = 0;
            ((delegate*<ref int, ref int, ref int, ModelResult, T, void>)stateTable[state])(ref state, ref branch, ref reserved, this, value);
        }

        private static void PassProductivityCheck(ref int state, ref int branch, ref int reserved, ref object context, ModelResult target)
        {
            target.ProductivityPass = true;
            state = 22;
        }

        private static void TestDailyPeriod(ref int state, ref int branch, ref int reserved, ref object context, ModelResult target)
        {
            state = target.ResultType == "Daily" ? 23 : 26;
        }

        private static void TestMonthlyPeriod(ref int state, ref int branch, ref int reserved, ref object context, ModelResult target)
        {
            state = target.ResultType == "Monthly" ? 27 : 30;
        }

        private static void TestWeeklyPeriod(ref int state, ref int branch, ref int reserved, ref object context, ModelResult target)
        {
            state = target.ResultType == "Weekly" ? 31 : 34;
        }

        private static void DiscretionaryAclAutoInheritedKeyAvailable()
        {
            stateTable = new nint[35];
            stateTable[0] = (nint)(delegate*<ref int, ref int, ref int, ModelResult, DateTime>)&GetStoredTime;
            stateTable[1] = (nint)(delegate*<ref int, ref int, ref int, ModelResult, DateTime, void>)&SetStoredTime;
            stateTable[2] = (nint)(delegate*<ref int, ref int, ref int, ModelResult, int>)&GetStoredNumber1;
            stateTable[3] = (nint)(delegate*<ref int, ref int, ref int, ModelResult, int, void>)&SetStoredNumber1;
            stateTable[4] = (nint)(delegate*<ref int, ref int, ref int, ModelResult, int>)&GetStoredNumber2;
            stateTable[5] = (nint)(delegate*<ref int, ref int, ref int, ModelResult, int, void>)&SetStoredNumber2;
            stateTable[6] = (nint)(delegate*<ref int, ref int, ref int, ModelResult, int>)&GetStoredNumber3;
            stateTable[7] = (nint)(delegate*<ref int, ref int, ref int, ModelResult, int, void>)&SetStoredNumber3;
            stateTable[8] = (nint)(delegate*<ref int, ref int, ref int, ModelResult, int>)&GetStoredNumber4;
            stateTable[9] = (nint)(delegate*<ref int, ref int, ref int, ModelResult, int, void>)&SetStoredNumber4;
            stateTable[10] = (nint)(delegate*<ref int, ref int, ref int, ModelResult, bool>)&GetStoredFlag1;
            stateTable[11] = (nint)(delegate*<ref int, ref int, ref int, ModelResult, bool, void>)&SetStoredFlag1;
            stateTable[12] = (nint)(delegate*<ref int, ref int, ref int, ModelResult, bool>)&GetStoredFlag2;
            stateTable[13] = (nint)(delegate*<ref int, ref int, ref int, ModelResult, bool, void>)&SetStoredFlag2;
            stateTable[14] = (nint)(delegate*<ref int, ref int, ref int, ModelResult, bool>)&GetStoredFlag3;
            stateTable[15] = (nint)(delegate*<ref int, ref int, ref int, ModelResult, bool, void>)&SetStoredFlag3;
            stateTable[16] = (nint)(delegate*<ref int, ref int, ref int, ModelResult, string>)&GetStoredText;
            stateTable[17] = (nint)(delegate*<ref int, ref int, ref int, ModelResult, string, void>)&SetStoredText;
            // 18 is the constructor, which has no step.
            stateTable[19] = (nint)(delegate*<ref int, ref int, ref int, ref object, ModelResult, void>)&CheckProductivityPercent;
            stateTable[20] = (nint)(delegate*<ref int, ref int, ref int, ref object, ModelResult, void>)&FailProductivityCheck;
            stateTable[21] = (nint)(delegate*<ref int, ref int, ref int, ref object, ModelResult, void>)&PassProductivityCheck;
            stateTable[22] = (nint)(delegate*<ref int, ref int, ref int, ref object, ModelResult, void>)&TestDailyPeriod;
            stateTable[23] = (nint)(delegate*<ref int, ref int, ref int, ref object, ModelResult, void>)&CheckDailyMinutes;
            stateTable[24] = (nint)(delegate*<ref int, ref int, ref int, ref object, ModelResult, void>)&FailHourlyCheck1;
            stateTable[25] = (nint)(delegate*<ref int, ref int, ref int, ref object, ModelResult, void>)&PassHourlyCheck1;
            stateTable[26] = (nint)(delegate*<ref int, ref int, ref int, ref object, ModelResult, void>)&TestMonthlyPeriod;
            stateTable[27] = (nint)(delegate*<ref int, ref int, ref int, ref object, ModelResult, void>)&CheckMonthlyMinutes;
            stateTable[28] = (nint)(delegate*<ref int, ref int, ref int, ref object, ModelResult, void>)&FailHourlyCheck2;
            stateTable[29] = (nint)(delegate*<ref int, ref int, ref int, ref object, ModelResult, void>)&PassHourlyCheck2;
            stateTable[30] = (nint)(delegate*<ref int, ref int, ref int, ref object, ModelResult, void>)&TestWeeklyPeriod;
            stateTable[31] = (nint)(delegate*<ref int, ref int, ref int, ref object, ModelResult, void>)&CheckWeeklyMinutes;
            stateTable[32] = (nint)(delegate*<ref int, ref int, ref int, ref object, ModelResult, void>)&FailHourlyCheck3;
            stateTable[33] = (nint)(delegate*<ref int, ref int, ref int, ref object, ModelResult, void>)&PassHourlyCheck3;
            stateTable[34] = (nint)(delegate*<ref int, ref int, ref int, ref object, ModelResult, void>)&ResetStep;
        }
    }
}
