/*
 * A WinForms user control that shows the logged-in user's goal limits in five text boxes and a
 * check box, and writes them back once typing pauses. The per-box steps take the sender as a
 * TextBox and may put a default value into the box. They then remove characters the box's cached
 * predicate rejects, keep the caret where it was, and restart debounceTimer. StopTimerAndSave
 * stops the timer and calls SaveGoals, and StartSaveStateMachine starts SaveGoalsStateMachine, an
 * async void builder. That machine validates the values and saves them through a new
 * NirvanaDbContext, or explains the refusal, and clears the status after a two-second delay. Steps
 * pass control on by writing a step index into next or by setting an exit code, so their order
 * lives in those numbers.
 */
using BaseDataValidatorLibrary.Helpers;
using ObreLia.EF;
using ObreLia.Model;
using ObreLia.Utility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;

namespace ObreLia.CustomControl
{


    public partial class UcMyGoals : UserControl
    {
        /// <summary>
        /// Casts the sender for the second box: a non-TextBox sender leaves box null and gives next
        /// 8, and a TextBox gives 9.
        /// </summary>
        private static void SecondBoxCastSender(ref int next, ref int exit, ref int resume, ref TextBox box, ref object scratch, ref int caret, object sender, UcMyGoals goals)
        {
            // The as-cast turns a sender of any other type into null instead of throwing, so the
            // null test below can branch on it.
            box = sender as TextBox;
            int x;
            if (box is null) x = 0; else
            {
                x = 1;
            }

            // The null test sets x to 0 or 1, so this picks between two neighbouring step indices,
            // here 8 and 9.
            next = x * 1 + 8;
        }

        /// <summary>
        /// Each edit step stops and restarts this timer, so its interval counts from the last
        /// keystroke, and StopTimerAndSave stops it again before saving.
        /// </summary>
        private Timer debounceTimer;
        /// <summary>
        /// Starts the save machine in the state async methods begin in, -1 (running). Owner gives
        /// the machine's steps access to the control's boxes and labels.
        /// </summary>
        private static void StartSaveStateMachine(ref int next, ref int exit, ref int resume, ref UcMyGoals.SaveGoalsStateMachine machine, UcMyGoals goals)
        {
            machine.Builder = AsyncVoidMethodBuilder.Create();
            machine.Owner = goals;
            machine.State = -1;
            // Start runs the machine's first pass on the calling thread until it reaches an await
            // that has not finished or until it completes.
            machine.Builder.Start(ref machine);

            exit = 0;
        }

        private IContainer components;
        private Label label1;
        private TextBox txtMinHoursPerDay;
        private Label label2;
        private Panel panel1;
        private TextBox txtMinHoursPerWeek;
        private TextBox txtMinHoursPerMonth;
        private TextBox txtProductivityPercentMin;
        private TextBox txtMaxApplicationCount;
        /// <summary>
        /// ShowWhyRefused compares these keys with ValidationResult.MemberNames, so a box is marked
        /// only when its key equals the loggedUser property name the validator reports.
        /// </summary>
        private readonly Dictionary<string, System.Windows.Forms.Control> controlMap;
        /// <summary>
        /// Cleans the max-application-count box and restarts the debounce, without changing the
        /// value in any other way.
        /// </summary>
        private static void StripAndRestartTimerA(ref int next, ref int exit, ref int resume, ref TextBox box, ref object scratch, ref int caret, object sender, UcMyGoals goals)
        {
            // Assigning Text moves the caret back to the start, so its position is read before the
            // text is rewritten and put back afterwards.
            caret = box.SelectionStart;
            // The predicate delegate is created on first use and kept in the static field, so
            // later edits reuse it. Characters it rejects are dropped and the rest are joined back
            // together. For example, if it rejects one character of a three-character text, two
            // characters remain.
            box.Text = string.Concat(box.Text.Where(CharFilters.MaxApplicationCountFilter ?? (CharFilters.MaxApplicationCountFilter = CharFilters.Instance.IsMaxApplicationCountDigit)));
            box.SelectionStart = caret;
            // Stop followed by Start restarts the interval, so a quick run of edits leads to a
            // single save after the last one.
            goals.debounceTimer.Stop();
            goals.debounceTimer.Start();

            exit = 0;
        }

        private FlowLayoutPanel flowLayoutPanel1;
        private CheckBox chkFlashMotivational;
        /// <summary>
        /// Sets only the exit code and leaves box, caret and timer untouched. SkipStepB to
        /// SkipStepE and SkipStep do the same.
        /// </summary>
        private static void SkipStepA(ref int next, ref int exit, ref int resume, ref TextBox box, ref object scratch, ref int caret, object sender, UcMyGoals goals)
        {
            exit = 0;
        }

        private Panel panel2;
        private FlowLayoutPanel flowLayoutPanel2;
        /// <summary>
        /// Disposes the designer container first, then passes disposing on to DisposeControl.
        /// </summary>
        private static void DisposeComponents(ref int next, ref int exit, ref int resume, bool disposing, UcMyGoals goals)
        {
            goals.components.Dispose();
            goals.DisposeControl(disposing);

            exit = 0;
        }

        /// <summary>
        /// Tests the first box for empty text: an empty string gives next 5, and any other text
        /// gives 6.
        /// </summary>
        private static void FirstBoxCheckEmpty(ref int next, ref int exit, ref int resume, ref TextBox box, ref object scratch, ref int caret, object sender, UcMyGoals goals)
        {
            string r = box.Text;
            object s = new char[] { };
            scratch = s;
            int x;
            if (r == new string((char[])scratch)) x = 0; else
            {
                x = 1;
            }

            // x is 0 for empty text, so an emptied box goes to 5 and a box with text goes to 6.
            next = x * 1 + 5;
        }

        /// <summary>
        /// First test of the dispose sequence: disposing true gives 33, and false gives 35.
        /// </summary>
        private static void CheckDisposing(ref int next, ref int exit, ref int resume, bool disposing, UcMyGoals goals)
        {
            int r;
            if (disposing) r = 0; else
            {
                r = 1;
            }

            // r * 2 + 33 maps true to 33 and false to 35, so the components test is reached only
            // while disposing.
            next = r * 2 + 33;
        }

        private static void SkipStepB(ref int next, ref int exit, ref int resume, ref TextBox box, ref object scratch, ref int caret, object sender, UcMyGoals goals)
        {
            exit = 0;
        }

        /// <summary>
        /// Same empty test for the second box, giving 10 for empty text and 11 otherwise.
        /// </summary>
        private static void SecondBoxCheckEmpty(ref int next, ref int exit, ref int resume, ref TextBox box, ref object scratch, ref int caret, object sender, UcMyGoals goals)
        {
            string r = box.Text;
            object s = new char[] { };
            scratch = s;
            int x;
            if (r == new string((char[])scratch)) x = 0; else
            {
                x = 1;
            }

            // Empty text gives 10 and any other text gives 11.
            next = x * 1 + 10;
        }

        /// <summary>
        /// Works on the productivity box the same way as StripAndRestartTimerA, using
        /// ProductivityPercentFilter.
        /// </summary>
        private static void StripAndRestartTimerB(ref int next, ref int exit, ref int resume, ref TextBox box, ref object scratch, ref int caret, object sender, UcMyGoals goals)
        {
            caret = box.SelectionStart;
            // Same clean-and-debounce as the other boxes, through this box's own copy of the
            // digit filter.
            box.Text = string.Concat(box.Text.Where(CharFilters.ProductivityPercentFilter ?? (CharFilters.ProductivityPercentFilter = CharFilters.Instance.IsProductivityPercentDigit)));
            box.SelectionStart = caret;
            goals.debounceTimer.Stop();
            goals.debounceTimer.Start();

            exit = 0;
        }

        /// <summary>
        /// Tests whether the designer container exists: non-null gives 34 and null gives 35. The
        /// container is disposed only when it was created.
        /// </summary>
        private static void CheckComponents(ref int next, ref int exit, ref int resume, bool disposing, UcMyGoals goals)
        {
            int r;
            if (!(goals.components is null)) r = 0; else
            {
                r = 1;
            }

            // r is 0 when components is set, so 0 * 1 + 34 = 34. A null container gives 35.
            next = r * 1 + 34;
        }

        private static void SkipStepC(ref int next, ref int exit, ref int resume, ref TextBox box, ref object scratch, ref int caret, object sender, UcMyGoals goals)
        {
            exit = 0;
        }

        private Label label4;
        /// <summary>
        /// Casts the sender for the third box: null gives 13, and a TextBox gives 14.
        /// </summary>
        private static void ThirdBoxCastSender(ref int next, ref int exit, ref int resume, ref TextBox box, ref object scratch, ref int caret, object sender, UcMyGoals goals)
        {
            box = sender as TextBox;
            int x;
            if (box is null) x = 0; else
            {
                x = 1;
            }

            // Gives 13 for a sender that is not a TextBox and 14 for a TextBox.
            next = x * 1 + 13;
        }

        private Label label5;
        private PictureBox pictureBox2;
        public Panel panel7;
        /// <summary>
        /// Puts a single-character default into the hours-per-day box, then filters it, keeps the
        /// caret and restarts the debounce like the other steps.
        /// </summary>
        private static void ResetHoursPerDayAndRestartTimer(ref int next, ref int exit, ref int resume, ref TextBox box, ref object scratch, ref int caret, object sender, UcMyGoals goals)
        {
            TextBox r = box;
            object s = new char[1];
            scratch = s;
            ((char[])scratch)[0] = unchecked((char)(30u ^ 40u));
            // The one-element array becomes the box's new text. The character is computed from two
            // constants, not typed in as a literal.
            r.Text = new string((char[])scratch);
            // The caret is read after the default is written, so the position that is restored
            // belongs to the new text.
            caret = box.SelectionStart;
            box.Text = string.Concat(box.Text.Where(CharFilters.HoursPerDayFilter ?? (CharFilters.HoursPerDayFilter = CharFilters.Instance.IsHoursPerDayDigit)));
            box.SelectionStart = caret;
            goals.debounceTimer.Stop();
            goals.debounceTimer.Start();

            exit = 0;
        }

        public Panel panel52;
        public Panel panel4;
        private PictureBox pictureBox1;
        private Panel panel5;
        private PictureBox pictureBox3;
        /// <summary>
        /// Stops the timer before saving so that one pause in typing triggers one save. Only a
        /// later edit starts it again.
        /// </summary>
        private static void StopTimerAndSave(ref int next, ref int exit, ref int resume, UcMyGoals goals)
        {
            goals.debounceTimer.Stop();
            goals.SaveGoals();

            exit = 0;
        }

        /// <summary>
        /// Casts the sender for the first box: null gives 3, and a TextBox gives 4.
        /// </summary>
        private static void FirstBoxCastSender(ref int next, ref int exit, ref int resume, ref TextBox box, ref object scratch, ref int caret, object sender, UcMyGoals goals)
        {
            box = sender as TextBox;
            int x;
            if (box is null) x = 0; else
            {
                x = 1;
            }

            // Gives 3 for a sender that is not a TextBox and 4 for a TextBox.
            next = x * 1 + 3;
        }

        /// <summary>
        /// After LoadMyData fills the control, clearing ActiveControl leaves no box focused, so no
        /// box's text starts out selected for typing.
        /// </summary>
        private static void LoadAndClearFocus(ref int next, ref int exit, ref int resume, UcMyGoals goals)
        {
            goals.LoadMyData();
            goals.ActiveControl = null;

            exit = 0;
        }

        /// <summary>
        /// Restarts the debounce without changing any text. It can follow a change such as the
        /// check box, which has no text to clean.
        /// </summary>
        private static void RestartDebounceTimer(ref int next, ref int exit, ref int resume, UcMyGoals goals)
        {
            goals.debounceTimer.Stop();
            goals.debounceTimer.Start();

            exit = 0;
        }

        private Label label6;
        private Label label7;
        public Panel panel8;
        private static void SkipStepD(ref int next, ref int exit, ref int resume, ref TextBox box, ref object scratch, ref int caret, object sender, UcMyGoals goals)
        {
            exit = 0;
        }

        private Panel panel6;
        /// <summary>
        /// Ends a pass with exit code 0 and does nothing else.
        /// </summary>
        private static void SkipStep(ref int next, ref int exit, ref int resume)
        {
            exit = 0;
        }

        /// <summary>
        /// The branch taken when there is no container to dispose: only DisposeControl runs.
        /// </summary>
        private static void DisposeBase(ref int next, ref int exit, ref int resume, bool disposing, UcMyGoals goals)
        {
            goals.DisposeControl(disposing);

            exit = 0;
        }

        private Label label8;
        private Label label9;
        private PictureBox pictureBox4;
        public Panel panel9;
        private FlowLayoutPanel flowLayoutPanel3;
        private Label label3;
        /// <summary>
        /// The save machine writes its saved or refused message here and empties it again after the
        /// delay.
        /// </summary>
        private Label lblStatus;
        /// <summary>
        /// Cleared after a successful save. After a refused one, each box in controlMap gets the
        /// messages for its own property.
        /// </summary>
        private ErrorProvider errorProvider;
        /// <summary>
        /// Uses the same HoursPerDayFilter as ResetHoursPerDayAndRestartTimer, so both steps apply
        /// the same rule to their box.
        /// </summary>
        private static void StripAndRestartTimerC(ref int next, ref int exit, ref int resume, ref TextBox box, ref object scratch, ref int caret, object sender, UcMyGoals goals)
        {
            caret = box.SelectionStart;
            box.Text = string.Concat(box.Text.Where(CharFilters.HoursPerDayFilter ?? (CharFilters.HoursPerDayFilter = CharFilters.Instance.IsHoursPerDayDigit)));
            box.SelectionStart = caret;
            goals.debounceTimer.Stop();
            goals.debounceTimer.Start();

            exit = 0;
        }

        private Panel panel12;
        private PictureBox pictureBox5;
        private Label label10;
        private Label label11;
        public Panel panel10;
        private Panel panel13;
        private PictureBox pictureBox6;
        public Panel panel11;
        /// <summary>
        /// Casts the sender for the fourth box: null gives 18, and a TextBox gives 19.
        /// </summary>
        private static void FourthBoxCastSender(ref int next, ref int exit, ref int resume, ref TextBox box, ref object scratch, ref int caret, object sender, UcMyGoals goals)
        {
            box = sender as TextBox;
            int x;
            if (box is null) x = 0; else
            {
                x = 1;
            }

            // Gives 18 for a sender that is not a TextBox and 19 for a TextBox.
            next = x * 1 + 18;
        }

        /// <summary>
        /// Empty test for the fourth box: empty text gives 20 and any other text gives 21.
        /// </summary>
        private static void FourthBoxCheckEmpty(ref int next, ref int exit, ref int resume, ref TextBox box, ref object scratch, ref int caret, object sender, UcMyGoals goals)
        {
            string r = box.Text;
            object s = new char[] { };
            scratch = s;
            int x;
            if (r == new string((char[])scratch)) x = 0; else
            {
                x = 1;
            }

            // Empty text gives 20 and any other text gives 21.
            next = x * 1 + 20;
        }

        private Panel panel3;
        private PictureBox pictureBox7;
        /// <summary>
        /// Cleans the hours-per-week box with HoursPerWeekFilter, keeps the caret and restarts the
        /// debounce.
        /// </summary>
        private static void StripAndRestartTimerD(ref int next, ref int exit, ref int resume, ref TextBox box, ref object scratch, ref int caret, object sender, UcMyGoals goals)
        {
            caret = box.SelectionStart;
            box.Text = string.Concat(box.Text.Where(CharFilters.HoursPerWeekFilter ?? (CharFilters.HoursPerWeekFilter = CharFilters.Instance.IsHoursPerWeekDigit)));
            box.SelectionStart = caret;
            goals.debounceTimer.Stop();
            goals.debounceTimer.Start();

            exit = 0;
        }

        /// <summary>
        /// Empty test for the third box: empty text gives 15 and any other text gives 16.
        /// </summary>
        private static void ThirdBoxCheckEmpty(ref int next, ref int exit, ref int resume, ref TextBox box, ref object scratch, ref int caret, object sender, UcMyGoals goals)
        {
            string r = box.Text;
            object s = new char[] { };
            scratch = s;
            int x;
            if (r == new string((char[])scratch)) x = 0; else
            {
                x = 1;
            }

            // Empty text gives 15 and any other text gives 16.
            next = x * 1 + 15;
        }

        private static nint[] StateHandles;
        /// <summary>
        /// Casts the sender for the fifth box: null gives 23, and a TextBox gives 24.
        /// </summary>
        private static void FifthBoxCastSender(ref int next, ref int exit, ref int resume, ref TextBox box, ref object scratch, ref int caret, object sender, UcMyGoals goals)
        {
            box = sender as TextBox;
            int x;
            if (box is null) x = 0; else
            {
                x = 1;
            }

            // Gives 23 for a sender that is not a TextBox and 24 for a TextBox.
            next = x * 1 + 23;
        }

        /// <summary>
        /// Cleans the hours-per-month box with HoursPerMonthFilter, keeps the caret and restarts
        /// the debounce.
        /// </summary>
        private static void StripAndRestartTimerE(ref int next, ref int exit, ref int resume, ref TextBox box, ref object scratch, ref int caret, object sender, UcMyGoals goals)
        {
            caret = box.SelectionStart;
            box.Text = string.Concat(box.Text.Where(CharFilters.HoursPerMonthFilter ?? (CharFilters.HoursPerMonthFilter = CharFilters.Instance.IsHoursPerMonthDigit)));
            box.SelectionStart = caret;
            goals.debounceTimer.Stop();
            goals.debounceTimer.Start();

            exit = 0;
        }

        /// <summary>
        /// Empty test for the fifth box: empty text gives 25 and any other text gives 26.
        /// </summary>
        private static void FifthBoxCheckEmpty(ref int next, ref int exit, ref int resume, ref TextBox box, ref object scratch, ref int caret, object sender, UcMyGoals goals)
        {
            string r = box.Text;
            object s = new char[] { };
            scratch = s;
            int x;
            if (r == new string((char[])scratch)) x = 0; else
            {
                x = 1;
            }

            // Empty text gives 25 and any other text gives 26.
            next = x * 1 + 25;
        }

        /// <summary>
        /// Copies the shared logged-in user's five integer limits into their boxes and its flag
        /// into the check box. staticCl.loggedUserObj must be set, or reading its first field
        /// throws NullReferenceException.
        /// </summary>
        private static void FillFromLoggedUser(ref int next, ref int exit, ref int resume, ref loggedUser user, ref int limit, UcMyGoals goals)
        {
            // The same object is read here and later changed in place by SaveAndShowSaved, so the
            // boxes and the saved row start from one source.
            user = staticCl.loggedUserObj;
            int x = user.MaxApplicationCount;
            limit = x;
            // Joining the int with an empty string formats it as decimal text. For example, 10
            // becomes "10", which Convert.ToInt32 reads back as 10 when saving.
            goals.txtMaxApplicationCount.Text = limit + "";
            x = user.ProductivityPercentMinLimit;
            limit = x;
            goals.txtProductivityPercentMin.Text = limit + "";
            x = user.MinTotHrPerDayLimit;
            limit = x;
            goals.txtMinHoursPerDay.Text = limit + "";
            x = user.MinTotalHrPerWeekLimit;
            limit = x;
            goals.txtMinHoursPerWeek.Text = limit + "";
            x = user.MinTotalHrPerMonthLimit;
            limit = x;
            goals.txtMinHoursPerMonth.Text = limit + "";
            // The check box is set last. It has no text to clean, so none of the filters apply to
            // it.
            goals.chkFlashMotivational.Checked = user.FlashMotivational;

            exit = 0;
        }

        private static void SkipStepE(ref int next, ref int exit, ref int resume, ref TextBox box, ref object scratch, ref int caret, object sender, UcMyGoals goals)
        {
            exit = 0;
        }

        private static void ResetMaxApplicationCountAndRestartTimer(ref int next, ref int exit, ref int resume, ref TextBox box, ref object scratch, ref int caret, object sender, UcMyGoals goals)
        {
            // An emptied box gets loggedUser's default for MaxApplicationCount.
            TextBox r = box;
            // The literal is written before the filter runs, so it must pass
            // MaxApplicationCountFilter unchanged to stay as written.
            r.Text = "10";
            caret = box.SelectionStart;
            box.Text = string.Concat(box.Text.Where(CharFilters.MaxApplicationCountFilter ?? (CharFilters.MaxApplicationCountFilter = CharFilters.Instance.IsMaxApplicationCountDigit)));
            box.SelectionStart = caret;
            goals.debounceTimer.Stop();
            goals.debounceTimer.Start();

            exit = 0;
        }

        /// <summary>
        /// Writes a fixed default into the productivity box, then cleans it, keeps the caret and
        /// restarts the debounce.
        /// </summary>
        private static void ResetProductivityPercentAndRestartTimer(ref int next, ref int exit, ref int resume, ref TextBox box, ref object scratch, ref int caret, object sender, UcMyGoals goals)
        {
            // An emptied box gets loggedUser's default for ProductivityPercentMinLimit.
            TextBox r = box;
            // Like the other defaults, this text goes through ProductivityPercentFilter next, so
            // it must contain only characters that predicate keeps.
            r.Text = "50";
            caret = box.SelectionStart;
            box.Text = string.Concat(box.Text.Where(CharFilters.ProductivityPercentFilter ?? (CharFilters.ProductivityPercentFilter = CharFilters.Instance.IsProductivityPercentDigit)));
            box.SelectionStart = caret;
            goals.debounceTimer.Stop();
            goals.debounceTimer.Start();

            exit = 0;
        }

        /// <summary>
        /// Writes a fixed default into the hours-per-week box, then cleans it, keeps the caret and
        /// restarts the debounce.
        /// </summary>
        private static void ResetHoursPerWeekAndRestartTimer(ref int next, ref int exit, ref int resume, ref TextBox box, ref object scratch, ref int caret, object sender, UcMyGoals goals)
        {
            // An emptied box gets loggedUser's default for MinTotalHrPerWeekLimit.
            TextBox r = box;
            r.Text = "30";
            caret = box.SelectionStart;
            box.Text = string.Concat(box.Text.Where(CharFilters.HoursPerWeekFilter ?? (CharFilters.HoursPerWeekFilter = CharFilters.Instance.IsHoursPerWeekDigit)));
            box.SelectionStart = caret;
            goals.debounceTimer.Stop();
            goals.debounceTimer.Start();

            exit = 0;
        }

        /// <summary>
        /// Writes a fixed default into the hours-per-month box, then cleans it, keeps the caret and
        /// restarts the debounce.
        /// </summary>
        private static void ResetHoursPerMonthAndRestartTimer(ref int next, ref int exit, ref int resume, ref TextBox box, ref object scratch, ref int caret, object sender, UcMyGoals goals)
        {
            // An emptied box gets loggedUser's default for MinTotalHrPerMonthLimit.
            TextBox r = box;
            r.Text = "120";
            caret = box.SelectionStart;
            box.Text = string.Concat(box.Text.Where(CharFilters.HoursPerMonthFilter ?? (CharFilters.HoursPerMonthFilter = CharFilters.Instance.IsHoursPerMonthDigit)));
            box.SelectionStart = caret;
            goals.debounceTimer.Stop();
            goals.debounceTimer.Start();

            exit = 0;
        }

        /// <summary>
        /// The type initializer runs InitStateHandles once, before any static or instance member of
        /// UcMyGoals is first used.
        /// </summary>
        static UcMyGoals() => InitStateHandles();

        [global::System.Serializable]
        private sealed partial class CharFilters
        {
            /// <summary>
            /// Set by InitInstance. The filter delegates are bound to this object's methods, so it
            /// must exist before any filter field is first filled.
            /// </summary>
            public static UcMyGoals.CharFilters Instance;

            /// <summary>
            /// Each field caches a predicate for one box. It starts null and is set by the first
            /// edit step that uses it, and later steps reuse the stored delegate.
            /// </summary>
            public static Func<char, bool> HoursPerDayFilter;

            public static Func<char, bool> HoursPerMonthFilter;

            public static Func<char, bool> HoursPerWeekFilter;

            public static Func<char, bool> MaxApplicationCountFilter;

            public static Func<char, bool> ProductivityPercentFilter;
            /// <summary>
            /// Creates the single CharFilters object and ends with exit code 2.
            /// </summary>
            private static void InitInstance(ref int next, ref int exit, ref int resume)
            {
                // The single instance supplies the Is...Digit methods that the cached filter
                // delegates bind to.
                Instance = new UcMyGoals.CharFilters();
                exit = 2;
            }

            private static nint[] MethodHandles;
        }

        [StructLayout(LayoutKind.Auto)]
        private partial struct SaveGoalsStateMachine : IAsyncStateMachine
        {

            /// <summary>
            /// Follows the async convention: -1 while running, 0 or 1 while suspended at the first
            /// or second await, -2 once finished.
            /// </summary>
            public int State;

            /// <summary>
            /// AsyncVoidMethodBuilder has no task to return. A result or exception is reported to
            /// the builder, not to a caller.
            /// </summary>
            public AsyncVoidMethodBuilder Builder;

            /// <summary>
            /// The control whose boxes, status label and error provider the steps read and write.
            /// </summary>
            public UcMyGoals Owner;
            /// <summary>
            /// Kept in a field, not a local, so the context survives a suspension. DisposeDbContext
            /// and ReleaseDbContext end its life.
            /// </summary>
            private NirvanaDbContext DbContext;
            /// <summary>
            /// Holds the pending delay while suspended. The resume steps move it back into a local
            /// and reset this field.
            /// </summary>
            private TaskAwaiter Awaiter;
            /// <summary>
            /// Leaves with exit 27 and resume 22, the same pair ClearStatusAfterAwait and
            /// ResumeAndClearStatus set after clearing the status.
            /// </summary>
            private static void LeaveUsingAfterSave(ref int next, ref int exit, ref int resume, Exception error, ref int currentState, ref UcMyGoals goals, ref DateTime savedAt, ref object scratch, ref TaskAwaiter delayAwaiter, ref Exception caught, ref UcMyGoals.SaveGoalsStateMachine machine)
            {
                exit = 27;
                resume = 22;
            }

            /// <summary>
            /// Marks the machine finished with -2 before SetResult, so a later pass cannot treat it
            /// as still running.
            /// </summary>
            private static void CompleteSuccess(ref int next, ref int exit, ref int resume, Exception error, ref int currentState, ref UcMyGoals goals, ref DateTime savedAt, ref object scratch, ref TaskAwaiter delayAwaiter, ref Exception caught, ref UcMyGoals.SaveGoalsStateMachine machine)
            {
                machine.State = -2;
                machine.Builder.SetResult();

                exit = 26;
            }

            /// <summary>
            /// Part of IAsyncStateMachine: passes the boxed machine on to the builder, so later
            /// resumptions run on that boxed copy.
            /// </summary>
            private static void SetBuilderStateMachine(ref int next, ref int exit, ref int resume, ref UcMyGoals.SaveGoalsStateMachine machine, IAsyncStateMachine stateMachine)
            {
                machine.Builder.SetStateMachine(stateMachine);

                exit = 0;
            }

            /// <summary>
            /// Gives the same exit code 26 as CompleteSuccess, without setting a result.
            /// </summary>
            private static void JumpToReturn(ref int next, ref int exit, ref int resume, Exception error, ref int currentState, ref UcMyGoals goals, ref DateTime savedAt, ref object scratch, ref TaskAwaiter delayAwaiter, ref Exception caught, ref UcMyGoals.SaveGoalsStateMachine machine)
            {
                exit = 26;
            }

            /// <summary>
            /// Gives the same exit code 30 as DisposeDbContext, without disposing anything.
            /// </summary>
            private static void JumpToDisposeEnd(ref int next, ref int exit, ref int resume, Exception error, ref int currentState, ref UcMyGoals goals, ref DateTime savedAt, ref object scratch, ref TaskAwaiter delayAwaiter, ref Exception caught, ref UcMyGoals.SaveGoalsStateMachine machine)
            {
                exit = 30;
            }

            /// <summary>
            /// A fresh context is opened for each save, not shared across saves. The next step is
            /// index 4, the same one ResumeInsideUsing goes to.
            /// </summary>
            private static void CreateDbContext(ref int next, ref int exit, ref int resume, Exception error, ref int currentState, ref UcMyGoals goals, ref DateTime savedAt, ref object scratch, ref TaskAwaiter delayAwaiter, ref Exception caught, ref UcMyGoals.SaveGoalsStateMachine machine)
            {
                machine.DbContext = new NirvanaDbContext();

                next = 4;
            }

            /// <summary>
            /// Disposes the context the save used. ReleaseDbContext then drops the reference so the
            /// finished machine no longer holds it.
            /// </summary>
            private static void DisposeDbContext(ref int next, ref int exit, ref int resume, Exception error, ref int currentState, ref UcMyGoals goals, ref DateTime savedAt, ref object scratch, ref TaskAwaiter delayAwaiter, ref Exception caught, ref UcMyGoals.SaveGoalsStateMachine machine)
            {
                machine.DbContext.Dispose();

                exit = 30;
            }

            private static void LoadLocals(ref int next, ref int exit, ref int resume, Exception error, ref int currentState, ref UcMyGoals goals, ref DateTime savedAt, ref object scratch, ref TaskAwaiter delayAwaiter, ref Exception caught, ref UcMyGoals.SaveGoalsStateMachine machine)
            {
                // State and Owner are copied into locals for this pass. Steps compare the local
                // copy currentState, and it must stay in step with machine.State when either changes.
                currentState = machine.State;
                goals = machine.Owner;

                next = 1;
            }

            /// <summary>
            /// The path taken when the delay had already finished: the local awaiter is read
            /// directly, with no suspension and no state change.
            /// </summary>
            private static void ClearStatusAfterAwait(ref int next, ref int exit, ref int resume, Exception error, ref int currentState, ref UcMyGoals goals, ref DateTime savedAt, ref object scratch, ref TaskAwaiter delayAwaiter, ref Exception caught, ref UcMyGoals.SaveGoalsStateMachine machine)
            {
                // GetResult rethrows any fault of the delay. Only after it returns is the status
                // label emptied.
                delayAwaiter.GetResult();
                System.Windows.Forms.Label r = goals.lblStatus;
                object s = new char[] { };
                scratch = s;
                r.Text = new string((char[])scratch);

                exit = 27;
                resume = 22;
            }

            /// <summary>
            /// Separates a fresh pass from a resumed one by the sign of State.
            /// </summary>
            private static void BranchOnStateSign(ref int next, ref int exit, ref int resume, Exception error, ref int currentState, ref UcMyGoals goals, ref DateTime savedAt, ref object scratch, ref TaskAwaiter delayAwaiter, ref Exception caught, ref UcMyGoals.SaveGoalsStateMachine machine)
            {
                int r;
                if (currentState >= 0) r = 0; else
                {
                    r = 1;
                }

                // When State is 0 or more (suspended at an await) this gives (0-1)*-1*2+19 = 21. When State is
                // -1 (running) it gives 19.
                next = ((r + -1) * -1) * 2 + 19;
            }

            /// <summary>
            /// Resumes after the delay that was awaited in state 1. It reclaims the awaiter, marks
            /// the machine running again, and then clears the status.
            /// </summary>
            private static void ResumeAndClearStatus(ref int next, ref int exit, ref int resume, Exception error, ref int currentState, ref UcMyGoals goals, ref DateTime savedAt, ref object scratch, ref TaskAwaiter delayAwaiter, ref Exception caught, ref UcMyGoals.SaveGoalsStateMachine machine)
            {
                // The awaiter is taken back from the field, and the field is reset to default so
                // the machine no longer holds the finished delay.
                delayAwaiter = machine.Awaiter;
                machine.Awaiter = default(TaskAwaiter);
                int s = -1;
                currentState = s;
                // State returns to -1 before GetResult, so an exception from the delay is handled
                // as coming from a running machine.
                machine.State = s;
                delayAwaiter.GetResult();
                System.Windows.Forms.Label u = goals.lblStatus;
                object v = new char[] { };
                scratch = v;
                u.Text = new string((char[])scratch);

                exit = 27;
                resume = 22;
            }

            /// <summary>
            /// The path taken when the delay after a save had already finished. It clears the
            /// status, refreshes the wider UI and goes to step 17.
            /// </summary>
            private static void ClearStatusAndRefreshUi(ref int next, ref int exit, ref int resume, Exception error, ref int currentState, ref UcMyGoals goals, ref DateTime savedAt, ref object scratch, ref TaskAwaiter delayAwaiter, ref Exception caught, ref UcMyGoals.SaveGoalsStateMachine machine)
            {
                delayAwaiter.GetResult();
                System.Windows.Forms.Label r = goals.lblStatus;
                object s = new char[] { };
                scratch = s;
                r.Text = new string((char[])scratch);
                // Invoke throws NullReferenceException if RefreshUiDelegate was never assigned,
                // because it is called directly without a null check.
                UiUpdater.RefreshUiDelegate.Invoke();

                next = 17;
            }

            /// <summary>
            /// Drops the reference to the context. It leaves with exit 27 and resume 24, the same
            /// pair ReturnBeforeLoadingComplete uses.
            /// </summary>
            private static void ReleaseDbContext(ref int next, ref int exit, ref int resume, Exception error, ref int currentState, ref UcMyGoals goals, ref DateTime savedAt, ref object scratch, ref TaskAwaiter delayAwaiter, ref Exception caught, ref UcMyGoals.SaveGoalsStateMachine machine)
            {
                machine.DbContext = null;
                exit = 27;
                resume = 24;
            }

            private static nint[] StateHandles;
            /// <summary>
            /// Leaves with exit 27 and resume 24 without touching a context, matching the pair
            /// ReleaseDbContext sets after releasing one.
            /// </summary>
            private static void ReturnBeforeLoadingComplete(ref int next, ref int exit, ref int resume, Exception error, ref int currentState, ref UcMyGoals goals, ref DateTime savedAt, ref object scratch, ref TaskAwaiter delayAwaiter, ref Exception caught, ref UcMyGoals.SaveGoalsStateMachine machine)
            {
                exit = 27;
                resume = 24;
            }

            /// <summary>
            /// Reads the shared staticCl.LoadingComplete flag: true gives next 8 and false gives 7.
            /// </summary>
            private static void BranchOnLoadingComplete(ref int next, ref int exit, ref int resume, Exception error, ref int currentState, ref UcMyGoals goals, ref DateTime savedAt, ref object scratch, ref TaskAwaiter delayAwaiter, ref Exception caught, ref UcMyGoals.SaveGoalsStateMachine machine)
            {
                int r;
                if (staticCl.LoadingComplete) r = 1; else
                {
                    r = 0;
                }

                // r is 1 once loading is complete, so the result is 8. Before loading has
                // completed it is 7.
                next = r * 1 + 7;
            }

            /// <summary>
            /// Checks the values on a new, separate loggedUser, so a refused input never reaches
            /// staticCl.loggedUserObj.
            /// </summary>
            private static void ValidateInput(ref int next, ref int exit, ref int resume, Exception error, ref int currentState, ref UcMyGoals goals, ref DateTime savedAt, ref object scratch, ref TaskAwaiter delayAwaiter, ref Exception caught, ref UcMyGoals.SaveGoalsStateMachine machine)
            {
                int n;
                // Id is copied from the current user so the check sees the same identity. Every
                // goal comes straight from its box's text.
                if (ValidationHelper.IsValidEntity(new loggedUser
                {

                    Id = staticCl.loggedUserObj.Id,
                    MaxApplicationCount = Convert.ToInt32(goals.txtMaxApplicationCount.Text),
                    ProductivityPercentMinLimit = Convert.ToInt32(goals.txtProductivityPercentMin.Text),
                    MinTotHrPerDayLimit = Convert.ToInt32(goals.txtMinHoursPerDay.Text),
                    MinTotalHrPerWeekLimit = Convert.ToInt32(goals.txtMinHoursPerWeek.Text),
                    MinTotalHrPerMonthLimit = Convert.ToInt32(goals.txtMinHoursPerMonth.Text),
                    FlashMotivational = goals.chkFlashMotivational.Checked
                }).Item1) n = 0; else
                {
                    n = 1;
                }

                // next becomes 9 when the goals pass validation and 13 when they fail. Item1 of the
                // returned tuple is the pass or fail flag. Convert.ToInt32 throws FormatException
                // on empty or non-numeric text and OverflowException above int.MaxValue. That is
                // why the empty-box steps put a value back before the timer can reach this point.
                next = n * 4 + 9;
            }

            /// <summary>
            /// Checks whether this pass resumes the second await: State 1 gives 15, and any other
            /// State gives 6.
            /// </summary>
            private static void BranchOnSecondAwaitResume(ref int next, ref int exit, ref int resume, Exception error, ref int currentState, ref UcMyGoals goals, ref DateTime savedAt, ref object scratch, ref TaskAwaiter delayAwaiter, ref Exception caught, ref UcMyGoals.SaveGoalsStateMachine machine)
            {
                int r;
                if (currentState == 1) r = 1; else
                {
                    r = 0;
                }

                // r * 9 + 6 maps State 1 to 15 and all other states to 6.
                next = r * 9 + 6;
            }

            /// <summary>
            /// Only a context that was created is disposed: non-null gives 20 and null gives 21.
            /// </summary>
            private static void BranchOnDbContextNull(ref int next, ref int exit, ref int resume, Exception error, ref int currentState, ref UcMyGoals goals, ref DateTime savedAt, ref object scratch, ref TaskAwaiter delayAwaiter, ref Exception caught, ref UcMyGoals.SaveGoalsStateMachine machine)
            {
                int n;
                if (!(machine.DbContext is null)) n = 0; else
                {
                    n = 1;
                }

                // n is 0 when the context exists, so the result is 20. A null context gives 21.
                next = n * 1 + 20;
            }

            /// <summary>
            /// Suspends at the first delay. It records State 0 and the awaiter, then asks the
            /// builder to resume the machine when the delay completes.
            /// </summary>
            private static void AwaitFirst(ref int next, ref int exit, ref int resume, Exception error, ref int currentState, ref UcMyGoals goals, ref DateTime savedAt, ref object scratch, ref TaskAwaiter delayAwaiter, ref Exception caught, ref UcMyGoals.SaveGoalsStateMachine machine)
            {
                int r = 0;
                currentState = r;
                machine.State = r;
                // State and Awaiter are stored before the call because the builder can resume
                // MoveNext as soon as the delay finishes, and the resumed pass reads both.
                machine.Awaiter = delayAwaiter;
                // The builder signs up the continuation and boxes the machine on its first
                // suspension. This pass then returns with exit 27 and resume 25.
                machine.Builder.AwaitUnsafeOnCompleted(ref delayAwaiter, ref machine);

                exit = 27;
                resume = 25;
            }

            /// <summary>
            /// Goes to step 4, the same index CreateDbContext leads to, so a resumed pass re-enters
            /// the same step that a pass opening a fresh context reaches.
            /// </summary>
            private static void ResumeInsideUsing(ref int next, ref int exit, ref int resume, Exception error, ref int currentState, ref UcMyGoals goals, ref DateTime savedAt, ref object scratch, ref TaskAwaiter delayAwaiter, ref Exception caught, ref UcMyGoals.SaveGoalsStateMachine machine)
            {
                next = 4;
            }

            /// <summary>
            /// Checks whether this pass resumes the first await: State 0 gives 11, and any other
            /// State gives 5.
            /// </summary>
            private static void BranchOnFirstAwaitResume(ref int next, ref int exit, ref int resume, Exception error, ref int currentState, ref UcMyGoals goals, ref DateTime savedAt, ref object scratch, ref TaskAwaiter delayAwaiter, ref Exception caught, ref UcMyGoals.SaveGoalsStateMachine machine)
            {

                int n;
                if (!(currentState == 0)) n = 0; else
                {
                    n = 1;
                }

                // n is 1 only for State 0, so 1 * 6 + 5 = 11. Any other State gives 5.
                next = n * 6 + 5;
            }

            /// <summary>
            /// One unsigned comparison covers both suspended states.
            /// </summary>
            private static void BranchOnResumeState(ref int next, ref int exit, ref int resume, Exception error, ref int currentState, ref UcMyGoals goals, ref DateTime savedAt, ref object scratch, ref TaskAwaiter delayAwaiter, ref Exception caught, ref UcMyGoals.SaveGoalsStateMachine machine)
            {
                int r;
                // Casting -1 to uint makes it 4294967295, so only States 0 and 1 pass the <= 1
                // test.
                if (((uint)currentState) <= 1U) r = 0; else
                {
                    r = 1;
                }

                // A suspended State (0 or 1) gives r 0 and next (0-1)*-1+2 = 3. Any other State
                // gives r 1 and next 2.
                next = ((r + -1) * -1) * 1 + 2;
            }

            /// <summary>
            /// Suspends at the second delay, the same way as AwaitFirst but recording State 1.
            /// </summary>
            private static void AwaitSecond(ref int next, ref int exit, ref int resume, Exception error, ref int currentState, ref UcMyGoals goals, ref DateTime savedAt, ref object scratch, ref TaskAwaiter delayAwaiter, ref Exception caught, ref UcMyGoals.SaveGoalsStateMachine machine)
            {
                int r = 1;
                currentState = r;
                machine.State = r;
                machine.Awaiter = delayAwaiter;
                machine.Builder.AwaitUnsafeOnCompleted(ref delayAwaiter, ref machine);

                exit = 27;
                resume = 25;
            }

            /// <summary>
            /// Resumes after the delay that was awaited in state 0. It restores running State -1,
            /// clears the status, refreshes the UI and goes to step 17, as ClearStatusAndRefreshUi
            /// does.
            /// </summary>
            private static void ResumeAndRefreshUi(ref int next, ref int exit, ref int resume, Exception error, ref int currentState, ref UcMyGoals goals, ref DateTime savedAt, ref object scratch, ref TaskAwaiter delayAwaiter, ref Exception caught, ref UcMyGoals.SaveGoalsStateMachine machine)
            {
                delayAwaiter = machine.Awaiter;
                machine.Awaiter = default(TaskAwaiter);
                int s = -1;
                currentState = s;
                machine.State = s;
                delayAwaiter.GetResult();
                System.Windows.Forms.Label u = goals.lblStatus;
                object v = new char[] { };
                scratch = v;
                u.Text = new string((char[])scratch);
                UiUpdater.RefreshUiDelegate.Invoke();

                next = 17;
            }

            /// <summary>
            /// Ends the machine with the caught exception. State becomes -2 so it is not run again.
            /// </summary>
            private static void CompleteWithException(ref int next, ref int exit, ref int resume, Exception error, ref int currentState, ref UcMyGoals goals, ref DateTime savedAt, ref object scratch, ref TaskAwaiter delayAwaiter, ref Exception caught, ref UcMyGoals.SaveGoalsStateMachine machine)
            {
                caught = error;
                machine.State = -2;
                // On an async void builder the exception is raised on the captured
                // SynchronizationContext, because there is no task for a caller to observe.
                machine.Builder.SetException(caught);

                exit = 27;
                resume = 25;
            }

            /// <summary>
            /// Runs after ValidateInput passes. It parses the boxes a second time, writes the
            /// values into the shared user, saves them and shows when.
            /// </summary>
            private static void SaveAndShowSaved(ref int next, ref int exit, ref int resume, Exception error, ref int currentState, ref UcMyGoals goals, ref DateTime savedAt, ref object scratch, ref TaskAwaiter delayAwaiter, ref Exception caught, ref UcMyGoals.SaveGoalsStateMachine machine)
            {
                // The valid goals go into the shared logged-in user, which keeps its other fields,
                // and that row is written back.
                loggedUser r = staticCl.loggedUserObj;
                r.MaxApplicationCount = Convert.ToInt32(goals.txtMaxApplicationCount.Text);
                r.ProductivityPercentMinLimit = Convert.ToInt32(goals.txtProductivityPercentMin.Text);
                r.MinTotHrPerDayLimit = Convert.ToInt32(goals.txtMinHoursPerDay.Text);
                r.MinTotalHrPerWeekLimit = Convert.ToInt32(goals.txtMinHoursPerWeek.Text);
                r.MinTotalHrPerMonthLimit = Convert.ToInt32(goals.txtMinHoursPerMonth.Text);
                r.FlashMotivational = goals.chkFlashMotivational.Checked;
                // Update attaches the object and marks it modified, so SaveChanges writes every
                // property of that row, not only the six goals.
                machine.DbContext.LoggedUsers.Update(r);
                // Saves synchronously within this pass, before the status is set. An exception
                // from the database leaves the status unchanged.
                machine.DbContext.SaveChanges();
                savedAt = DateTime.Now;
                // "T" formats the time with the current culture's long time pattern.
                goals.lblStatus.Text = "Goals saved at " + savedAt.ToString("T");
                goals.errorProvider.Clear();
                // The status stays for a moment before it is cleared.
                delayAwaiter = Task.Delay(2000).GetAwaiter();
                int n;
                if (delayAwaiter.IsCompleted) n = 1; else
                {
                    n = 0;
                }

                // A delay that is already done gives 12 and continues at once. The usual case, a
                // running delay, gives 10 and leads to a suspension.
                next = n * 2 + 10;
            }

            /// <summary>
            /// Runs when ValidateInput fails. The refused object lacks Id and FlashMotivational,
            /// and neither is needed for the goal checks.
            /// </summary>
            private static void ShowWhyRefused(ref int next, ref int exit, ref int resume, Exception error, ref int currentState, ref UcMyGoals goals, ref DateTime savedAt, ref object scratch, ref TaskAwaiter delayAwaiter, ref Exception caught, ref UcMyGoals.SaveGoalsStateMachine machine)
            {
                // Nothing is saved; the status shows the validator's messages for the same values,
                // and each box whose goal fails its annotation is marked with its reason.
                var refused = new loggedUser
                {
                    MaxApplicationCount = Convert.ToInt32(goals.txtMaxApplicationCount.Text),
                    ProductivityPercentMinLimit = Convert.ToInt32(goals.txtProductivityPercentMin.Text),
                    MinTotHrPerDayLimit = Convert.ToInt32(goals.txtMinHoursPerDay.Text),
                    MinTotalHrPerWeekLimit = Convert.ToInt32(goals.txtMinHoursPerWeek.Text),
                    MinTotalHrPerMonthLimit = Convert.ToInt32(goals.txtMinHoursPerMonth.Text)
                };
                // Item2 of the helper's tuple supplies the combined message shown after the
                // prefix.
                goals.lblStatus.Text = "Goals not saved: " + ValidationHelper.IsValidEntity(refused).Item2;
                var results = new List<ValidationResult>();
                // Passing true for validateAllProperties runs every attribute on each property,
                // not only Required, so range checks also produce results.
                Validator.TryValidateObject(refused, new ValidationContext(refused), results, true);
                foreach (var goal in goals.controlMap)
                {
                    // Joins the messages whose MemberNames include this box's key, one per line. A
                    // box with none gets an empty string, and ErrorProvider then clears its mark.
                    goals.errorProvider.SetError(goal.Value, string.Join("\n", results.Where(r => r.MemberNames.Contains(goal.Key)).Select(r => r.ErrorMessage)));
                }

                // The refused message stays for the same two seconds as the saved message before a
                // step clears it.
                delayAwaiter = Task.Delay(2000).GetAwaiter();
                int n;
                if (delayAwaiter.IsCompleted) n = 1; else
                {
                    n = 0;
                }

                // A delay that is already done gives 16. A running delay gives 14 and leads to a
                // suspension.
                next = n * 2 + 14;
            }

            /// <summary>
            /// Runs the machine's InitStateHandles once, before the struct is first used.
            /// </summary>
            static SaveGoalsStateMachine() => InitStateHandles();
        }
    }
}
