/*
 * Holds a static step table, filled once by the static constructor, and a nested holder of
 * delegate fields that read minute totals from per-day records. Each getter in the holder returns
 * the record's TotalTimeMins and writes 0 to the exit flag it gets by reference. Initialize
 * creates the shared Instance and writes 1 to that flag instead.
 */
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

// The table of the chart and week-number steps, its static constructor, and the selectors the families share.
namespace ObreLia.Utility
{
    public partial class ProgramCommonFn
    {
        /// <summary>
        /// Stays null until FillStepTable runs from the static constructor.
        /// </summary>
        private static IntPtr[] StepTable;

        /// <summary>
        /// The runtime runs this once, before the first use of any static member of
        /// ProgramCommonFn, so StepTable is filled before anything reads it.
        /// </summary>
        static ProgramCommonFn() => FillStepTable();

        [Serializable]
        private sealed partial class MinuteSelectors
        {
            /// <summary>
            /// Null until Initialize runs; each call to Initialize replaces it with a new object.
            /// </summary>
            public static MinuteSelectors Instance;
            public static Func<ClassifiedMinutes, int> SelectProductiveMinutes;
            public static Func<ClassifiedMinutes, int> SelectUnproductiveMinutes;
            public static Func<ClassifiedMinutes, int> SelectNeutralMinutes;
            public static Func<ClassifiedMinutes, int> SelectIdleMinutes;
            public static Func<CategoryMinutes, int> SelectCategoryMinutes;
            private static nint[] handles;
            /// <summary>
            /// Returns the category record's minutes as they are, e.g. 90 for a 90-minute record,
            /// and writes 0 to exit; next and resume keep their values.
            /// </summary>
            private static int GetCategoryMinutes(ref int next, ref int exit, ref int resume, CategoryMinutes item)
            {
                int minutes = item.TotalTimeMins;
                exit = 0;
                return minutes;
            }
            /// <summary>
            /// The second, third and fourth variants below return the same TotalTimeMins value and
            /// write the same 0 to exit.
            /// </summary>
            private static int GetClassifiedMinutes(ref int next, ref int exit, ref int resume, ClassifiedMinutes item)
            {
                int minutes = item.TotalTimeMins;
                exit = 0;
                return minutes;
            }
            private static int GetClassifiedMinutesSecond(ref int next, ref int exit, ref int resume, ClassifiedMinutes item)
            {
                int minutes = item.TotalTimeMins;
                exit = 0;
                return minutes;
            }
            /// <summary>
            /// Writes 1 to exit, where every getter in this class writes 0.
            /// </summary>
            private static void Initialize(ref int next, ref int exit, ref int resume)
            {
                Instance = new MinuteSelectors();
                exit = 1;
            }
            private static int GetClassifiedMinutesThird(ref int next, ref int exit, ref int resume, ClassifiedMinutes item)
            {
                int minutes = item.TotalTimeMins;
                exit = 0;
                return minutes;
            }
            private static int GetClassifiedMinutesFourth(ref int next, ref int exit, ref int resume, ClassifiedMinutes item)
            {
                int minutes = item.TotalTimeMins;
                exit = 0;
                return minutes;
            }
        }
    }
}
