using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms.DataVisualization.Charting;
using ObreLia.EF;
using CategoryMinutes = ObreLia.GraphRelatedFn.DayCategoryMinutes<System.DateTime, string, int>;
using ClassifiedMinutes = ObreLia.GraphRelatedFn.DayProductivityMinutes<System.DateTime, string, int>;
using DayValue = ObreLia.GraphRelatedFn.DayTabCount<System.DateTime, System.Nullable<double>>;

namespace ObreLia.Utility
{
    /// <summary>The init methods, the dispatchers and the remaining steps of ProgramCommonFn's chart and week families.</summary>
    public unsafe partial class ProgramCommonFn
    {
        // Protected regions (first state, last state, finally entry), innermost first; the exit codes of each family.
        private static readonly (int First, int Last, int Finally)[] TaskbarRegions = { (2, 5, 6), (10, 15, 16), (18, 22, 23), (27, 31, 32), (25, 36, 37), (1, 40, 41) };
        /// <summary>
        /// Every finally entry is Last + 1, and the regions nest. (80, 84, 85) lies inside (78, 89,
        /// 90), which lies inside (46, 93, 94), the span whose finally starts at
        /// ProductivityCheckContext. The list order, innermost first, has to hold when a region is
        /// added.
        /// </summary>
        private static readonly (int First, int Last, int Finally)[] ProductivityRegions = { (47, 50, 51), (55, 69, 70), (72, 75, 76), (80, 84, 85), (78, 89, 90), (46, 93, 94) };
        /// <summary>
        /// Here two loops nest in others. The cell loop (116, 121, 122) runs inside the day loop
        /// (114, 124, 125), and the point loop (135, 139, 140) runs inside the series scan (133,
        /// 144, 145). The outermost span (99, 148, 149) ends at CategoryCheckContext.
        /// </summary>
        private static readonly (int First, int Last, int Finally)[] CategoryRegions = { (100, 103, 104), (106, 109, 110), (116, 121, 122), (114, 124, 125), (127, 130, 131), (135, 139, 140), (133, 144, 145), (99, 148, 149) };
        /// <summary>
        /// These three codes are compared only by the taskbar dispatcher, after exit has been reset
        /// to -1.
        /// </summary>
        private const int TaskbarLeave = 48, TaskbarEndFinally = 49, TaskbarReturn = 45;
        /// <summary>
        /// Productivity and category share the leave and return codes and differ only in the
        /// end-of-finally code. Each dispatcher tests only its own three, so any other value is
        /// read as a plain move to the state the step chose.
        /// </summary>
        private const int ChartLeave = 5, ProductivityEndFinally = 3, CategoryEndFinally = 4, ChartReturn = 0;

        /// <summary>The four productivity classes (migration data) that the daily productivity chart sums.</summary>
        private static readonly string[] ProductivityLabels = { "Highly-productive", "Moderately-productive", "Unproductive", "Personal" };

        /// <summary>
        /// Function pointers can only be taken to static methods, which is why every step is static
        /// and gets the run's locals by ref instead of through this. Storing through this typed
        /// helper makes the compiler check each step against the exact signature its dispatcher
        /// casts back to. An entry stored under another signature would be called with the wrong
        /// arguments.
        /// </summary>
        private static nint TaskbarStep(delegate*<ref int, ref int, ref int, Exception, ref TaskbarRangeClosure, ref NirvanaDbContext, ref object, ref Series, ref Series, ref DateTime, ref ParameterExpression, ref ParameterExpression, ref List<DayValue>, ref List<DateTime>, ref TimeSpan, ref Func<int, DateTime>, ref IEnumerator<DateTime>, ref DateTime, ref List<DateTime>.Enumerator, ref TaskbarCountDayClosure, ref List<DayValue>, ref TaskbarUniqueCountDayClosure, ref double, ref IEnumerator<Series>, ref IEnumerator<DataPoint>, ref DataPoint, ref double, DateTime, DateTime, ref Chart, void> step) => (nint)step;
        private static nint ProductivityStep(delegate*<ref int, ref int, ref int, Exception, ref ProductivityRangeClosure, ref NirvanaDbContext, ref object, ref Series, ref Series, ref Series, ref Series, ref DateTime, ref ParameterExpression, ref ParameterExpression, ref IQueryable<ClassifiedMinutes>, ref List<ProductiveNeutral>, ref TimeSpan, ref Func<int, DateTime>, ref IEnumerator<DateTime>, ref DateTime, ref ProductiveNeutral, ref string[], ref List<ClassifiedMinutes>, ref List<ProductiveNeutral>.Enumerator, ref ProductivityItemClosure, ref List<ClassifiedMinutes>, ref string[], ref int, ref ProductivityLabelClosure, ref string, ref ProductiveNeutral, ref double, ref IEnumerator<Series>, ref IEnumerator<DataPoint>, ref DataPoint, ref double, DateTime, DateTime, ref Chart, void> step) => (nint)step;
        private static nint CategoryStep(delegate*<ref int, ref int, ref int, Exception, ref CategoryRangeClosure, ref NirvanaDbContext, ref object, ref DateTime, ref ParameterExpression, ref List<string>, ref List<Series>, ref List<string>.Enumerator, ref Series, ref List<DateTime>, ref TimeSpan, ref Func<int, DateTime>, ref IEnumerator<DateTime>, ref DateTime, ref ParameterExpression, ref List<CategoryMinutes>, ref List<DateTime>.Enumerator, ref CategoryDayClosure, ref CategoryCellClosure, ref IEnumerable<CategoryMinutes>, ref List<Series>.Enumerator, ref Series, ref double, ref IEnumerator<Series>, ref IEnumerator<DataPoint>, ref DataPoint, ref double, DateTime, DateTime, ref Chart, void> step) => (nint)step;
        /// <summary>
        /// A week step returns its value. Only a step that sets exit to 0 makes GetWeekNumber
        /// return it.
        /// </summary>
        private static nint WeekStep(delegate*<ref int, ref int, ref int, ref int, ref int, ref int, ref DateTime, int> step) => (nint)step;

        private static void FillStepTable()
        {
            // States 0-173 of four families share one table. Each start state (0, 45, 98, 153) is
            // therefore a global index, and so is every next, resume and region bound in the
            // steps. Inserting a state shifts all later entries, and every one of those numbers
            // has to move with it.
            var table = new nint[174];
            // LoadDailyTaskbarChart, states 0-44.
            table[0] = TaskbarStep(&TaskbarOpenContextForRange);
            table[1] = TaskbarStep(&QueryTaskbarDays);
            table[2] = TaskbarStep(&GoToDateLoopHead);
            table[3] = TaskbarStep(&TaskbarCollectDate);
            table[4] = TaskbarStep(&TaskbarDateLoopHead);
            table[5] = TaskbarStep(&LeaveDateLoop);
            table[6] = TaskbarStep(&TaskbarCheckDateEnumerator);
            table[7] = TaskbarStep(&TaskbarDisposeDateEnumerator);
            table[8] = TaskbarStep(&TaskbarEndDateFinally);
            table[9] = TaskbarStep(&TaskbarOpenDayEnumerator);
            table[10] = TaskbarStep(&TaskbarGoToDayLoopHead);
            table[11] = TaskbarStep(&TaskbarCheckDayHasCount);
            table[12] = TaskbarStep(&TaskbarAddZeroForMissingDay);
            table[13] = TaskbarStep(&AddDayAverage);
            table[14] = TaskbarStep(&TaskbarDayLoopHead);
            table[15] = TaskbarStep(&TaskbarLeaveDayLoop);
            table[16] = TaskbarStep(&TaskbarDisposeDayEnumerator);
            table[17] = TaskbarStep(&QueryUniqueTaskbarDays);
            table[18] = TaskbarStep(&TaskbarGoToUniqueDayLoopHead);
            table[19] = TaskbarStep(&TaskbarCheckDayHasUniqueCount);
            table[20] = TaskbarStep(&TaskbarAddDayUniqueAverage);
            table[21] = TaskbarStep(&TaskbarUniqueDayLoopHead);
            table[22] = TaskbarStep(&LeaveUniqueDayLoop);
            table[23] = TaskbarStep(&DisposeUniqueDayEnumerator);
            table[24] = TaskbarStep(&TaskbarAddSeriesAndAxisX);
            table[25] = TaskbarStep(&GoToSeriesLoopHead);
            table[26] = TaskbarStep(&TaskbarOpenPointEnumerator);
            table[27] = TaskbarStep(&TaskbarGoToPointLoopHead);
            table[28] = TaskbarStep(&TaskbarCheckPointHasValue);
            table[29] = TaskbarStep(&TaskbarRaiseMaximum);
            table[30] = TaskbarStep(&TaskbarPointLoopHead);
            table[31] = TaskbarStep(&TaskbarLeavePointLoop);
            table[32] = TaskbarStep(&TaskbarCheckPointEnumerator);
            table[33] = TaskbarStep(&TaskbarDisposePointEnumerator);
            table[34] = TaskbarStep(&TaskbarEndPointFinally);
            table[35] = TaskbarStep(&TaskbarSeriesLoopHead);
            table[36] = TaskbarStep(&TaskbarLeaveSeriesLoop);
            table[37] = TaskbarStep(&TaskbarCheckSeriesEnumerator);
            table[38] = TaskbarStep(&TaskbarDisposeSeriesEnumerator);
            table[39] = TaskbarStep(&TaskbarEndSeriesFinally);
            table[40] = TaskbarStep(&TaskbarSetAxisY);
            table[41] = TaskbarStep(&TaskbarCheckContext);
            table[42] = TaskbarStep(&DisposeTaskbarContext);
            table[43] = TaskbarStep(&TaskbarEndContextFinally);
            table[44] = TaskbarStep(&TaskbarFinish);
            // LoadDailyProductivityChart, states 45-97.
            table[45] = ProductivityStep(&ProductivityOpenContext);
            table[46] = ProductivityStep(&QueryClassifiedMinutes);
            table[47] = ProductivityStep(&ProductivityGoToDateLoopHead);
            table[48] = ProductivityStep(&AddDayItem);
            table[49] = ProductivityStep(&ProductivityNextDate);
            table[50] = ProductivityStep(&ProductivityLeaveDateLoop);
            table[51] = ProductivityStep(&ProductivityCheckDateEnumerator);
            table[52] = ProductivityStep(&DisposeProductivityDateEnumerator);
            table[53] = ProductivityStep(&ProductivityEndDateFinally);
            table[54] = ProductivityStep(&ReadClassifiedMinutes);
            table[55] = ProductivityStep(&ProductivityGoToMinutesLoopHead);
            table[56] = ProductivityStep(&TakeItemDayRows);
            table[57] = ProductivityStep(&MatchHighlyProductive);
            table[58] = ProductivityStep(&MatchUnproductive);
            table[59] = ProductivityStep(&MatchModeratelyProductive);
            table[60] = ProductivityStep(&MatchPersonal);
            table[61] = ProductivityStep(&ProductivitySkipUnknownLabel);
            table[62] = ProductivityStep(&ProductivitySumProductiveMinutes);
            table[63] = ProductivityStep(&SumUnproductiveMinutes);
            table[64] = ProductivityStep(&ProductivitySumNeutralMinutes);
            table[65] = ProductivityStep(&ProductivitySumIdleAndNextLabel);
            table[66] = ProductivityStep(&NextLabel);
            table[67] = ProductivityStep(&ProductivityTestLabelIndex);
            table[68] = ProductivityStep(&ProductivityNextMinutesItem);
            table[69] = ProductivityStep(&LeaveMinutesLoop);
            table[70] = ProductivityStep(&ProductivityDisposeMinutesEnumerator);
            table[71] = ProductivityStep(&ProductivityOpenPlotItems);
            table[72] = ProductivityStep(&ProductivityGoToPlotLoopHead);
            table[73] = ProductivityStep(&ProductivityAddDayPoints);
            table[74] = ProductivityStep(&ProductivityNextPlotItem);
            table[75] = ProductivityStep(&ProductivityLeavePlotLoop);
            table[76] = ProductivityStep(&ProductivityDisposePlotEnumerator);
            table[77] = ProductivityStep(&ProductivityAddSeriesToChart);
            table[78] = ProductivityStep(&ProductivityGoToSeriesLoopHead);
            table[79] = ProductivityStep(&ProductivityOpenSeriesPoints);
            table[80] = ProductivityStep(&ProductivityGoToPointLoopHead);
            table[81] = ProductivityStep(&ProductivityCheckPointValues);
            table[82] = ProductivityStep(&ProductivityRaiseMaximum);
            table[83] = ProductivityStep(&ProductivityNextPoint);
            table[84] = ProductivityStep(&LeaveProductivityPointLoop);
            table[85] = ProductivityStep(&ProductivityCheckPointEnumerator);
            table[86] = ProductivityStep(&ProductivityDisposePointEnumerator);
            table[87] = ProductivityStep(&ProductivityEndPointFinally);
            table[88] = ProductivityStep(&ProductivityNextSeries);
            table[89] = ProductivityStep(&ProductivityLeaveSeriesLoop);
            table[90] = ProductivityStep(&ProductivityCheckSeriesEnumerator);
            table[91] = ProductivityStep(&ProductivityDisposeSeriesEnumerator);
            table[92] = ProductivityStep(&ProductivityEndSeriesFinally);
            table[93] = ProductivityStep(&SetProductivityAxisY);
            table[94] = ProductivityStep(&ProductivityCheckContext);
            table[95] = ProductivityStep(&ProductivityDisposeContext);
            table[96] = ProductivityStep(&EndProductivityFinally);
            table[97] = ProductivityStep(&ProductivityReturn);
            // LoadDailyCategoryChart, states 98-152.
            table[98] = CategoryStep(&CategoryOpenContext);
            table[99] = CategoryStep(&QueryCategoryNames);
            table[100] = CategoryStep(&GoToNameLoopHead);
            table[101] = CategoryStep(&CategoryAddNameSeries);
            table[102] = CategoryStep(&CategoryNextName);
            table[103] = CategoryStep(&CategoryLeaveNameLoop);
            table[104] = CategoryStep(&CategoryDisposeNameEnumerator);
            table[105] = CategoryStep(&CategoryBuildDateRange);
            table[106] = CategoryStep(&CategoryGoToDateLoopHead);
            table[107] = CategoryStep(&CategoryAddDate);
            table[108] = CategoryStep(&CategoryNextDate);
            table[109] = CategoryStep(&CategoryLeaveDateLoop);
            table[110] = CategoryStep(&CategoryCheckDateEnumerator);
            table[111] = CategoryStep(&DisposeCategoryDateEnumerator);
            table[112] = CategoryStep(&CategoryEndDateFinally);
            table[113] = CategoryStep(&QueryCategoryMinutes);
            table[114] = CategoryStep(&CategoryGoToDayLoopHead);
            table[115] = CategoryStep(&CategoryStartDay);
            table[116] = CategoryStep(&CategoryGoToCellLoopHead);
            table[117] = CategoryStep(&TakeCellRows);
            table[118] = CategoryStep(&CategoryAddCellMinutes);
            table[119] = CategoryStep(&CategoryAddZeroPoint);
            table[120] = CategoryStep(&CategoryNextCellName);
            table[121] = CategoryStep(&CategoryLeaveCellLoop);
            table[122] = CategoryStep(&DisposeCellNameEnumerator);
            table[123] = CategoryStep(&CategoryNextDay);
            table[124] = CategoryStep(&CategoryLeaveDayLoop);
            table[125] = CategoryStep(&CategoryDisposeDayEnumerator);
            table[126] = CategoryStep(&CategoryOpenSeriesList);
            table[127] = CategoryStep(&CategoryGoToSeriesListHead);
            table[128] = CategoryStep(&AddCategorySeries);
            table[129] = CategoryStep(&CategoryNextSeriesToAdd);
            table[130] = CategoryStep(&CategoryLeaveAddLoop);
            table[131] = CategoryStep(&CategoryDisposeSeriesListEnumerator);
            table[132] = CategoryStep(&CategorySetAxisX);
            table[133] = CategoryStep(&CategoryGoToSeriesScanHead);
            table[134] = CategoryStep(&OpenCategoryPoints);
            table[135] = CategoryStep(&CategoryGoToPointLoopHead);
            table[136] = CategoryStep(&CategoryCheckPointValues);
            table[137] = CategoryStep(&RaiseCategoryMaximum);
            table[138] = CategoryStep(&CategoryNextPoint);
            table[139] = CategoryStep(&LeaveCategoryPointLoop);
            table[140] = CategoryStep(&CategoryCheckPointEnumerator);
            table[141] = CategoryStep(&CategoryDisposePointEnumerator);
            table[142] = CategoryStep(&CategoryEndPointFinally);
            table[143] = CategoryStep(&NextCategorySeries);
            table[144] = CategoryStep(&CategoryLeaveSeriesScan);
            table[145] = CategoryStep(&CategoryCheckSeriesEnumerator);
            table[146] = CategoryStep(&CategoryDisposeSeriesEnumerator);
            table[147] = CategoryStep(&CategoryEndSeriesFinally);
            table[148] = CategoryStep(&CategorySetAxisY);
            table[149] = CategoryStep(&CategoryCheckContext);
            table[150] = CategoryStep(&CategoryDisposeContext);
            table[151] = CategoryStep(&EndCategoryFinally);
            table[152] = CategoryStep(&CategoryReturn);
            // GetWeekNumber, states 153-173.
            table[153] = WeekStep(&TakeThursdayDayNumber);
            table[154] = WeekStep(&TakeThursdayYearShift);
            table[155] = WeekStep(&MoveToMonday);
            table[156] = WeekStep(&WeekNumberCheckDecember);
            table[157] = WeekStep(&WeekNumberCheckJanuaryThursday);
            table[158] = WeekStep(&WeekNumberCheckThursday);
            table[159] = WeekStep(&WeekNumberCheckFriday);
            table[160] = WeekStep(&WeekNumberCheckSaturday);
            table[161] = WeekStep(&WeekNumberReturnWeekOne);
            table[162] = WeekStep(&WeekNumberCountWeeks);
            table[163] = WeekStep(&WeekNumberAddWeek);
            table[164] = WeekStep(&WeekNumberCheckYearShift);
            table[165] = WeekStep(&WeekNumberCheckPastWeek52);
            table[166] = WeekStep(&WeekNumberReturnCountedWeek);
            table[167] = WeekStep(&WeekNumberCheckWeek53);
            table[168] = WeekStep(&WeekNumberWrapToWeekOne);
            table[169] = WeekStep(&WeekNumberGoToWeek53);
            table[170] = WeekStep(&WeekNumberReturnWeek53);
            table[171] = WeekStep(&WeekNumberCheckShiftedWeek);
            table[172] = WeekStep(&ReturnFirstWeek);
            table[173] = WeekStep(&ReturnWeek);
            // This is assigned only after all 174 entries are set, so StepTable never holds a
            // partly filled table.
            StepTable = table;
        }

        /// <summary>Fills the chart with the average number of taskbar applications per day of the range, in all and by distinct name.</summary>
        public static void LoadDailyTaskbarChart(DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // This starts null, and QueryTaskbarDays reads its range at state 1, so state 0 has to
            // set it first.
            TaskbarRangeClosure closure = default;
            // State 0 lies outside every taskbar region, since the outermost starts at 1. A throw
            // while the context opens therefore leaves the method without the context check at 41.
            NirvanaDbContext dbContext = default;
            object lockObject = default;
            Series firstSeries = default;
            Series secondSeries = default;
            DateTime day = default;
            ParameterExpression firstParameter = default;
            ParameterExpression secondParameter = default;
            List<DayValue> values = default;
            List<DateTime> dates = default;
            TimeSpan span = default;
            Func<int, DateTime> dateSelector = default;
            IEnumerator<DateTime> dateEnumerator = default;
            DateTime currentDate = default;
            // A List enumerator is a struct. It must stay in this local and travel by ref, because
            // a copy would move on its own and lose the position MoveNext reached.
            List<DateTime>.Enumerator dayEnumerator = default;
            TaskbarCountDayClosure dayClosure = default;
            List<DayValue> secondValues = default;
            TaskbarUniqueCountDayClosure valueClosure = default;
            double maxValue = default;
            IEnumerator<Series> seriesEnumerator = default;
            IEnumerator<DataPoint> pointEnumerator = default;
            DataPoint point = default;
            double pointValue = default;
            int state = 0, exit, resume = 0;
            var unwinding = new Unwinding(TaskbarRegions);
            while (true)
            {
                // The state that runs is kept before the step overwrites state through its next
                // parameter. A throw is then matched to the region of the step that threw, and
                // Leave is told where the loop stood, not where it was heading.
                int at = state;
                // This is reset before every step. A step that leaves exit at -1 only moves on,
                // and the loop then runs whatever the step put in state. -1 must therefore never
                // be used as an exit code.
                exit = -1;
                try
                {
                    ((delegate*<ref int, ref int, ref int, Exception, ref TaskbarRangeClosure, ref NirvanaDbContext, ref object, ref Series, ref Series, ref DateTime, ref ParameterExpression, ref ParameterExpression, ref List<DayValue>, ref List<DateTime>, ref TimeSpan, ref Func<int, DateTime>, ref IEnumerator<DateTime>, ref DateTime, ref List<DateTime>.Enumerator, ref TaskbarCountDayClosure, ref List<DayValue>, ref TaskbarUniqueCountDayClosure, ref double, ref IEnumerator<Series>, ref IEnumerator<DataPoint>, ref DataPoint, ref double, DateTime, DateTime, ref Chart, void>)StepTable[state])(ref state, ref exit, ref resume, null, ref closure, ref dbContext, ref lockObject, ref firstSeries, ref secondSeries, ref day, ref firstParameter, ref secondParameter, ref values, ref dates, ref span, ref dateSelector, ref dateEnumerator, ref currentDate, ref dayEnumerator, ref dayClosure, ref secondValues, ref valueClosure, ref maxValue, ref seriesEnumerator, ref pointEnumerator, ref point, ref pointValue, startDate, endDate, ref chart);
                }
                catch (Exception e) when (unwinding.Protects(at))
                {
                    // The filter catches only a throw from a state inside one of TaskbarRegions;
                    // any other throw leaves the method unchanged. The state handed back replaces
                    // the step's own next. continue skips the exit tests, so a code the step wrote
                    // before throwing is never acted on. Steps are always called with a null
                    // exception; the caught one goes only to Unwind.
                    state = unwinding.Unwind(at, e);
                    continue;
                }
                // On a leave, the step's next is ignored: Leave gets the state that ran and
                // resume. So the finally entry of each region being left comes before resume. With
                // (2, 5, 6), LeaveDateLoop at 5 asks for 9 and passes finally entry 6 on the way.
                if (exit == TaskbarLeave) state = unwinding.Leave(at, resume);
                else if (exit == TaskbarEndFinally) state = unwinding.EndFinally();
                else if (exit == TaskbarReturn) return;
            }
        }

        /// <summary>Fills the chart with the minutes of each productivity class per day of the range.</summary>
        public static void LoadDailyProductivityChart(DateTime startDate, DateTime endDate, ref Chart chart)
        {
            ProductivityRangeClosure closure = default;
            NirvanaDbContext dbContext = default;
            object lockObject = default;
            Series firstSeries = default;
            Series secondSeries = default;
            Series thirdSeries = default;
            Series fourthSeries = default;
            DateTime day = default;
            ParameterExpression firstParameter = default;
            ParameterExpression secondParameter = default;
            IQueryable<ClassifiedMinutes> query = default;
            List<ProductiveNeutral> items = default;
            TimeSpan span = default;
            Func<int, DateTime> dateSelector = default;
            IEnumerator<DateTime> dateEnumerator = default;
            DateTime currentDate = default;
            ProductiveNeutral item = default;
            string[] parts = default;
            List<ClassifiedMinutes> rows = default;
            List<ProductiveNeutral>.Enumerator itemEnumerator = default;
            ProductivityItemClosure itemClosure = default;
            List<ClassifiedMinutes> dayRows = default;
            string[] labels = default;
            int index = default;
            ProductivityLabelClosure labelClosure = default;
            string label = default;
            ProductiveNeutral currentItem = default;
            double maxValue = default;
            IEnumerator<Series> seriesEnumerator = default;
            IEnumerator<DataPoint> pointEnumerator = default;
            DataPoint point = default;
            double pointValue = default;
            // This starts at the family's first entry, 45. Every next and resume in the
            // productivity steps assumes this offset.
            int state = 45, exit, resume = 0;
            var unwinding = new Unwinding(ProductivityRegions);
            while (true)
            {
                int at = state;
                exit = -1;
                try
                {
                    ((delegate*<ref int, ref int, ref int, Exception, ref ProductivityRangeClosure, ref NirvanaDbContext, ref object, ref Series, ref Series, ref Series, ref Series, ref DateTime, ref ParameterExpression, ref ParameterExpression, ref IQueryable<ClassifiedMinutes>, ref List<ProductiveNeutral>, ref TimeSpan, ref Func<int, DateTime>, ref IEnumerator<DateTime>, ref DateTime, ref ProductiveNeutral, ref string[], ref List<ClassifiedMinutes>, ref List<ProductiveNeutral>.Enumerator, ref ProductivityItemClosure, ref List<ClassifiedMinutes>, ref string[], ref int, ref ProductivityLabelClosure, ref string, ref ProductiveNeutral, ref double, ref IEnumerator<Series>, ref IEnumerator<DataPoint>, ref DataPoint, ref double, DateTime, DateTime, ref Chart, void>)StepTable[state])(ref state, ref exit, ref resume, null, ref closure, ref dbContext, ref lockObject, ref firstSeries, ref secondSeries, ref thirdSeries, ref fourthSeries, ref day, ref firstParameter, ref secondParameter, ref query, ref items, ref span, ref dateSelector, ref dateEnumerator, ref currentDate, ref item, ref parts, ref rows, ref itemEnumerator, ref itemClosure, ref dayRows, ref labels, ref index, ref labelClosure, ref label, ref currentItem, ref maxValue, ref seriesEnumerator, ref pointEnumerator, ref point, ref pointValue, startDate, endDate, ref chart);
                }
                catch (Exception e) when (unwinding.Protects(at))
                {
                    state = unwinding.Unwind(at, e);
                    continue;
                }
                // ChartLeave and ChartReturn are shared with the category family, and
                // ProductivityEndFinally is this family's own.
                if (exit == ChartLeave) state = unwinding.Leave(at, resume);
                else if (exit == ProductivityEndFinally) state = unwinding.EndFinally();
                else if (exit == ChartReturn) return;
            }
        }

        /// <summary>Fills the chart with one series per user category: its minutes per day of the range.</summary>
        public static void LoadDailyCategoryChart(DateTime startDate, DateTime endDate, ref Chart chart)
        {
            CategoryRangeClosure closure = default;
            NirvanaDbContext dbContext = default;
            object lockObject = default;
            DateTime day = default;
            ParameterExpression firstParameter = default;
            List<string> names = default;
            List<Series> seriesList = default;
            List<string>.Enumerator nameEnumerator = default;
            Series series = default;
            List<DateTime> dates = default;
            TimeSpan span = default;
            Func<int, DateTime> dateSelector = default;
            IEnumerator<DateTime> dateEnumerator = default;
            DateTime currentDate = default;
            ParameterExpression secondParameter = default;
            List<CategoryMinutes> rows = default;
            List<DateTime>.Enumerator dayEnumerator = default;
            CategoryDayClosure dayClosure = default;
            CategoryCellClosure cellClosure = default;
            IEnumerable<CategoryMinutes> cellRows = default;
            List<Series>.Enumerator seriesListEnumerator = default;
            Series currentSeries = default;
            double maxValue = default;
            IEnumerator<Series> seriesEnumerator = default;
            IEnumerator<DataPoint> pointEnumerator = default;
            DataPoint point = default;
            double pointValue = default;
            // This starts at 98, the first category entry, and the category regions and steps
            // count from there.
            int state = 98, exit, resume = 0;
            var unwinding = new Unwinding(CategoryRegions);
            while (true)
            {
                int at = state;
                exit = -1;
                try
                {
                    ((delegate*<ref int, ref int, ref int, Exception, ref CategoryRangeClosure, ref NirvanaDbContext, ref object, ref DateTime, ref ParameterExpression, ref List<string>, ref List<Series>, ref List<string>.Enumerator, ref Series, ref List<DateTime>, ref TimeSpan, ref Func<int, DateTime>, ref IEnumerator<DateTime>, ref DateTime, ref ParameterExpression, ref List<CategoryMinutes>, ref List<DateTime>.Enumerator, ref CategoryDayClosure, ref CategoryCellClosure, ref IEnumerable<CategoryMinutes>, ref List<Series>.Enumerator, ref Series, ref double, ref IEnumerator<Series>, ref IEnumerator<DataPoint>, ref DataPoint, ref double, DateTime, DateTime, ref Chart, void>)StepTable[state])(ref state, ref exit, ref resume, null, ref closure, ref dbContext, ref lockObject, ref day, ref firstParameter, ref names, ref seriesList, ref nameEnumerator, ref series, ref dates, ref span, ref dateSelector, ref dateEnumerator, ref currentDate, ref secondParameter, ref rows, ref dayEnumerator, ref dayClosure, ref cellClosure, ref cellRows, ref seriesListEnumerator, ref currentSeries, ref maxValue, ref seriesEnumerator, ref pointEnumerator, ref point, ref pointValue, startDate, endDate, ref chart);
                }
                catch (Exception e) when (unwinding.Protects(at))
                {
                    state = unwinding.Unwind(at, e);
                    continue;
                }
                // CategoryEndFinally is tested here instead of the productivity code; the other
                // two codes are shared.
                if (exit == ChartLeave) state = unwinding.Leave(at, resume);
                else if (exit == CategoryEndFinally) state = unwinding.EndFinally();
                else if (exit == ChartReturn) return;
            }
        }

        /// <summary>The week of the year of the date (weeks from Monday, counted in the year that holds their Thursday).</summary>
        public static int GetWeekNumber(DateTime date)
        {
            // There is no try/catch and no region table, because the week steps hold nothing to
            // release. date is this call's copy, so the rewrite in MoveToMonday never reaches the
            // caller.
            int state = 153, exit, resume = 0, yearShift = 0, dayNumber = 0, week = 0;
            while (true)
            {
                exit = -1;
                // Steps other than the two returns give back default. That value is discarded
                // unless the step set exit to 0.
                int result = ((delegate*<ref int, ref int, ref int, ref int, ref int, ref int, ref DateTime, int>)StepTable[state])(ref state, ref exit, ref resume, ref yearShift, ref dayNumber, ref week, ref date);
                if (exit == 0) return result;
            }
        }

        // ---- LoadDailyTaskbarChart: the remaining steps ----

        private static void QueryTaskbarDays(ref int next, ref int exit, ref int resume, Exception exception, ref TaskbarRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref List<DayValue> values, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref List<DateTime>.Enumerator dayEnumerator, ref TaskbarCountDayClosure dayClosure, ref List<DayValue> secondValues, ref TaskbarUniqueCountDayClosure valueClosure, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // The first series gets the unique counts and the second the plain counts;
            // AddDayAverage writes to the second.
            firstSeries = new Series("Unique apps in taskbar");
            secondSeries = new Series("Apps in taskbar");
            // SQLite cannot group on the day of a timestamp here, so the range is read and grouped in memory.
            DateTime from = closure.RangeStart.Date, to = closure.RangeEnd.Date.AddDays(1);
            // The bounds are half-open, from midnight of the start day up to but not including
            // midnight after the end day. The whole end day is read whatever time RangeEnd
            // carries. A null RecordTs fails both comparisons, so .Value in the grouping never
            // meets one. Averaging as double? skips null counts, so counts 4, 6 and null average
            // 5, and a day whose counts are all null averages to null.
            values = dbContext.TaskbarCounts.Where(t => t.RecordTs >= from && t.RecordTs < to).Select(t => new { t.RecordTs, t.AppInTaskbarCount }).ToList()
                .GroupBy(t => t.RecordTs.Value.Date).Select(g => new DayValue(g.Key, g.Average(t => (double?)t.AppInTaskbarCount))).ToList();
            dates = new List<DateTime>();
            span = closure.RangeEnd.Subtract(closure.RangeStart);
            // The selector is built once and cached on the closure. It is bound to this closure,
            // so the dates it yields follow this closure's range.
            if (closure.DayAtSelector == null)
            {
                dateSelector = closure.DayAt;
                closure.DayAtSelector = dateSelector;
            }
            // This yields 1 + span.Days dates with both ends included: the same day gives one
            // date, and a week apart gives eight. span.Days counts whole days only, truncated
            // toward zero. An end two or more days before the start makes the count negative, and
            // Enumerable.Range throws ArgumentOutOfRangeException, inside the span (1, 40, 41).
            dateEnumerator = Enumerable.Range(0, 1 + span.Days).Select(closure.DayAtSelector).GetEnumerator();
            next = 2;
        }

        /// <summary>
        /// A fresh enumerator stands before its first element, so the loop is entered at its
        /// MoveNext step (4), not at the body.
        /// </summary>
        private static void GoToDateLoopHead(ref int next, ref int exit, ref int resume, Exception exception, ref TaskbarRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref List<DayValue> values, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref List<DateTime>.Enumerator dayEnumerator, ref TaskbarCountDayClosure dayClosure, ref List<DayValue> secondValues, ref TaskbarUniqueCountDayClosure valueClosure, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart) => next = 4;

        private static void LeaveDateLoop(ref int next, ref int exit, ref int resume, Exception exception, ref TaskbarRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref List<DayValue> values, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref List<DateTime>.Enumerator dayEnumerator, ref TaskbarCountDayClosure dayClosure, ref List<DayValue> secondValues, ref TaskbarUniqueCountDayClosure valueClosure, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // This leaves (2, 5, 6) instead of jumping to 9, so the date enumerator is checked and
            // disposed (6-8) before the day loop opens.
            exit = TaskbarLeave;
            resume = 9;
        }

        private static void AddDayAverage(ref int next, ref int exit, ref int resume, Exception exception, ref TaskbarRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref List<DayValue> values, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref List<DateTime>.Enumerator dayEnumerator, ref TaskbarCountDayClosure dayClosure, ref List<DayValue> secondValues, ref TaskbarUniqueCountDayClosure valueClosure, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // MatchesDay picks this day's averaged row out of values. Its AvgTabCount is plotted
            // at the date part of the day.
            secondSeries.Points.AddXY(dayClosure.CountDay.Date, values.Where(dayClosure.MatchesDay).FirstOrDefault().AvgTabCount);
            // MoveNext true gives 1 * -4 + 15 = 11, the next day's check. False gives 15, the step
            // that leaves the day loop.
            next = (dayEnumerator.MoveNext() ? 1 : 0) * -4 + 15;
        }

        private static void QueryUniqueTaskbarDays(ref int next, ref int exit, ref int resume, Exception exception, ref TaskbarRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref List<DayValue> values, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref List<DateTime>.Enumerator dayEnumerator, ref TaskbarCountDayClosure dayClosure, ref List<DayValue> secondValues, ref TaskbarUniqueCountDayClosure valueClosure, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            DateTime from = closure.RangeStart.Date, to = closure.RangeEnd.Date.AddDays(1);
            // Both day loops walk the same dates list, so the unique series gets its points at the
            // same dates as the plain one.
            secondValues = dbContext.TaskbarCounts.Where(t => t.RecordTs >= from && t.RecordTs < to).Select(t => new { t.RecordTs, t.AppInTaskbarUniqueCount }).ToList()
                .GroupBy(t => t.RecordTs.Value.Date).Select(g => new DayValue(g.Key, g.Average(t => (double?)t.AppInTaskbarUniqueCount))).ToList();
            // This reuses the dayEnumerator local. The first day loop's finally at 16 has already
            // disposed the old one, and a struct enumerator is simply replaced.
            dayEnumerator = dates.GetEnumerator();
            next = 18;
        }

        private static void LeaveUniqueDayLoop(ref int next, ref int exit, ref int resume, Exception exception, ref TaskbarRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref List<DayValue> values, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref List<DateTime>.Enumerator dayEnumerator, ref TaskbarCountDayClosure dayClosure, ref List<DayValue> secondValues, ref TaskbarUniqueCountDayClosure valueClosure, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            exit = TaskbarLeave;
            // State 24 runs only after the finally at 23 has disposed this loop's enumerator.
            resume = 24;
        }

        private static void DisposeUniqueDayEnumerator(ref int next, ref int exit, ref int resume, Exception exception, ref TaskbarRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref List<DayValue> values, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref List<DateTime>.Enumerator dayEnumerator, ref TaskbarCountDayClosure dayClosure, ref List<DayValue> secondValues, ref TaskbarUniqueCountDayClosure valueClosure, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // Unlike the date enumerator's 6-8, there is no null check before Dispose. A List
            // enumerator is a struct and cannot be null.
            dayEnumerator.Dispose();
            exit = TaskbarEndFinally;
        }

        /// <summary>
        /// This enters the series scan at its MoveNext step (35).
        /// </summary>
        private static void GoToSeriesLoopHead(ref int next, ref int exit, ref int resume, Exception exception, ref TaskbarRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref List<DayValue> values, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref List<DateTime>.Enumerator dayEnumerator, ref TaskbarCountDayClosure dayClosure, ref List<DayValue> secondValues, ref TaskbarUniqueCountDayClosure valueClosure, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart) => next = 35;

        private static void DisposeTaskbarContext(ref int next, ref int exit, ref int resume, Exception exception, ref TaskbarRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref List<DayValue> values, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref List<DateTime>.Enumerator dayEnumerator, ref TaskbarCountDayClosure dayClosure, ref List<DayValue> secondValues, ref TaskbarUniqueCountDayClosure valueClosure, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            dbContext.Dispose();
            // Setting exit ends the finally. The dispatcher then takes the next state from
            // Unwinding, not from next.
            exit = TaskbarEndFinally;
        }

        // ---- LoadDailyProductivityChart: the remaining steps ----

        private static void QueryClassifiedMinutes(ref int next, ref int exit, ref int resume, Exception exception, ref ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<ClassifiedMinutes> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<ClassifiedMinutes> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProductivityItemClosure itemClosure, ref List<ClassifiedMinutes> dayRows, ref string[] labels, ref int index, ref ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // The series follow the switch order, not the array order. Indices 0, 2, 1, 3 give
            // Highly-productive, Unproductive, Moderately-productive, Personal.
            firstSeries = new Series(ProductivityLabels[0]);
            secondSeries = new Series(ProductivityLabels[2]);
            thirdSeries = new Series(ProductivityLabels[1]);
            fourthSeries = new Series(ProductivityLabels[3]);
            // One row per tracked minute, so a class's minutes on a day are its row count; grouped in memory.
            DateTime from = closure.ProductivityStartDate.Date, to = closure.ProductivityEndDate.Date.AddDays(1);
            // AsEnumerable only defers the read. The filter and projection run in the database and
            // the grouping in memory, but nothing is read until ReadClassifiedMinutes calls
            // ToList, which must happen while dbContext is still open. Each further enumeration of
            // query would read the table again. For example, 90 Unproductive rows on one day
            // become one row holding 90.
            query = dbContext.ActiveApplications.Where(a => a.RecordTs >= from && a.RecordTs < to).Select(a => new { a.RecordTs, a.ProductivityClassification }).AsEnumerable()
                .GroupBy(a => new { a.RecordTs.Date, a.ProductivityClassification })
                .Select(g => new ClassifiedMinutes(g.Key.Date, g.Key.ProductivityClassification, g.Count())).AsQueryable();
            items = new List<ProductiveNeutral>();
            span = closure.ProductivityEndDate.Subtract(closure.ProductivityStartDate);
            // The delegate is created once per closure and kept on it for later builds.
            if (closure.ProductivitySelectDay == null)
            {
                dateSelector = closure.DayAt;
                closure.ProductivitySelectDay = dateSelector;
            }
            // The count is the same inclusive 1 + span.Days as in the taskbar range, and it throws
            // in the same way when the end is two or more whole days before the start.
            dateEnumerator = Enumerable.Range(0, 1 + span.Days).Select(closure.ProductivitySelectDay).GetEnumerator();
            next = 47;
        }

        private static void AddDayItem(ref int next, ref int exit, ref int resume, Exception exception, ref ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<ClassifiedMinutes> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<ClassifiedMinutes> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProductivityItemClosure itemClosure, ref List<ClassifiedMinutes> dayRows, ref string[] labels, ref int index, ref ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            currentDate = dateEnumerator.Current;
            // There is one item per date. Its minute fields keep their defaults until the label
            // loop fills them, so a date with no rows keeps the defaults.
            items.Add(new ProductiveNeutral { dt = currentDate.Date });
            // MoveNext true gives 1 * -2 + 50 = 48, this step again for the next date. False gives
            // 50, which leaves the date loop.
            next = (dateEnumerator.MoveNext() ? 1 : 0) * -2 + 50;
        }

        private static void DisposeProductivityDateEnumerator(ref int next, ref int exit, ref int resume, Exception exception, ref ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<ClassifiedMinutes> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<ClassifiedMinutes> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProductivityItemClosure itemClosure, ref List<ClassifiedMinutes> dayRows, ref string[] labels, ref int index, ref ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            dateEnumerator.Dispose();
            // This closes the date loop's finally. Its check step at 51 came first because an
            // interface enumerator can be null.
            exit = ProductivityEndFinally;
        }

        private static void ReadClassifiedMinutes(ref int next, ref int exit, ref int resume, Exception exception, ref ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<ClassifiedMinutes> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<ClassifiedMinutes> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProductivityItemClosure itemClosure, ref List<ClassifiedMinutes> dayRows, ref string[] labels, ref int index, ref ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            parts = ProductivityLabels;
            // This runs the deferred query exactly once. The per-day filters below then scan this
            // list, not the database.
            rows = query.ToList();
            itemEnumerator = items.GetEnumerator();
            next = 55;
        }

        private static void TakeItemDayRows(ref int next, ref int exit, ref int resume, Exception exception, ref ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<ClassifiedMinutes> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<ClassifiedMinutes> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProductivityItemClosure itemClosure, ref List<ClassifiedMinutes> dayRows, ref string[] labels, ref int index, ref ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            minutesItem = itemEnumerator.Current;
            itemClosure = new ProductivityItemClosure { DayItem = minutesItem };
            // ToList here means the four label sums scan only this day's rows, not the whole range
            // each time.
            dayRows = rows.Where(itemClosure.IsOnItemDay).ToList();
            labels = parts;
            // index walks labels from 0. NextLabel sends index < labels.Length back to the switch
            // at 57 and the end to 68, the next item.
            index = 0;
            next = 67;
        }

        // The switch on the label: one compare per case in the order of ProductiveNeutral's fields, then no match.
        private static void MatchHighlyProductive(ref int next, ref int exit, ref int resume, Exception exception, ref ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<ClassifiedMinutes> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<ClassifiedMinutes> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProductivityItemClosure itemClosure, ref List<ClassifiedMinutes> dayRows, ref string[] labels, ref int index, ref ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            label = labels[index];
            labelClosure = new ProductivityLabelClosure { ClassLabel = label };
            // These literals must match ProductivityLabels character for character, because == is
            // ordinal. A label matching none of the four goes to ProductivitySkipUnknownLabel at
            // 61, and its minutes are summed nowhere.
            next = label == "Highly-productive" ? 62 : 58;
        }

        private static void MatchUnproductive(ref int next, ref int exit, ref int resume, Exception exception, ref ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<ClassifiedMinutes> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<ClassifiedMinutes> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProductivityItemClosure itemClosure, ref List<ClassifiedMinutes> dayRows, ref string[] labels, ref int index, ref ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart) => next = label == "Unproductive" ? 63 : 59;

        /// <summary>
        /// Moderately-productive minutes feed state 64, ProductivitySumNeutralMinutes.
        /// </summary>
        private static void MatchModeratelyProductive(ref int next, ref int exit, ref int resume, Exception exception, ref ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<ClassifiedMinutes> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<ClassifiedMinutes> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProductivityItemClosure itemClosure, ref List<ClassifiedMinutes> dayRows, ref string[] labels, ref int index, ref ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart) => next = label == "Moderately-productive" ? 64 : 60;

        /// <summary>
        /// Personal minutes feed state 65, ProductivitySumIdleAndNextLabel.
        /// </summary>
        private static void MatchPersonal(ref int next, ref int exit, ref int resume, Exception exception, ref ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<ClassifiedMinutes> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<ClassifiedMinutes> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProductivityItemClosure itemClosure, ref List<ClassifiedMinutes> dayRows, ref string[] labels, ref int index, ref ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart) => next = label == "Personal" ? 65 : 61;

        private static void SumUnproductiveMinutes(ref int next, ref int exit, ref int resume, Exception exception, ref ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<ClassifiedMinutes> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<ClassifiedMinutes> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProductivityItemClosure itemClosure, ref List<ClassifiedMinutes> dayRows, ref string[] labels, ref int index, ref ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // MinuteSelectors has an explicit static constructor, so it runs before the first read
            // of SelectUnproductiveMinutes. Instance is therefore set before it is read here. The
            // ?? assignment builds the delegate once and reuses it on every later day.
            itemClosure.DayItem.UnProductiveMins = dayRows.Where(labelClosure.IsUnproductive).Sum(MinuteSelectors.SelectUnproductiveMinutes ?? (MinuteSelectors.SelectUnproductiveMinutes = MinuteSelectors.Instance.UnproductiveMinutes));
            next = 66;
        }

        private static void NextLabel(ref int next, ref int exit, ref int resume, Exception exception, ref ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<ClassifiedMinutes> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<ClassifiedMinutes> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProductivityItemClosure itemClosure, ref List<ClassifiedMinutes> dayRows, ref string[] labels, ref int index, ref ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            index++;
            // With the four labels, the switch runs for indices 0 to 3, then 68 moves to the next
            // day's item.
            next = index < labels.Length ? 57 : 68;
        }

        private static void LeaveMinutesLoop(ref int next, ref int exit, ref int resume, Exception exception, ref ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<ClassifiedMinutes> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<ClassifiedMinutes> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProductivityItemClosure itemClosure, ref List<ClassifiedMinutes> dayRows, ref string[] labels, ref int index, ref ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            exit = ChartLeave;
            // This leaves (55, 69, 70), so the item enumerator's finally at 70 runs before the
            // plot loop opens at 71.
            resume = 71;
        }

        private static void LeaveProductivityPointLoop(ref int next, ref int exit, ref int resume, Exception exception, ref ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<ClassifiedMinutes> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<ClassifiedMinutes> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProductivityItemClosure itemClosure, ref List<ClassifiedMinutes> dayRows, ref string[] labels, ref int index, ref ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            exit = ChartLeave;
            // This leaves (80, 84, 85). The point enumerator is an interface, so 85-87 check it
            // for null, then dispose it, before 88 moves to the next series.
            resume = 88;
        }

        private static void SetProductivityAxisY(ref int next, ref int exit, ref int resume, Exception exception, ref ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<ClassifiedMinutes> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<ClassifiedMinutes> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProductivityItemClosure itemClosure, ref List<ClassifiedMinutes> dayRows, ref string[] labels, ref int index, ref ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // The maximum is the tallest point plus 10, rounded up, so 47.5 minutes gives 58.
            // maxValue starts at 0, so a chart with no points spans 0 to 10.
            chart.ChartAreas[0].AxisY.Minimum = 0;
            chart.ChartAreas[0].AxisY.Maximum = Math.Ceiling(maxValue + 10);
            // Returning through a leave lets the context's finally (94-96) dispose dbContext
            // before 97 returns.
            exit = ChartLeave;
            resume = 97;
        }

        private static void EndProductivityFinally(ref int next, ref int exit, ref int resume, Exception exception, ref ProductivityRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<ClassifiedMinutes> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral minutesItem, ref string[] parts, ref List<ClassifiedMinutes> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref ProductivityItemClosure itemClosure, ref List<ClassifiedMinutes> dayRows, ref string[] labels, ref int index, ref ProductivityLabelClosure labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint currentPoint, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart) => exit = ProductivityEndFinally;

        // ---- LoadDailyCategoryChart: the remaining steps ----

        private static void QueryCategoryNames(ref int next, ref int exit, ref int resume, Exception exception, ref CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<CategoryMinutes> rows, ref List<DateTime>.Enumerator dayEnumerator, ref CategoryDayClosure dayClosure, ref CategoryCellClosure cellClosure, ref IEnumerable<CategoryMinutes> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // This creates one series per stored name, in the order the query returns them.
            names = dbContext.CategoryClassificationByUsers.Select(c => c.CategoryClassification).ToList();
            seriesList = new List<Series>();
            nameEnumerator = names.GetEnumerator();
            next = 100;
        }

        /// <summary>
        /// This enters the name loop at its MoveNext step (102), because the fresh enumerator
        /// stands before the first name.
        /// </summary>
        private static void GoToNameLoopHead(ref int next, ref int exit, ref int resume, Exception exception, ref CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<CategoryMinutes> rows, ref List<DateTime>.Enumerator dayEnumerator, ref CategoryDayClosure dayClosure, ref CategoryCellClosure cellClosure, ref IEnumerable<CategoryMinutes> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart) => next = 102;

        private static void DisposeCategoryDateEnumerator(ref int next, ref int exit, ref int resume, Exception exception, ref CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<CategoryMinutes> rows, ref List<DateTime>.Enumerator dayEnumerator, ref CategoryDayClosure dayClosure, ref CategoryCellClosure cellClosure, ref IEnumerable<CategoryMinutes> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            dateEnumerator.Dispose();
            exit = CategoryEndFinally;
        }

        private static void QueryCategoryMinutes(ref int next, ref int exit, ref int resume, Exception exception, ref CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<CategoryMinutes> rows, ref List<DateTime>.Enumerator dayEnumerator, ref CategoryDayClosure dayClosure, ref CategoryCellClosure cellClosure, ref IEnumerable<CategoryMinutes> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // One row per tracked minute, so a category's minutes on a day are its row count; grouped in memory.
            DateTime from = closure.CategoryStartDate.Date, to = closure.CategoryEndDate.Date.AddDays(1);
            // The data has one row per tracked minute, grouped on day and category. For example,
            // 30 rows for one category on one day become one row holding 30. Rows whose category
            // matches no stored name are grouped but never looked up by a cell.
            rows = dbContext.ActiveApplications.Where(a => a.RecordTs >= from && a.RecordTs < to).Select(a => new { a.RecordTs, a.CategoryClassificationByUser }).ToList()
                .GroupBy(a => new { a.RecordTs.Date, a.CategoryClassificationByUser })
                .Select(g => new CategoryMinutes(g.Key.Date, g.Key.CategoryClassificationByUser, g.Count())).ToList();
            // This walks the dates the date loop collected, so every series gets one point per
            // date, in date order.
            dayEnumerator = dates.GetEnumerator();
            next = 114;
        }

        private static void TakeCellRows(ref int next, ref int exit, ref int resume, Exception exception, ref CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<CategoryMinutes> rows, ref List<DateTime>.Enumerator dayEnumerator, ref CategoryDayClosure dayClosure, ref CategoryCellClosure cellClosure, ref IEnumerable<CategoryMinutes> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // The category of the cell is the name the cell loop stands on; the day comes from the
            // day closure.
            cellClosure = new CategoryCellClosure { CellDayClosure = dayClosure, CategoryName = nameEnumerator.Current };
            cellRows = rows.Where(cellClosure.IsCell);
            // cellRows is deferred: Any scans rows once, and the adding step scans them again. A
            // day with no rows for the category goes to 119 for a zero point, so every series
            // keeps a point at every date and the series stay aligned.
            next = cellRows.Any() ? 118 : 119;
        }

        private static void DisposeCellNameEnumerator(ref int next, ref int exit, ref int resume, Exception exception, ref CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<CategoryMinutes> rows, ref List<DateTime>.Enumerator dayEnumerator, ref CategoryDayClosure dayClosure, ref CategoryCellClosure cellClosure, ref IEnumerable<CategoryMinutes> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // A List enumerator is a struct, so no null check comes before Dispose.
            nameEnumerator.Dispose();
            exit = CategoryEndFinally;
        }

        private static void AddCategorySeries(ref int next, ref int exit, ref int resume, Exception exception, ref CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<CategoryMinutes> rows, ref List<DateTime>.Enumerator dayEnumerator, ref CategoryDayClosure dayClosure, ref CategoryCellClosure cellClosure, ref IEnumerable<CategoryMinutes> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            currentSeries = seriesListEnumerator.Current;
            // Series names must be unique within chart.Series. Two stored categories with the same
            // name make this Add throw ArgumentException, inside the span (127, 130, 131). Each
            // series already holds its points when it joins the chart.
            chart.Series.Add(currentSeries);
            // True runs this step again for the next series; false goes to 130, which leaves the
            // add loop.
            next = seriesListEnumerator.MoveNext() ? 128 : 130;
        }

        private static void OpenCategoryPoints(ref int next, ref int exit, ref int resume, Exception exception, ref CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<CategoryMinutes> rows, ref List<DateTime>.Enumerator dayEnumerator, ref CategoryDayClosure dayClosure, ref CategoryCellClosure cellClosure, ref IEnumerable<CategoryMinutes> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // This opens the points of the series the scan stands on. The enumerator is an
            // interface, so its finally (140-142) checks it for null before disposing.
            pointEnumerator = seriesEnumerator.Current.Points.GetEnumerator();
            next = 135;
        }

        private static void RaiseCategoryMaximum(ref int next, ref int exit, ref int resume, Exception exception, ref CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<CategoryMinutes> rows, ref List<DateTime>.Enumerator dayEnumerator, ref CategoryDayClosure dayClosure, ref CategoryCellClosure cellClosure, ref IEnumerable<CategoryMinutes> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // Only the first Y value of a point counts. maxValue starts at 0, so negative points
            // never lower it.
            pointValue = point.YValues[0];
            maxValue = Math.Max(maxValue, pointValue);
            // True goes back to the check at 136; false goes to 139, which leaves the point loop.
            next = pointEnumerator.MoveNext() ? 136 : 139;
        }

        private static void LeaveCategoryPointLoop(ref int next, ref int exit, ref int resume, Exception exception, ref CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<CategoryMinutes> rows, ref List<DateTime>.Enumerator dayEnumerator, ref CategoryDayClosure dayClosure, ref CategoryCellClosure cellClosure, ref IEnumerable<CategoryMinutes> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            exit = ChartLeave;
            // The point loop's finally at 140 disposes its enumerator before 143 moves the series
            // enumerator.
            resume = 143;
        }

        /// <summary>
        /// True reopens points for the next series at 134; false leaves the scan (133, 144, 145) at
        /// 144.
        /// </summary>
        private static void NextCategorySeries(ref int next, ref int exit, ref int resume, Exception exception, ref CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<CategoryMinutes> rows, ref List<DateTime>.Enumerator dayEnumerator, ref CategoryDayClosure dayClosure, ref CategoryCellClosure cellClosure, ref IEnumerable<CategoryMinutes> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart) => next = seriesEnumerator.MoveNext() ? 134 : 144;

        private static void EndCategoryFinally(ref int next, ref int exit, ref int resume, Exception exception, ref CategoryRangeClosure closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<CategoryMinutes> rows, ref List<DateTime>.Enumerator dayEnumerator, ref CategoryDayClosure dayClosure, ref CategoryCellClosure cellClosure, ref IEnumerable<CategoryMinutes> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart) => exit = CategoryEndFinally;

        // ---- GetWeekNumber: the entry and the returns ----

        // The week is counted on its Thursday: the day number of that Thursday in its year...
        private static int TakeThursdayDayNumber(ref int next, ref int exit, ref int resume, ref int yearShift, ref int dayNumber, ref int week, ref DateTime date)
        {
            // ((int)DayOfWeek + 6) % 7 counts from Monday, giving Monday 0 up to Sunday 6. 3 minus
            // that lands on the Thursday of the same Monday-started week. A Sunday gets 6 and
            // moves back 3 days; a Monday gets 0 and moves on 3.
            dayNumber = date.AddDays(3 - ((int)date.DayOfWeek + 6) % 7).DayOfYear;
            next = 154;
            return default;
        }

        // ...how many years that Thursday lies after the date (1 in a late-December week 1, -1 in an early-January week 52/53)...
        private static int TakeThursdayYearShift(ref int next, ref int exit, ref int resume, ref int yearShift, ref int dayNumber, ref int week, ref DateTime date)
        {
            // The shift is taken against the year of the date as passed in, which is why this runs
            // before MoveToMonday. A Sunday on the first of January has its Thursday in the year
            // before, so the shift is -1. After moving to its Monday, which is also in the year
            // before, the same subtraction would give 0.
            yearShift = date.AddDays(3 - ((int)date.DayOfWeek + 6) % 7).Year - date.Year;
            next = 155;
            return default;
        }

        // ...and the date moves to the Monday that starts its week.
        private static int MoveToMonday(ref int next, ref int exit, ref int resume, ref int yearShift, ref int dayNumber, ref int week, ref DateTime date)
        {
            // A Sunday moves back 6 days and a Monday stays put. From 156 on, the steps receive
            // this Monday in date.
            date = date.AddDays(-(((int)date.DayOfWeek + 6) % 7));
            next = 156;
            return default;
        }

        private static int ReturnFirstWeek(ref int next, ref int exit, ref int resume, ref int yearShift, ref int dayNumber, ref int week, ref DateTime date)
        {
            exit = 0;
            return 1;
        }

        private static int ReturnWeek(ref int next, ref int exit, ref int resume, ref int yearShift, ref int dayNumber, ref int week, ref DateTime date)
        {
            exit = 0;
            return week;
        }


        // ---- The closures: their init methods and the lambdas the steps pass as method groups ----

        private sealed unsafe partial class TaskbarRangeClosure
        {
            private static void TaskbarInitRangeHandles() =>
                handles = new nint[] { (nint)(delegate*<ref int, ref int, ref int, TaskbarRangeClosure, int, DateTime>)&AddDaysToStart };

            internal DateTime DayAt(int days)
            {
                // This runs handles from 0 and returns only when a step sets step to 0; any other
                // value runs handles[state] again. The closure is passed in as a parameter because
                // a function pointer cannot bind this.
                int state = 0, step, flag = 0;
                while (true)
                {
                    step = -1;
                    DateTime result = ((delegate*<ref int, ref int, ref int, TaskbarRangeClosure, int, DateTime>)handles[state])(ref state, ref step, ref flag, this, days);
                    if (step == 0) return result;
                }
            }
        }

        private sealed unsafe partial class ProductivityRangeClosure
        {
            private static void FillProductivityRangeHandles() =>
                handles = new nint[] { (nint)(delegate*<ref int, ref int, ref int, ProductivityRangeClosure, int, DateTime>)&AddDaysToStart };

            internal DateTime DayAt(int days)
            {
                // This is the same loop as TaskbarRangeClosure.DayAt, over this closure's one
                // step.
                int state = 0, step, flag = 0;
                while (true)
                {
                    step = -1;
                    DateTime result = ((delegate*<ref int, ref int, ref int, ProductivityRangeClosure, int, DateTime>)handles[state])(ref state, ref step, ref flag, this, days);
                    if (step == 0) return result;
                }
            }
        }

        private sealed unsafe partial class CategoryRangeClosure
        {
            private static void CategoryFillRangeHandles() =>
                handles = new nint[] { (nint)(delegate*<ref int, ref int, ref int, CategoryRangeClosure, int, DateTime>)&AddDaysToStart };

            internal DateTime CategoryDayAt(int days)
            {
                // This is the same loop as the other range closures' DayAt, under this class's own
                // name.
                int state = 0, step, flag = 0;
                while (true)
                {
                    step = -1;
                    DateTime result = ((delegate*<ref int, ref int, ref int, CategoryRangeClosure, int, DateTime>)handles[state])(ref state, ref step, ref flag, this, days);
                    if (step == 0) return result;
                }
            }
        }

        private sealed unsafe partial class TaskbarCountDayClosure
        {
            /// <summary>
            /// There are two entries, so IsOnCountDay and MatchesDay each start at their own step;
            /// Run's state argument picks which one.
            /// </summary>
            private static void TaskbarInitCountDayHandles() => handles = new nint[]
            {
                (nint)(delegate*<ref int, ref int, ref int, DayValue, TaskbarCountDayClosure, bool>)&IsSameDay,
                (nint)(delegate*<ref int, ref int, ref int, DayValue, TaskbarCountDayClosure, bool>)&IsSameDaySecond,
            };

            internal bool IsOnCountDay(DayValue v) => Run(0, v);
            internal bool MatchesDay(DayValue v) => Run(1, v);

            private bool Run(int state, DayValue v)
            {
                int step, flag = 0;
                while (true)
                {
                    step = -1;
                    bool result = ((delegate*<ref int, ref int, ref int, DayValue, TaskbarCountDayClosure, bool>)handles[state])(ref state, ref step, ref flag, v, this);
                    if (step == 0) return result;
                }
            }
        }

        private sealed unsafe partial class TaskbarUniqueCountDayClosure
        {
            /// <summary>
            /// This has the same two-entry layout as TaskbarCountDayClosure, one start state per
            /// lambda.
            /// </summary>
            private static void TaskbarInitUniqueCountDayHandles() => handles = new nint[]
            {
                (nint)(delegate*<ref int, ref int, ref int, DayValue, TaskbarUniqueCountDayClosure, bool>)&IsSameDay,
                (nint)(delegate*<ref int, ref int, ref int, DayValue, TaskbarUniqueCountDayClosure, bool>)&IsSameDaySecond,
            };

            internal bool IsOnUniqueCountDay(DayValue v) => Run(0, v);
            internal bool MatchesUniqueCountDay(DayValue v) => Run(1, v);

            private bool Run(int state, DayValue v)
            {
                int step, flag = 0;
                while (true)
                {
                    step = -1;
                    bool result = ((delegate*<ref int, ref int, ref int, DayValue, TaskbarUniqueCountDayClosure, bool>)handles[state])(ref state, ref step, ref flag, v, this);
                    if (step == 0) return result;
                }
            }
        }

        private sealed unsafe partial class ProductivityItemClosure
        {
            private static void FillProductivityItemHandles() =>
                handles = new nint[] { (nint)(delegate*<ref int, ref int, ref int, ref DateTime, ClassifiedMinutes, ProductivityItemClosure, bool>)&IsRowDate };

            internal bool IsOnItemDay(ClassifiedMinutes r)
            {
                int state = 0, step, flag = 0;
                // This is scratch space for IsRowDate, fresh on every call.
                DateTime date = default;
                while (true)
                {
                    step = -1;
                    bool result = ((delegate*<ref int, ref int, ref int, ref DateTime, ClassifiedMinutes, ProductivityItemClosure, bool>)handles[state])(ref state, ref step, ref flag, ref date, r, this);
                    if (step == 0) return result;
                }
            }
        }

        private sealed unsafe partial class ProductivityLabelClosure
        {
            /// <summary>
            /// The index order is Highly-productive, Unproductive, Moderately-productive, Personal,
            /// the same order as the Match steps and the Is methods below.
            /// </summary>
            private static void FillProductivityLabelHandles() => handles = new nint[]
            {
                (nint)(delegate*<ref int, ref int, ref int, ClassifiedMinutes, ProductivityLabelClosure, bool>)&MatchesClassification,
                (nint)(delegate*<ref int, ref int, ref int, ClassifiedMinutes, ProductivityLabelClosure, bool>)&MatchesClassificationSecond,
                (nint)(delegate*<ref int, ref int, ref int, ClassifiedMinutes, ProductivityLabelClosure, bool>)&MatchesClassificationThird,
                (nint)(delegate*<ref int, ref int, ref int, ClassifiedMinutes, ProductivityLabelClosure, bool>)&MatchesClassificationFourth,
            };

            internal bool IsHighlyProductive(ClassifiedMinutes r) => Run(0, r);
            internal bool IsUnproductive(ClassifiedMinutes r) => Run(1, r);
            internal bool IsModeratelyProductive(ClassifiedMinutes r) => Run(2, r);
            internal bool IsPersonal(ClassifiedMinutes r) => Run(3, r);

            private bool Run(int state, ClassifiedMinutes r)
            {
                int step, flag = 0;
                while (true)
                {
                    step = -1;
                    bool result = ((delegate*<ref int, ref int, ref int, ClassifiedMinutes, ProductivityLabelClosure, bool>)handles[state])(ref state, ref step, ref flag, r, this);
                    if (step == 0) return result;
                }
            }
        }

        private sealed unsafe partial class MinuteSelectors
        {
            // Its static constructor runs the Initialize step (state 0), which creates the shared instance.
            static MinuteSelectors()
            {
                // Entry 0 is the only one with the void signature that the constructor's loop
                // casts to. Entries 1-4 take ClassifiedMinutes and entry 5 takes CategoryMinutes.
                handles = new nint[]
                {
                    (nint)(delegate*<ref int, ref int, ref int, void>)&Initialize,
                    (nint)(delegate*<ref int, ref int, ref int, ClassifiedMinutes, int>)&GetClassifiedMinutes,
                    (nint)(delegate*<ref int, ref int, ref int, ClassifiedMinutes, int>)&GetClassifiedMinutesSecond,
                    (nint)(delegate*<ref int, ref int, ref int, ClassifiedMinutes, int>)&GetClassifiedMinutesThird,
                    (nint)(delegate*<ref int, ref int, ref int, ClassifiedMinutes, int>)&GetClassifiedMinutesFourth,
                    (nint)(delegate*<ref int, ref int, ref int, CategoryMinutes, int>)&GetCategoryMinutes,
                };
                // This loop ends when a step sets step to 1, not 0 as in the other loops. The cast
                // below fits only Initialize, so state must still name entry 0 whenever the loop
                // goes round again.
                int state = 0, step, flag = 0;
                do
                {
                    step = -1;
                    ((delegate*<ref int, ref int, ref int, void>)handles[state])(ref state, ref step, ref flag);
                }
                while (step != 1);
            }

            /// <summary>
            /// These are instance methods only so they can be bound to Instance as delegates, and
            /// SumUnproductiveMinutes caches one. They read nothing from the instance and all go
            /// through the static Run.
            /// </summary>
            internal int ProductiveMinutesOf(ClassifiedMinutes r) => Run(1, r);
            internal int UnproductiveMinutes(ClassifiedMinutes r) => Run(2, r);
            internal int NeutralMinutesOf(ClassifiedMinutes r) => Run(3, r);
            internal int IdleMinutesOf(ClassifiedMinutes r) => Run(4, r);

            internal int CategoryMinutesOf(CategoryMinutes r)
            {
                // This starts at 5, the only entry typed for CategoryMinutes.
                int state = 5, step, flag = 0;
                while (true)
                {
                    step = -1;
                    int result = ((delegate*<ref int, ref int, ref int, CategoryMinutes, int>)handles[state])(ref state, ref step, ref flag, r);
                    if (step == 0) return result;
                }
            }

            /// <summary>
            /// state picks the value, from 1 for productive minutes to 4 for idle, matching the
            /// four instance methods above.
            /// </summary>
            private static int Run(int state, ClassifiedMinutes r)
            {
                int step, flag = 0;
                while (true)
                {
                    step = -1;
                    int result = ((delegate*<ref int, ref int, ref int, ClassifiedMinutes, int>)handles[state])(ref state, ref step, ref flag, r);
                    if (step == 0) return result;
                }
            }
        }

        private sealed partial class CategoryDayClosure
        {
            // It holds only the day; no lambda of its own, so its table stays empty.
            private static void CategoryFillDayHandles() => handles = new nint[0];
        }

        private sealed unsafe partial class CategoryCellClosure
        {
            // The cell test (day, then category) runs from state 1: MatchesCellDay sends a
            // matching day on to 2 (the category) and any other day to 3 (false).
            static CategoryCellClosure() => CellHandles = new nint[]
            {
                0,
                (nint)(delegate*<ref int, ref int, ref int, CategoryMinutes, CategoryCellClosure, bool>)&MatchesCellDay,
                (nint)(delegate*<ref int, ref int, ref int, CategoryMinutes, CategoryCellClosure, bool>)&MatchesCategory,
                (nint)(delegate*<ref int, ref int, ref int, CategoryMinutes, CategoryCellClosure, bool>)&RejectCell,
            };

            private static bool MatchesCategory(ref int next, ref int exit, ref int resume, CategoryMinutes item, CategoryCellClosure closure)
            {
                // String == is ordinal and case-sensitive. Categories that differ only in case are
                // different cells, and a null category matches only a null name.
                bool matches = item.CategoryClassificationByUser == closure.CategoryName;
                exit = 0;
                return matches;
            }

            internal bool IsCell(CategoryMinutes r)
            {
                // This starts at 1 because entry 0 of CellHandles is a zero placeholder that must
                // never be called.
                int state = 1, step, flag = 0;
                while (true)
                {
                    step = -1;
                    bool result = ((delegate*<ref int, ref int, ref int, CategoryMinutes, CategoryCellClosure, bool>)CellHandles[state])(ref state, ref step, ref flag, r, this);
                    if (step == 0) return result;
                }
            }

            // The series of the closure's category (no steps of their own).
            internal bool IsCellSeries(Series s) => s.Name == CategoryName;
            /// <summary>
            /// This is the same name test as IsCellSeries, kept as a separate method for a second
            /// lambda.
            /// </summary>
            internal bool IsCellSeriesSecond(Series s) => s.Name == CategoryName;
        }
    }
}
