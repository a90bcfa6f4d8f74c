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
        private static void SecondBoxCastSender(ref int a, ref int b, ref int c, ref TextBox d, ref object e, ref int f, object g, UcMyGoals h)
        {
            TextBox r = g as TextBox;
            d = r;
            int x;
            // A sender that is not a TextBox gives step 8, which stops the handler. A TextBox
            // gives step 9.
            if (d is null) x = 0; else
            {
                x = 1;
            }

            int s = x * 1 + 8;
            a = s;
        }

        private Timer debounceTimer;
        private static void StartSaveStateMachine(ref int a, ref int b, ref int c, ref UcMyGoals.SaveGoalsStateMachine d, UcMyGoals e)
        {
            d.Builder = AsyncVoidMethodBuilder.Create();
            d.Owner = e;
            // State -1 means the machine is running and not suspended at any await. Start runs it
            // synchronously up to the first await.
            d.State = -1;
            d.Builder.Start(ref d);

            b = 0;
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
        private readonly Dictionary<string, System.Windows.Forms.Control> controlMap;
        private static void StripAndRestartTimerA(ref int a, ref int b, ref int c, ref TextBox d, ref object e, ref int f, object g, UcMyGoals h)
        {
            // The caret is captured before Text is reassigned, because assigning Text moves the
            // caret. Restoring it keeps the user's typing position. If filtered characters sat
            // before the caret, the restored index points slightly further along the shortened
            // text.
            int s = d.SelectionStart;
            f = s;
            // The filter delegate is built once and cached in a static field. Later keystrokes
            // reuse it instead of allocating a new delegate each time.
            d.Text = string.Concat(d.Text.Where(CharFilters.FilterD ?? (CharFilters.FilterD = CharFilters.Instance.IsAllowedCharD)));
            d.SelectionStart = f;
            // Stop then Start restarts the full interval. The save therefore fires only after
            // typing pauses, not once per keystroke.
            h.debounceTimer.Stop();
            h.debounceTimer.Start();

            b = 0;
        }

        private FlowLayoutPanel flowLayoutPanel1;
        private CheckBox chkFlashMotivational;
        private static void SkipStepA(ref int a, ref int b, ref int c, ref TextBox d, ref object e, ref int f, object g, UcMyGoals h)
        {
            b = 0;
        }

        private Panel panel2;
        private FlowLayoutPanel flowLayoutPanel2;
        private static void DisposeComponents(ref int a, ref int b, ref int c, bool d, UcMyGoals e)
        {
            // Components are disposed before the base Dispose runs, matching the usual Windows
            // Forms designer pattern.
            e.components.Dispose();
            e.DisposeControl(d);

            b = 0;
        }

        private static void FirstBoxCheckEmpty(ref int a, ref int b, ref int c, ref TextBox d, ref object e, ref int f, object g, UcMyGoals h)
        {
            string r = d.Text;
            object s = new char[] { };
            e = s;
            int x;
            // new string(new char[0]) is the empty string. An empty box leads to step 5 and any
            // other text to step 6.
            if (r == new string((char[])e)) x = 0; else
            {
                x = 1;
            }

            int t = x * 1 + 5;
            a = t;
        }

        private static void CheckDisposing(ref int a, ref int b, ref int c, bool d, UcMyGoals e)
        {
            int r;
            // When disposing is true the next step is 33, and when it is false it is 35. Managed
            // components are released only on an explicit Dispose.
            if (d) r = 0; else
            {
                r = 1;
            }

            int s = r * 2 + 33;
            a = s;
        }

        private static void SkipStepB(ref int a, ref int b, ref int c, ref TextBox d, ref object e, ref int f, object g, UcMyGoals h)
        {
            b = 0;
        }

        private static void SecondBoxCheckEmpty(ref int a, ref int b, ref int c, ref TextBox d, ref object e, ref int f, object g, UcMyGoals h)
        {
            string r = d.Text;
            object s = new char[] { };
            e = s;
            int x;
            if (r == new string((char[])e)) x = 0; else
            {
                x = 1;
            }

            int t = x * 1 + 10;
            a = t;
        }

        private static void StripAndRestartTimerB(ref int a, ref int b, ref int c, ref TextBox d, ref object e, ref int f, object g, UcMyGoals h)
        {
            int s = d.SelectionStart;
            f = s;
            // Same clean-and-debounce as the other boxes, but this box uses its own character
            // filter.
            d.Text = string.Concat(d.Text.Where(CharFilters.FilterE ?? (CharFilters.FilterE = CharFilters.Instance.IsAllowedCharE)));
            d.SelectionStart = f;
            h.debounceTimer.Stop();
            h.debounceTimer.Start();

            b = 0;
        }

        private static void CheckComponents(ref int a, ref int b, ref int c, bool d, UcMyGoals e)
        {
            int r;
            // Step 34 disposes the components container, while step 35 skips it when the container
            // was never created.
            if (!(e.components is null)) r = 0; else
            {
                r = 1;
            }

            int s = r * 1 + 34;
            a = s;
        }

        private static void SkipStepC(ref int a, ref int b, ref int c, ref TextBox d, ref object e, ref int f, object g, UcMyGoals h)
        {
            b = 0;
        }

        private Label label4;
        private static void ThirdBoxCastSender(ref int a, ref int b, ref int c, ref TextBox d, ref object e, ref int f, object g, UcMyGoals h)
        {
            TextBox r = g as TextBox;
            d = r;
            int x;
            if (d is null) x = 0; else
            {
                x = 1;
            }

            int s = x * 1 + 13;
            a = s;
        }

        private Label label5;
        private PictureBox pictureBox2;
        public Panel panel7;
        private static void ResetToDefaultAndRestartTimer(ref int a, ref int b, ref int c, ref TextBox d, ref object e, ref int f, object g, UcMyGoals h)
        {
            TextBox r = d;
            object s = new char[1];
            e = s;
            ((char[])e)[0] = unchecked((char)(30u ^ 40u));
            r.Text = new string((char[])e);
            int x = d.SelectionStart;
            f = x;
            // The default is passed through the same filter as typed input, so it follows that
            // box's character rules.
            d.Text = string.Concat(d.Text.Where(CharFilters.FilterA ?? (CharFilters.FilterA = CharFilters.Instance.IsAllowedCharA)));
            d.SelectionStart = f;
            h.debounceTimer.Stop();
            h.debounceTimer.Start();

            b = 0;
        }

        public Panel panel52;
        public Panel panel4;
        private PictureBox pictureBox1;
        private Panel panel5;
        private PictureBox pictureBox3;
        private static void StopTimerAndSave(ref int a, ref int b, ref int c, UcMyGoals d)
        {
            // The timer is stopped before saving, so one pause leads to exactly one save.
            // Otherwise the timer would tick again while the save is still running.
            d.debounceTimer.Stop();
            d.SaveGoals();

            b = 0;
        }

        private static void FirstBoxCastSender(ref int a, ref int b, ref int c, ref TextBox d, ref object e, ref int f, object g, UcMyGoals h)
        {
            TextBox r = g as TextBox;
            d = r;
            int x;
            if (d is null) x = 0; else
            {
                x = 1;
            }

            int s = x * 1 + 3;
            a = s;
        }

        private static void LoadAndClearFocus(ref int a, ref int b, ref int c, UcMyGoals d)
        {
            d.LoadMyData();
            // Clearing ActiveControl means no text box takes focus or shows a selection when the
            // panel opens with loaded values.
            d.ActiveControl = null;

            b = 0;
        }

        private static void RestartDebounceTimer(ref int a, ref int b, ref int c, UcMyGoals d)
        {
            d.debounceTimer.Stop();
            d.debounceTimer.Start();

            b = 0;
        }

        private Label label6;
        private Label label7;
        public Panel panel8;
        private static void SkipStepD(ref int a, ref int b, ref int c, ref TextBox d, ref object e, ref int f, object g, UcMyGoals h)
        {
            b = 0;
        }

        private Panel panel6;
        private static void SkipStep(ref int a, ref int b, ref int c)
        {
            b = 0;
        }

        private static void DisposeBase(ref int a, ref int b, ref int c, bool d, UcMyGoals e)
        {
            e.DisposeControl(d);

            b = 0;
        }

        private Label label8;
        private Label label9;
        private PictureBox pictureBox4;
        public Panel panel9;
        private FlowLayoutPanel flowLayoutPanel3;
        private Label label3;
        private Label lblStatus;
        private ErrorProvider errorProvider;
        private static void StripAndRestartTimerC(ref int a, ref int b, ref int c, ref TextBox d, ref object e, ref int f, object g, UcMyGoals h)
        {
            int r = d.SelectionStart;
            f = r;
            d.Text = string.Concat(d.Text.Where(CharFilters.FilterA ?? (CharFilters.FilterA = CharFilters.Instance.IsAllowedCharA)));
            d.SelectionStart = f;
            h.debounceTimer.Stop();
            h.debounceTimer.Start();

            b = 0;
        }

        private Panel panel12;
        private PictureBox pictureBox5;
        private Label label10;
        private Label label11;
        public Panel panel10;
        private Panel panel13;
        private PictureBox pictureBox6;
        public Panel panel11;
        private static void FourthBoxCastSender(ref int a, ref int b, ref int c, ref TextBox d, ref object e, ref int f, object g, UcMyGoals h)
        {
            TextBox r = g as TextBox;
            d = r;
            int x;
            if (d is null) x = 0; else
            {
                x = 1;
            }

            int s = x * 1 + 18;
            a = s;
        }

        private static void FourthBoxCheckEmpty(ref int a, ref int b, ref int c, ref TextBox d, ref object e, ref int f, object g, UcMyGoals h)
        {
            string r = d.Text;
            object s = new char[] { };
            e = s;
            int x;
            if (r == new string((char[])e)) x = 0; else
            {
                x = 1;
            }

            int t = x * 1 + 20;
            a = t;
        }

        private Panel panel3;
        private PictureBox pictureBox7;
        private static void StripAndRestartTimerD(ref int a, ref int b, ref int c, ref TextBox d, ref object e, ref int f, object g, UcMyGoals h)
        {
            int r = d.SelectionStart;
            f = r;
            d.Text = string.Concat(d.Text.Where(CharFilters.FilterC ?? (CharFilters.FilterC = CharFilters.Instance.IsAllowedCharC)));
            d.SelectionStart = f;
            h.debounceTimer.Stop();
            h.debounceTimer.Start();

            b = 0;
        }

        private static void ThirdBoxCheckEmpty(ref int a, ref int b, ref int c, ref TextBox d, ref object e, ref int f, object g, UcMyGoals h)
        {
            string r = d.Text;
            object s = new char[] { };
            e = s;
            int x;
            if (r == new string((char[])e)) x = 0; else
            {
                x = 1;
            }

            int t = x * 1 + 15;
            a = t;
        }

        private static nint[] StateHandles;
        private static void FifthBoxCastSender(ref int a, ref int b, ref int c, ref TextBox d, ref object e, ref int f, object g, UcMyGoals h)
        {
            TextBox r = g as TextBox;
            d = r;
            int x;
            if (d is null) x = 0; else
            {
                x = 1;
            }

            int s = x * 1 + 23;
            a = s;
        }

        private static void StripAndRestartTimerE(ref int a, ref int b, ref int c, ref TextBox d, ref object e, ref int f, object g, UcMyGoals h)
        {
            int r = d.SelectionStart;
            f = r;
            d.Text = string.Concat(d.Text.Where(CharFilters.FilterB ?? (CharFilters.FilterB = CharFilters.Instance.IsAllowedCharB)));
            d.SelectionStart = f;
            h.debounceTimer.Stop();
            h.debounceTimer.Start();

            b = 0;
        }

        private static void FifthBoxCheckEmpty(ref int a, ref int b, ref int c, ref TextBox d, ref object e, ref int f, object g, UcMyGoals h)
        {
            string r = d.Text;
            object s = new char[] { };
            e = s;
            int x;
            if (r == new string((char[])e)) x = 0; else
            {
                x = 1;
            }

            int t = x * 1 + 25;
            a = t;
        }

        private static void FillFromLoggedUser(ref int a, ref int b, ref int c, ref loggedUser d, ref int e, UcMyGoals f)
        {
            // The values come from the shared logged-in user object. The same Id is reused when
            // the edited copy is validated.
            loggedUser r = staticCl.loggedUserObj;
            d = r;
            int x = d.MaxApplicationCount;
            e = x;
            // Each int limit is shown as its decimal string. The same strings are parsed back by
            // Convert.ToInt32 when the input is validated.
            f.txtMaxApplicationCount.Text = e + "";
            x = d.ProductivityPercentMinLimit;
            e = x;
            f.txtProductivityPercentMin.Text = e + "";
            x = d.MinTotHrPerDayLimit;
            e = x;
            f.txtMinHoursPerDay.Text = e + "";
            x = d.MinTotalHrPerWeekLimit;
            e = x;
            f.txtMinHoursPerWeek.Text = e + "";
            x = d.MinTotalHrPerMonthLimit;
            e = x;
            f.txtMinHoursPerMonth.Text = e + "";
            // The checkbox is set last. Together with the five boxes it mirrors every field that
            // validation reads back.
            f.chkFlashMotivational.Checked = d.FlashMotivational;

            b = 0;
        }

        private static void SkipStepE(ref int a, ref int b, ref int c, ref TextBox d, ref object e, ref int f, object g, UcMyGoals h)
        {
            b = 0;
        }

        private static void ResetMaxApplicationCountAndRestartTimer(ref int a, ref int b, ref int c, ref TextBox d, ref object e, ref int f, object g, UcMyGoals h)
        {
            // An emptied box gets loggedUser's default for MaxApplicationCount.
            TextBox r = d;
            r.Text = "10";
            int x = d.SelectionStart;
            f = x;
            d.Text = string.Concat(d.Text.Where(CharFilters.FilterD ?? (CharFilters.FilterD = CharFilters.Instance.IsAllowedCharD)));
            d.SelectionStart = f;
            h.debounceTimer.Stop();
            h.debounceTimer.Start();

            b = 0;
        }

        private static void ResetProductivityPercentAndRestartTimer(ref int a, ref int b, ref int c, ref TextBox d, ref object e, ref int f, object g, UcMyGoals h)
        {
            // An emptied box gets loggedUser's default for ProductivityPercentMinLimit.
            TextBox r = d;
            r.Text = "50";
            int x = d.SelectionStart;
            f = x;
            d.Text = string.Concat(d.Text.Where(CharFilters.FilterE ?? (CharFilters.FilterE = CharFilters.Instance.IsAllowedCharE)));
            d.SelectionStart = f;
            h.debounceTimer.Stop();
            h.debounceTimer.Start();

            b = 0;
        }

        private static void ResetHoursPerWeekAndRestartTimer(ref int a, ref int b, ref int c, ref TextBox d, ref object e, ref int f, object g, UcMyGoals h)
        {
            // An emptied box gets loggedUser's default for MinTotalHrPerWeekLimit.
            TextBox r = d;
            r.Text = "30";
            int x = d.SelectionStart;
            f = x;
            d.Text = string.Concat(d.Text.Where(CharFilters.FilterC ?? (CharFilters.FilterC = CharFilters.Instance.IsAllowedCharC)));
            d.SelectionStart = f;
            h.debounceTimer.Stop();
            h.debounceTimer.Start();

            b = 0;
        }

        private static void ResetHoursPerMonthAndRestartTimer(ref int a, ref int b, ref int c, ref TextBox d, ref object e, ref int f, object g, UcMyGoals h)
        {
            // An emptied box gets loggedUser's default for MinTotalHrPerMonthLimit.
            TextBox r = d;
            r.Text = "120";
            int x = d.SelectionStart;
            f = x;
            d.Text = string.Concat(d.Text.Where(CharFilters.FilterB ?? (CharFilters.FilterB = CharFilters.Instance.IsAllowedCharB)));
            d.SelectionStart = f;
            h.debounceTimer.Stop();
            h.debounceTimer.Start();

            b = 0;
        }

        static UcMyGoals() => InitStateHandles();

        [global::System.Serializable]
        private sealed partial class CharFilters
        {
            public static UcMyGoals.CharFilters Instance;

            public static Func<char, bool> FilterA;

            public static Func<char, bool> FilterB;

            public static Func<char, bool> FilterC;

            public static Func<char, bool> FilterD;

            public static Func<char, bool> FilterE;
            private static void InitInstance(ref int a, ref int b, ref int c)
            {
                // The single instance supplies the IsAllowedChar methods that the cached filter
                // delegates bind to.
                Instance = new UcMyGoals.CharFilters();
                b = 2;
            }

            private static nint[] MethodHandles;
        }

        [StructLayout(LayoutKind.Auto)]
        private partial struct SaveGoalsStateMachine : IAsyncStateMachine
        {

            public int State;

            public AsyncVoidMethodBuilder Builder;

            public UcMyGoals Owner;
            private NirvanaDbContext DbContext;
            private TaskAwaiter Awaiter;
            private static void JumpToAfterSaveA(ref int a, ref int b, ref int c, Exception d, ref int e, ref UcMyGoals f, ref DateTime g, ref object h, ref TaskAwaiter i, ref Exception j, ref UcMyGoals.SaveGoalsStateMachine k)
            {
                b = 27;
                c = 22;
            }

            private static void CompleteSuccess(ref int a, ref int b, ref int c, Exception d, ref int e, ref UcMyGoals f, ref DateTime g, ref object h, ref TaskAwaiter i, ref Exception j, ref UcMyGoals.SaveGoalsStateMachine k)
            {
                // -2 is the finished state. After SetResult, no further step may touch Builder.
                k.State = -2;
                k.Builder.SetResult();

                b = 26;
            }

            private static void SetBuilderStateMachine(ref int a, ref int b, ref int c, ref UcMyGoals.SaveGoalsStateMachine d, IAsyncStateMachine e)
            {
                d.Builder.SetStateMachine(e);

                b = 0;
            }

            private static void JumpToReturn(ref int a, ref int b, ref int c, Exception d, ref int e, ref UcMyGoals f, ref DateTime g, ref object h, ref TaskAwaiter i, ref Exception j, ref UcMyGoals.SaveGoalsStateMachine k)
            {
                b = 26;
            }

            private static void JumpToDisposeEnd(ref int a, ref int b, ref int c, Exception d, ref int e, ref UcMyGoals f, ref DateTime g, ref object h, ref TaskAwaiter i, ref Exception j, ref UcMyGoals.SaveGoalsStateMachine k)
            {
                b = 30;
            }

            private static void CreateDbContext(ref int a, ref int b, ref int c, Exception d, ref int e, ref UcMyGoals f, ref DateTime g, ref object h, ref TaskAwaiter i, ref Exception j, ref UcMyGoals.SaveGoalsStateMachine k)
            {
                // A new context is created for every save and disposed afterwards. No tracked
                // entities carry over between saves.
                k.DbContext = new NirvanaDbContext();

                a = 4;
            }

            private static void DisposeDbContext(ref int a, ref int b, ref int c, Exception d, ref int e, ref UcMyGoals f, ref DateTime g, ref object h, ref TaskAwaiter i, ref Exception j, ref UcMyGoals.SaveGoalsStateMachine k)
            {
                k.DbContext.Dispose();

                b = 30;
            }

            private static void LoadLocals(ref int a, ref int b, ref int c, Exception d, ref int e, ref UcMyGoals f, ref DateTime g, ref object h, ref TaskAwaiter i, ref Exception j, ref UcMyGoals.SaveGoalsStateMachine k)
            {
                // State and Owner are copied into locals for this pass. Steps compare the local
                // copy e, and it must stay in step with k.State when either changes.
                int r = k.State;
                e = r;
                UcMyGoals s = k.Owner;
                f = s;

                a = 1;
            }

            private static void ClearStatusAfterAwait(ref int a, ref int b, ref int c, Exception d, ref int e, ref UcMyGoals f, ref DateTime g, ref object h, ref TaskAwaiter i, ref Exception j, ref UcMyGoals.SaveGoalsStateMachine k)
            {
                // Rethrows any failure from the awaited task before the status label is cleared.
                i.GetResult();
                System.Windows.Forms.Label r = f.lblStatus;
                object s = new char[] { };
                h = s;
                r.Text = new string((char[])h);

                b = 27;
                c = 22;
            }

            private static void BranchOnStateSign(ref int a, ref int b, ref int c, Exception d, ref int e, ref UcMyGoals f, ref DateTime g, ref object h, ref TaskAwaiter i, ref Exception j, ref UcMyGoals.SaveGoalsStateMachine k)
            {
                int r;
                if (e >= 0) r = 0; else
                {
                    r = 1;
                }

                // When State is 0 or more (resuming) this gives (0-1)*-1*2+19 = 21. When State is
                // -1 (first run) it gives 19.
                int s = ((r + -1) * -1) * 2 + 19;
                a = s;
            }

            private static void ResumeAndClearStatus(ref int a, ref int b, ref int c, Exception d, ref int e, ref UcMyGoals f, ref DateTime g, ref object h, ref TaskAwaiter i, ref Exception j, ref UcMyGoals.SaveGoalsStateMachine k)
            {
                TaskAwaiter r = k.Awaiter;
                i = r;
                // The stored awaiter is cleared after it is read, so the struct no longer holds
                // the finished task. State returns to -1 (running) before GetResult can throw.
                k.Awaiter = default(TaskAwaiter);
                int s = -1;
                e = s;
                k.State = s;
                // GetResult rethrows any exception from the awaited task. The status label is
                // cleared only after a successful wait.
                i.GetResult();
                System.Windows.Forms.Label u = f.lblStatus;
                object v = new char[] { };
                h = v;
                u.Text = new string((char[])h);

                b = 27;
                c = 22;
            }

            private static void ClearStatusAndRefreshUi(ref int a, ref int b, ref int c, Exception d, ref int e, ref UcMyGoals f, ref DateTime g, ref object h, ref TaskAwaiter i, ref Exception j, ref UcMyGoals.SaveGoalsStateMachine k)
            {
                i.GetResult();
                System.Windows.Forms.Label r = f.lblStatus;
                object s = new char[] { };
                h = s;
                r.Text = new string((char[])h);
                // After the status clears, the rest of the UI refreshes so that it reflects the
                // newly saved goals.
                UiUpdater.RefreshUiDelegate.Invoke();

                a = 17;
            }

            private static void ReleaseDbContext(ref int a, ref int b, ref int c, Exception d, ref int e, ref UcMyGoals f, ref DateTime g, ref object h, ref TaskAwaiter i, ref Exception j, ref UcMyGoals.SaveGoalsStateMachine k)
            {
                // The field is set to null after disposal, so the null check cannot dispose the
                // context twice.
                k.DbContext = null;
                b = 27;
                c = 24;
            }

            private static nint[] StateHandles;
            private static void JumpToAfterSaveB(ref int a, ref int b, ref int c, Exception d, ref int e, ref UcMyGoals f, ref DateTime g, ref object h, ref TaskAwaiter i, ref Exception j, ref UcMyGoals.SaveGoalsStateMachine k)
            {
                b = 27;
                c = 24;
            }

            private static void BranchOnLoadingComplete(ref int a, ref int b, ref int c, Exception d, ref int e, ref UcMyGoals f, ref DateTime g, ref object h, ref TaskAwaiter i, ref Exception j, ref UcMyGoals.SaveGoalsStateMachine k)
            {
                int r;
                // Step 8 runs only after the initial load is done and step 7 runs otherwise. Saves
                // fired while the fields are first being filled are kept apart this way.
                if (staticCl.LoadingComplete) r = 1; else
                {
                    r = 0;
                }

                int s = r * 1 + 7;
                a = s;
            }

            private static void ValidateInput(ref int a, ref int b, ref int c, Exception d, ref int e, ref UcMyGoals f, ref DateTime g, ref object h, ref TaskAwaiter i, ref Exception j, ref UcMyGoals.SaveGoalsStateMachine k)
            {
                int n;
                if (ValidationHelper.IsValidEntity(new loggedUser
                {

                    Id = staticCl.loggedUserObj.Id,
                    MaxApplicationCount = Convert.ToInt32(f.txtMaxApplicationCount.Text),
                    ProductivityPercentMinLimit = Convert.ToInt32(f.txtProductivityPercentMin.Text),
                    MinTotHrPerDayLimit = Convert.ToInt32(f.txtMinHoursPerDay.Text),
                    MinTotalHrPerWeekLimit = Convert.ToInt32(f.txtMinHoursPerWeek.Text),
                    MinTotalHrPerMonthLimit = Convert.ToInt32(f.txtMinHoursPerMonth.Text),
                    FlashMotivational = f.chkFlashMotivational.Checked
                }).Item1) n = 0; else
                {
                    n = 1;
                }

                // a becomes 9 when the goals pass validation and 13 when they fail. Item1 of the
                // returned tuple is the pass or fail flag. Convert.ToInt32 throws FormatException
                // on empty or non-numeric text and OverflowException above int.MaxValue. That is
                // why the empty-box steps put a value back before the timer can reach this point.
                int r = n * 4 + 9;
                a = r;
            }

            private static void BranchOnStateOne(ref int a, ref int b, ref int c, Exception d, ref int e, ref UcMyGoals f, ref DateTime g, ref object h, ref TaskAwaiter i, ref Exception j, ref UcMyGoals.SaveGoalsStateMachine k)
            {
                int r;
                if (e == 1) r = 1; else
                {
                    r = 0;
                }

                // State 1, meaning the second await, leads to step 15. Any other state leads to
                // step 6.
                int s = r * 9 + 6;
                a = s;
            }

            private static void BranchOnDbContextNull(ref int a, ref int b, ref int c, Exception d, ref int e, ref UcMyGoals f, ref DateTime g, ref object h, ref TaskAwaiter i, ref Exception j, ref UcMyGoals.SaveGoalsStateMachine k)
            {
                int n;
                // A non-null context leads to step 20, where it is disposed. A null one leads to
                // step 21, which skips disposal.
                if (!(k.DbContext is null)) n = 0; else
                {
                    n = 1;
                }

                int r = n * 1 + 20;
                a = r;
            }

            private static void AwaitFirst(ref int a, ref int b, ref int c, Exception d, ref int e, ref UcMyGoals f, ref DateTime g, ref object h, ref TaskAwaiter i, ref Exception j, ref UcMyGoals.SaveGoalsStateMachine k)
            {
                int r = 0;
                e = r;
                // State is recorded as 0 before the continuation is registered. If the task has
                // already finished, the callback can run at once, and resumption must then find
                // the right state and awaiter.
                k.State = r;
                // The awaiter lives in the struct so that it survives while the method is
                // suspended. The resume step reads it back from here.
                k.Awaiter = i;
                k.Builder.AwaitUnsafeOnCompleted(ref i, ref k);

                b = 27;
                c = 25;
            }

            private static void JumpToState4(ref int a, ref int b, ref int c, Exception d, ref int e, ref UcMyGoals f, ref DateTime g, ref object h, ref TaskAwaiter i, ref Exception j, ref UcMyGoals.SaveGoalsStateMachine k)
            {
                a = 4;
            }

            private static void BranchOnStateZero(ref int a, ref int b, ref int c, Exception d, ref int e, ref UcMyGoals f, ref DateTime g, ref object h, ref TaskAwaiter i, ref Exception j, ref UcMyGoals.SaveGoalsStateMachine k)
            {

                int n;
                if (!(e == 0)) n = 0; else
                {
                    n = 1;
                }

                // State 0, meaning the first await, leads to step 11. Any other state leads to
                // step 5.
                int r = n * 6 + 5;
                a = r;
            }

            private static void BranchOnResumeState(ref int a, ref int b, ref int c, Exception d, ref int e, ref UcMyGoals f, ref DateTime g, ref object h, ref TaskAwaiter i, ref Exception j, ref UcMyGoals.SaveGoalsStateMachine k)
            {
                int r;
                // The unsigned cast folds two tests into one. States 0 and 1, the suspended
                // awaits, give 0 or 1 and lead to step 3. State -1, a fresh start, becomes
                // 4294967295 and leads to step 2.
                if (((uint)e) <= 1U) r = 0; else
                {
                    r = 1;
                }

                // A resume gives step 3 and a fresh start gives step 2.
                int s = ((r + -1) * -1) * 1 + 2;
                a = s;
            }

            private static void AwaitSecond(ref int a, ref int b, ref int c, Exception d, ref int e, ref UcMyGoals f, ref DateTime g, ref object h, ref TaskAwaiter i, ref Exception j, ref UcMyGoals.SaveGoalsStateMachine k)
            {
                int r = 1;
                e = r;
                // Same order as the first await, but State 1 marks this as the second suspension
                // point.
                k.State = r;
                k.Awaiter = i;
                k.Builder.AwaitUnsafeOnCompleted(ref i, ref k);

                b = 27;
                c = 25;
            }

            private static void ResumeAndRefreshUi(ref int a, ref int b, ref int c, Exception d, ref int e, ref UcMyGoals f, ref DateTime g, ref object h, ref TaskAwaiter i, ref Exception j, ref UcMyGoals.SaveGoalsStateMachine k)
            {
                TaskAwaiter r = k.Awaiter;
                i = r;
                k.Awaiter = default(TaskAwaiter);
                int s = -1;
                e = s;
                k.State = s;
                i.GetResult();
                System.Windows.Forms.Label u = f.lblStatus;
                object v = new char[] { };
                h = v;
                u.Text = new string((char[])h);
                UiUpdater.RefreshUiDelegate.Invoke();

                a = 17;
            }

            private static void CompleteWithException(ref int a, ref int b, ref int c, Exception d, ref int e, ref UcMyGoals f, ref DateTime g, ref object h, ref TaskAwaiter i, ref Exception j, ref UcMyGoals.SaveGoalsStateMachine k)
            {
                Exception r = d;
                j = r;
                k.State = -2;
                // With an async void builder, the exception is not handed to a caller. It is
                // raised on the captured synchronization context, which here is the UI thread.
                // State -2 marks the machine as finished either way.
                k.Builder.SetException(j);

                b = 27;
                c = 25;
            }

            private static void SaveAndShowSaved(ref int a, ref int b, ref int c, Exception d, ref int e, ref UcMyGoals f, ref DateTime g, ref object h, ref TaskAwaiter i, ref Exception j, ref UcMyGoals.SaveGoalsStateMachine k)
            {
                // The valid goals go into the shared logged-in user, which keeps its other fields,
                // and that row is written back.
                loggedUser r = staticCl.loggedUserObj;
                r.MaxApplicationCount = Convert.ToInt32(f.txtMaxApplicationCount.Text);
                r.ProductivityPercentMinLimit = Convert.ToInt32(f.txtProductivityPercentMin.Text);
                r.MinTotHrPerDayLimit = Convert.ToInt32(f.txtMinHoursPerDay.Text);
                r.MinTotalHrPerWeekLimit = Convert.ToInt32(f.txtMinHoursPerWeek.Text);
                r.MinTotalHrPerMonthLimit = Convert.ToInt32(f.txtMinHoursPerMonth.Text);
                r.FlashMotivational = f.chkFlashMotivational.Checked;
                k.DbContext.LoggedUsers.Update(r);
                k.DbContext.SaveChanges();
                g = DateTime.Now;
                f.lblStatus.Text = "Goals saved at " + g.ToString("T");
                f.errorProvider.Clear();
                // The status stays for a moment before it is cleared.
                i = Task.Delay(2000).GetAwaiter();
                int n;
                if (i.IsCompleted) n = 1; else
                {
                    n = 0;
                }

                int s = n * 2 + 10;
                a = s;
            }

            private static void ShowWhyRefused(ref int a, ref int b, ref int c, Exception d, ref int e, ref UcMyGoals f, ref DateTime g, ref object h, ref TaskAwaiter i, ref Exception j, ref UcMyGoals.SaveGoalsStateMachine k)
            {
                // Nothing is saved; the status shows the validator's messages for the same values,
                // and each box whose goal fails its annotation is marked with its reason.
                var refused = new loggedUser
                {
                    MaxApplicationCount = Convert.ToInt32(f.txtMaxApplicationCount.Text),
                    ProductivityPercentMinLimit = Convert.ToInt32(f.txtProductivityPercentMin.Text),
                    MinTotHrPerDayLimit = Convert.ToInt32(f.txtMinHoursPerDay.Text),
                    MinTotalHrPerWeekLimit = Convert.ToInt32(f.txtMinHoursPerWeek.Text),
                    MinTotalHrPerMonthLimit = Convert.ToInt32(f.txtMinHoursPerMonth.Text)
                };
                f.lblStatus.Text = "Goals not saved: " + ValidationHelper.IsValidEntity(refused).Item2;
                var results = new List<ValidationResult>();
                Validator.TryValidateObject(refused, new ValidationContext(refused), results, true);
                foreach (var goal in f.controlMap)
                {
                    f.errorProvider.SetError(goal.Value, string.Join("\n", results.Where(r => r.MemberNames.Contains(goal.Key)).Select(r => r.ErrorMessage)));
                }

                i = Task.Delay(2000).GetAwaiter();
                int n;
                if (i.IsCompleted) n = 1; else
                {
                    n = 0;
                }

                int s = n * 2 + 14;
                a = s;
            }

            static SaveGoalsStateMachine() => InitStateHandles();
        }
    }
}
