using ObreLia.Model;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;

namespace ObreLia.CustomControl
{
    public unsafe partial class UcMyGoals
    {
        public UcMyGoals()
        {
            // This must come first. It creates components and the text boxes that the timer and
            // the map below capture; if those were built earlier, they would hold null.
            InitializeComponent();
            // The timer exists before LoadMyData sets the first Text: every TextChanged restarts it.
            debounceTimer = new Timer(components) { Interval = 1000 };
            // A burst of typing gives one tick, one second after the last change, because each
            // change restarts the 1000 ms count.
            debounceTimer.Tick += DebounceTimer_Tick;
            // Keys come from nameof on loggedUser's properties, so renaming a property renames its
            // key here too.
            controlMap = new Dictionary<string, Control>
            {
                [nameof(loggedUser.MaxApplicationCount)] = txtMaxApplicationCount,
                [nameof(loggedUser.ProductivityPercentMinLimit)] = txtProductivityPercentMin,
                [nameof(loggedUser.MinTotHrPerDayLimit)] = txtMinHoursPerDay,
                [nameof(loggedUser.MinTotalHrPerWeekLimit)] = txtMinHoursPerWeek,
                [nameof(loggedUser.MinTotalHrPerMonthLimit)] = txtMinHoursPerMonth,
            };
        }

        /// <summary>Runs a one-step handler (Load, debounce tick, checkbox) from its state; code 0 returns.</summary>
        private void RunHandler(int state)
        {
            int exit, resume = 0;
            // exit is reset before each step, so a step that sets no code keeps looping at the
            // state it chose; only code 0 ends the run.
            do { exit = -1; ((delegate*<ref int, ref int, ref int, UcMyGoals, void>)StateHandles[state])(ref state, ref exit, ref resume, this); } while (exit != 0);
        }

        /// <summary>Runs a box's TextChanged chain (cast, empty check, default or filter) from its entry state.</summary>
        private void RunBoxHandler(int state, object sender)
        {
            int exit, resume = 0, caret = 0;
            TextBox box = null;
            object scratch = null;
            // box, scratch and caret are fresh for each event and carry what one step leaves for
            // the next within that event.
            do { exit = -1; ((delegate*<ref int, ref int, ref int, ref TextBox, ref object, ref int, object, UcMyGoals, void>)StateHandles[state])(ref state, ref exit, ref resume, ref box, ref scratch, ref caret, sender, this); } while (exit != 0);
        }

        /// <summary>
        /// Each box owns five states from its entry (cast, skip, empty check, reset, strip), so
        /// entries stay five apart and must match InitStateHandles.
        /// </summary>
        private void txtMaxApplicationCount_TextChanged(object sender, EventArgs e) => RunBoxHandler(2, sender);

        private void txtProductivityPercentMin_TextChanged(object sender, EventArgs e) => RunBoxHandler(7, sender);

        private void txtMinHoursPerDay_TextChanged(object sender, EventArgs e) => RunBoxHandler(12, sender);

        private void txtMinHoursPerWeek_TextChanged(object sender, EventArgs e) => RunBoxHandler(17, sender);

        private void txtMinHoursPerMonth_TextChanged(object sender, EventArgs e) => RunBoxHandler(22, sender);

        /// <summary>Fills the boxes; their TextChanged started the pause, which is stopped: the first fill saves nothing.</summary>
        private void UcMyGoals_Load(object sender, EventArgs e)
        {
            RunHandler(1);
            debounceTimer.Stop();
        }

        /// <summary>
        /// State 27 stops the timer before saving; a WinForms timer left running would tick and
        /// save again every second.
        /// </summary>
        private void DebounceTimer_Tick(object sender, EventArgs e) => RunHandler(27);

        /// <summary>
        /// A checkbox change only restarts the pause, so the same tick that saves pending box edits
        /// saves it too.
        /// </summary>
        private void chkFlashMotivational_CheckedChanged(object sender, EventArgs e) => RunHandler(28);

        /// <summary>
        /// Outside Load, nothing stops the pause that the Text changes made here restart, so the
        /// debounce tick fires a second later.
        /// </summary>
        public void LoadMyData()
        {
            int state = 29, exit, resume = 0, value = 0;
            loggedUser user = null;
            do { exit = -1; ((delegate*<ref int, ref int, ref int, ref loggedUser, ref int, UcMyGoals, void>)StateHandles[state])(ref state, ref exit, ref resume, ref user, ref value, this); } while (exit != 0);
        }

        /// <summary>
        /// The call can return at the first await that has not finished (states 10 and 14);
        /// MoveNext runs the remaining steps later.
        /// </summary>
        private void SaveGoals()
        {
            int state = 30, exit, resume = 0;
            SaveGoalsStateMachine machine = default;
            do { exit = -1; ((delegate*<ref int, ref int, ref int, ref SaveGoalsStateMachine, UcMyGoals, void>)StateHandles[state])(ref state, ref exit, ref resume, ref machine, this); } while (exit != 0);
        }

        /// <summary>
        /// States 32-35 check disposing and components before disposing components, which holds the
        /// timer and the error provider, and then run the base Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            int state = 32, exit, resume = 0;
            do { exit = -1; ((delegate*<ref int, ref int, ref int, bool, UcMyGoals, void>)StateHandles[state])(ref state, ref exit, ref resume, disposing, this); } while (exit != 0);
        }

        /// <summary>The base control's Dispose, for the static dispose steps (a call to Dispose would re-enter the override).</summary>
        private void DisposeControl(bool disposing) => base.Dispose(disposing);

        /// <summary>
        /// States: 0 free (the constructor is written plainly), 1 Load, 2-26 the five boxes (entries
        /// 2/7/12/17/22), 27 debounce tick, 28 checkbox, 29 LoadMyData, 30 SaveGoals, 31 an empty
        /// method nothing calls, 32-35 Dispose.
        /// </summary>
        private static void InitStateHandles()
        {
            // Slot 0 stays empty: state 0 has no handler here and must never be dispatched.
            StateHandles = new nint[36];
            // Pointers are stored as nint, which drops their types. Each cast here must match the
            // cast in the loop that runs that state, and nothing checks that it does.
            StateHandles[1] = (nint)(delegate*<ref int, ref int, ref int, UcMyGoals, void>)&LoadAndClearFocus;
            // For a box with entry n: n casts the sender, n+1 is a skip, n+2 checks for empty, n+3
            // writes the default, and n+4 strips non-digits. For example, the percent box uses
            // 7-11.
            StateHandles[2] = (nint)(delegate*<ref int, ref int, ref int, ref TextBox, ref object, ref int, object, UcMyGoals, void>)&FirstBoxCastSender;
            StateHandles[3] = (nint)(delegate*<ref int, ref int, ref int, ref TextBox, ref object, ref int, object, UcMyGoals, void>)&SkipStepA;
            StateHandles[4] = (nint)(delegate*<ref int, ref int, ref int, ref TextBox, ref object, ref int, object, UcMyGoals, void>)&FirstBoxCheckEmpty;
            StateHandles[5] = (nint)(delegate*<ref int, ref int, ref int, ref TextBox, ref object, ref int, object, UcMyGoals, void>)&ResetMaxApplicationCountAndRestartTimer;
            StateHandles[6] = (nint)(delegate*<ref int, ref int, ref int, ref TextBox, ref object, ref int, object, UcMyGoals, void>)&StripAndRestartTimerA;
            StateHandles[7] = (nint)(delegate*<ref int, ref int, ref int, ref TextBox, ref object, ref int, object, UcMyGoals, void>)&SecondBoxCastSender;
            StateHandles[8] = (nint)(delegate*<ref int, ref int, ref int, ref TextBox, ref object, ref int, object, UcMyGoals, void>)&SkipStepB;
            StateHandles[9] = (nint)(delegate*<ref int, ref int, ref int, ref TextBox, ref object, ref int, object, UcMyGoals, void>)&SecondBoxCheckEmpty;
            StateHandles[10] = (nint)(delegate*<ref int, ref int, ref int, ref TextBox, ref object, ref int, object, UcMyGoals, void>)&ResetProductivityPercentAndRestartTimer;
            StateHandles[11] = (nint)(delegate*<ref int, ref int, ref int, ref TextBox, ref object, ref int, object, UcMyGoals, void>)&StripAndRestartTimerB;
            StateHandles[12] = (nint)(delegate*<ref int, ref int, ref int, ref TextBox, ref object, ref int, object, UcMyGoals, void>)&ThirdBoxCastSender;
            StateHandles[13] = (nint)(delegate*<ref int, ref int, ref int, ref TextBox, ref object, ref int, object, UcMyGoals, void>)&SkipStepC;
            StateHandles[14] = (nint)(delegate*<ref int, ref int, ref int, ref TextBox, ref object, ref int, object, UcMyGoals, void>)&ThirdBoxCheckEmpty;
            StateHandles[15] = (nint)(delegate*<ref int, ref int, ref int, ref TextBox, ref object, ref int, object, UcMyGoals, void>)&ResetHoursPerDayAndRestartTimer;
            StateHandles[16] = (nint)(delegate*<ref int, ref int, ref int, ref TextBox, ref object, ref int, object, UcMyGoals, void>)&StripAndRestartTimerC;
            StateHandles[17] = (nint)(delegate*<ref int, ref int, ref int, ref TextBox, ref object, ref int, object, UcMyGoals, void>)&FourthBoxCastSender;
            StateHandles[18] = (nint)(delegate*<ref int, ref int, ref int, ref TextBox, ref object, ref int, object, UcMyGoals, void>)&SkipStepD;
            StateHandles[19] = (nint)(delegate*<ref int, ref int, ref int, ref TextBox, ref object, ref int, object, UcMyGoals, void>)&FourthBoxCheckEmpty;
            StateHandles[20] = (nint)(delegate*<ref int, ref int, ref int, ref TextBox, ref object, ref int, object, UcMyGoals, void>)&ResetHoursPerWeekAndRestartTimer;
            StateHandles[21] = (nint)(delegate*<ref int, ref int, ref int, ref TextBox, ref object, ref int, object, UcMyGoals, void>)&StripAndRestartTimerD;
            StateHandles[22] = (nint)(delegate*<ref int, ref int, ref int, ref TextBox, ref object, ref int, object, UcMyGoals, void>)&FifthBoxCastSender;
            StateHandles[23] = (nint)(delegate*<ref int, ref int, ref int, ref TextBox, ref object, ref int, object, UcMyGoals, void>)&SkipStepE;
            StateHandles[24] = (nint)(delegate*<ref int, ref int, ref int, ref TextBox, ref object, ref int, object, UcMyGoals, void>)&FifthBoxCheckEmpty;
            StateHandles[25] = (nint)(delegate*<ref int, ref int, ref int, ref TextBox, ref object, ref int, object, UcMyGoals, void>)&ResetHoursPerMonthAndRestartTimer;
            StateHandles[26] = (nint)(delegate*<ref int, ref int, ref int, ref TextBox, ref object, ref int, object, UcMyGoals, void>)&StripAndRestartTimerE;
            StateHandles[27] = (nint)(delegate*<ref int, ref int, ref int, UcMyGoals, void>)&StopTimerAndSave;
            StateHandles[28] = (nint)(delegate*<ref int, ref int, ref int, UcMyGoals, void>)&RestartDebounceTimer;
            StateHandles[29] = (nint)(delegate*<ref int, ref int, ref int, ref loggedUser, ref int, UcMyGoals, void>)&FillFromLoggedUser;
            StateHandles[30] = (nint)(delegate*<ref int, ref int, ref int, ref SaveGoalsStateMachine, UcMyGoals, void>)&StartSaveStateMachine;
            StateHandles[31] = (nint)(delegate*<ref int, ref int, ref int, void>)&SkipStep;
            StateHandles[32] = (nint)(delegate*<ref int, ref int, ref int, bool, UcMyGoals, void>)&CheckDisposing;
            StateHandles[33] = (nint)(delegate*<ref int, ref int, ref int, bool, UcMyGoals, void>)&CheckComponents;
            StateHandles[34] = (nint)(delegate*<ref int, ref int, ref int, bool, UcMyGoals, void>)&DisposeComponents;
            StateHandles[35] = (nint)(delegate*<ref int, ref int, ref int, bool, UcMyGoals, void>)&DisposeBase;
        }

        private sealed partial class CharFilters
        {
            /// <summary>Runs InitInstance (state 0) until it returns with its code 2.</summary>
            static CharFilters()
            {
                // Only slot 0 exists, so InitInstance must not move to another state. Any
                // exception here surfaces as TypeInitializationException and leaves CharFilters
                // unusable afterwards.
                MethodHandles = new nint[] { (nint)(delegate*<ref int, ref int, ref int, void>)&InitInstance };
                int state = 0, exit, resume = 0;
                // Unlike the control's loops, this one ends on code 2, not 0.
                do { exit = -1; ((delegate*<ref int, ref int, ref int, void>)MethodHandles[state])(ref state, ref exit, ref resume); } while (exit != 2);
            }

            // The boxes are read back with Convert.ToInt32, so each keeps the ASCII digits only.
            internal bool IsHoursPerDayDigit(char c) => c >= '0' && c <= '9';

            /// <summary>
            /// These are range tests, not char.IsDigit, which also passes other scripts' digits
            /// that Convert.ToInt32 rejects. No minus sign passes, so no box takes a negative.
            /// </summary>
            internal bool IsHoursPerMonthDigit(char c) => c >= '0' && c <= '9';

            internal bool IsHoursPerWeekDigit(char c) => c >= '0' && c <= '9';

            internal bool IsMaxApplicationCountDigit(char c) => c >= '0' && c <= '9';

            internal bool IsProductivityPercentDigit(char c) => c >= '0' && c <= '9';
        }

        private partial struct SaveGoalsStateMachine
        {
            /// <summary>
            /// Runs from state 0. Codes: 26 returns, 27 leaves to state c (running the using's
            /// finally, 18-21, when leaving the inner try 4-17), 30 ends the finally. An exception in
            /// the outer try (1-22) runs the finally first if it came from the inner try, then the
            /// catch step 23.
            /// </summary>
            public void MoveNext()
            {
                int state = 0, exit, resume = 0, currentState = 0, target = 0;
                UcMyGoals goals = null;
                DateTime savedAt = default;
                object scratch = null;
                TaskAwaiter delayAwaiter = default;
                Exception error = null, caught = null, pending = null;
                while (true)
                {
                    // at keeps the state that ran, because the step may already have set state to
                    // the next one before returning or throwing.
                    int at = state;
                    exit = -1;
                    // The filter lets a throw from state 0 or 23-25 leave MoveNext unhandled.
                    try
                    {
                        ((delegate*<ref int, ref int, ref int, Exception, ref int, ref UcMyGoals, ref DateTime, ref object, ref TaskAwaiter, ref Exception, ref SaveGoalsStateMachine, void>)StateHandles[state])(ref state, ref exit, ref resume, error, ref currentState, ref goals, ref savedAt, ref scratch, ref delayAwaiter, ref caught, ref this);
                    }
                    catch (Exception x) when (at >= 1 && at <= 22)
                    {
                        // pending holds the exception while the finally runs; it is handed to step
                        // 23 when code 30 ends the finally.
                        if (at >= 4 && at <= 17) { pending = x; state = 18; }
                        else { error = x; state = 23; }
                        // This skips the code checks, because the throwing step may already have
                        // set exit.
                        continue;
                    }
                    // Codes other than 26, 27 and 30 continue at the state the step chose.
                    if (exit == 26) return;
                    if (exit == 27)
                    {
                        // Jumps that stay within 4-17 skip the finally. A step at 12 leaving for
                        // 24 runs 18-21 first, then reaches 24 on code 30.
                        if (at >= 4 && at <= 17 && (resume < 4 || resume > 17)) { target = resume; state = 18; }
                        else state = resume;
                    }
                    else if (exit == 30)
                    {
                        // With nothing pending, the finally closed a normal leave, so control goes
                        // on to target.
                        if (pending != null) { error = pending; pending = null; state = 23; }
                        else state = target;
                    }
                }
            }

            public void SetStateMachine(IAsyncStateMachine stateMachine)
            {
                // This runs only state 26 and ends on code 0, unlike MoveNext, where code 26
                // returns.
                int state = 26, exit, resume = 0;
                do { exit = -1; ((delegate*<ref int, ref int, ref int, ref SaveGoalsStateMachine, IAsyncStateMachine, void>)StateHandles[state])(ref state, ref exit, ref resume, ref this, stateMachine); } while (exit != 0);
            }

            /// <summary>States 0-25 MoveNext (9 and 13 written for the valid and invalid paths), 26 SetStateMachine.</summary>
            private static void InitStateHandles()
            {
                // This is the struct's own table, separate from the control's: 0-25 for MoveNext
                // and 26 for SetStateMachine.
                StateHandles = new nint[27];
                StateHandles[0] = (nint)(delegate*<ref int, ref int, ref int, Exception, ref int, ref UcMyGoals, ref DateTime, ref object, ref TaskAwaiter, ref Exception, ref SaveGoalsStateMachine, void>)&LoadLocals;
                StateHandles[1] = (nint)(delegate*<ref int, ref int, ref int, Exception, ref int, ref UcMyGoals, ref DateTime, ref object, ref TaskAwaiter, ref Exception, ref SaveGoalsStateMachine, void>)&BranchOnResumeState;
                StateHandles[2] = (nint)(delegate*<ref int, ref int, ref int, Exception, ref int, ref UcMyGoals, ref DateTime, ref object, ref TaskAwaiter, ref Exception, ref SaveGoalsStateMachine, void>)&CreateDbContext;
                StateHandles[3] = (nint)(delegate*<ref int, ref int, ref int, Exception, ref int, ref UcMyGoals, ref DateTime, ref object, ref TaskAwaiter, ref Exception, ref SaveGoalsStateMachine, void>)&ResumeInsideUsing;
                StateHandles[4] = (nint)(delegate*<ref int, ref int, ref int, Exception, ref int, ref UcMyGoals, ref DateTime, ref object, ref TaskAwaiter, ref Exception, ref SaveGoalsStateMachine, void>)&BranchOnFirstAwaitResume;
                StateHandles[5] = (nint)(delegate*<ref int, ref int, ref int, Exception, ref int, ref UcMyGoals, ref DateTime, ref object, ref TaskAwaiter, ref Exception, ref SaveGoalsStateMachine, void>)&BranchOnSecondAwaitResume;
                StateHandles[6] = (nint)(delegate*<ref int, ref int, ref int, Exception, ref int, ref UcMyGoals, ref DateTime, ref object, ref TaskAwaiter, ref Exception, ref SaveGoalsStateMachine, void>)&BranchOnLoadingComplete;
                StateHandles[7] = (nint)(delegate*<ref int, ref int, ref int, Exception, ref int, ref UcMyGoals, ref DateTime, ref object, ref TaskAwaiter, ref Exception, ref SaveGoalsStateMachine, void>)&ReturnBeforeLoadingComplete;
                StateHandles[8] = (nint)(delegate*<ref int, ref int, ref int, Exception, ref int, ref UcMyGoals, ref DateTime, ref object, ref TaskAwaiter, ref Exception, ref SaveGoalsStateMachine, void>)&ValidateInput;
                StateHandles[9] = (nint)(delegate*<ref int, ref int, ref int, Exception, ref int, ref UcMyGoals, ref DateTime, ref object, ref TaskAwaiter, ref Exception, ref SaveGoalsStateMachine, void>)&SaveAndShowSaved;
                StateHandles[10] = (nint)(delegate*<ref int, ref int, ref int, Exception, ref int, ref UcMyGoals, ref DateTime, ref object, ref TaskAwaiter, ref Exception, ref SaveGoalsStateMachine, void>)&AwaitFirst;
                StateHandles[11] = (nint)(delegate*<ref int, ref int, ref int, Exception, ref int, ref UcMyGoals, ref DateTime, ref object, ref TaskAwaiter, ref Exception, ref SaveGoalsStateMachine, void>)&ResumeAndRefreshUi;
                StateHandles[12] = (nint)(delegate*<ref int, ref int, ref int, Exception, ref int, ref UcMyGoals, ref DateTime, ref object, ref TaskAwaiter, ref Exception, ref SaveGoalsStateMachine, void>)&ClearStatusAndRefreshUi;
                StateHandles[13] = (nint)(delegate*<ref int, ref int, ref int, Exception, ref int, ref UcMyGoals, ref DateTime, ref object, ref TaskAwaiter, ref Exception, ref SaveGoalsStateMachine, void>)&ShowWhyRefused;
                StateHandles[14] = (nint)(delegate*<ref int, ref int, ref int, Exception, ref int, ref UcMyGoals, ref DateTime, ref object, ref TaskAwaiter, ref Exception, ref SaveGoalsStateMachine, void>)&AwaitSecond;
                StateHandles[15] = (nint)(delegate*<ref int, ref int, ref int, Exception, ref int, ref UcMyGoals, ref DateTime, ref object, ref TaskAwaiter, ref Exception, ref SaveGoalsStateMachine, void>)&ResumeAndClearStatus;
                StateHandles[16] = (nint)(delegate*<ref int, ref int, ref int, Exception, ref int, ref UcMyGoals, ref DateTime, ref object, ref TaskAwaiter, ref Exception, ref SaveGoalsStateMachine, void>)&ClearStatusAfterAwait;
                StateHandles[17] = (nint)(delegate*<ref int, ref int, ref int, Exception, ref int, ref UcMyGoals, ref DateTime, ref object, ref TaskAwaiter, ref Exception, ref SaveGoalsStateMachine, void>)&LeaveUsingAfterSave;
                // States 18-21 are the using's finally, reached on every leave from 4-17, whether
                // by jump or by throw.
                StateHandles[18] = (nint)(delegate*<ref int, ref int, ref int, Exception, ref int, ref UcMyGoals, ref DateTime, ref object, ref TaskAwaiter, ref Exception, ref SaveGoalsStateMachine, void>)&BranchOnStateSign;
                StateHandles[19] = (nint)(delegate*<ref int, ref int, ref int, Exception, ref int, ref UcMyGoals, ref DateTime, ref object, ref TaskAwaiter, ref Exception, ref SaveGoalsStateMachine, void>)&BranchOnDbContextNull;
                StateHandles[20] = (nint)(delegate*<ref int, ref int, ref int, Exception, ref int, ref UcMyGoals, ref DateTime, ref object, ref TaskAwaiter, ref Exception, ref SaveGoalsStateMachine, void>)&DisposeDbContext;
                StateHandles[21] = (nint)(delegate*<ref int, ref int, ref int, Exception, ref int, ref UcMyGoals, ref DateTime, ref object, ref TaskAwaiter, ref Exception, ref SaveGoalsStateMachine, void>)&JumpToDisposeEnd;
                StateHandles[22] = (nint)(delegate*<ref int, ref int, ref int, Exception, ref int, ref UcMyGoals, ref DateTime, ref object, ref TaskAwaiter, ref Exception, ref SaveGoalsStateMachine, void>)&ReleaseDbContext;
                StateHandles[23] = (nint)(delegate*<ref int, ref int, ref int, Exception, ref int, ref UcMyGoals, ref DateTime, ref object, ref TaskAwaiter, ref Exception, ref SaveGoalsStateMachine, void>)&CompleteWithException;
                StateHandles[24] = (nint)(delegate*<ref int, ref int, ref int, Exception, ref int, ref UcMyGoals, ref DateTime, ref object, ref TaskAwaiter, ref Exception, ref SaveGoalsStateMachine, void>)&CompleteSuccess;
                StateHandles[25] = (nint)(delegate*<ref int, ref int, ref int, Exception, ref int, ref UcMyGoals, ref DateTime, ref object, ref TaskAwaiter, ref Exception, ref SaveGoalsStateMachine, void>)&JumpToReturn;
                StateHandles[26] = (nint)(delegate*<ref int, ref int, ref int, ref SaveGoalsStateMachine, IAsyncStateMachine, void>)&SetBuilderStateMachine;
            }
        }
    }
}
