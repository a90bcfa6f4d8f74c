using System.Reflection;
using ObreLia.CustomControl;
using ObreLia.EF;
using ObreLia.Model;
using ObreLia.Utility;

namespace ObreLia.Tests
{
    public class GoalsTests
    {
        /// <summary>
        /// Reaches private members by name, so renaming them in UcMyGoals breaks these tests.
        /// </summary>
        private static T Field<T>(UcMyGoals goals, string name) =>
            (T)typeof(UcMyGoals).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(goals);

        private static void Tick(UcMyGoals goals) =>
            typeof(UcMyGoals).GetMethod("DebounceTimer_Tick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(goals, new object[] { goals, EventArgs.Empty });

        /// <summary>Inserts the user row, makes it the logged user and shows My Goals in a form; the test runs, then staticCl is reset.</summary>
        private static void WithGoals(bool loadingComplete, Action<UcMyGoals, Func<int>> test)
        {
            // The user row is inserted and then read back in a second context, so the logged user
            // holds the stored defaults.
            using (var db = new NirvanaDbContext()) { db.LoggedUsers.Add(new loggedUser { LoggedUserEmail = "a@b.c" }); db.SaveChanges(); }
            using (var db = new NirvanaDbContext()) staticCl.loggedUserObj = db.LoggedUsers.Single();
            int refreshes = 0;
            // Counts refreshes instead of running the real UI refresh.
            UiUpdater.RefreshUiDelegate = () => refreshes++;
            staticCl.LoadingComplete = loadingComplete;
            using var form = new Form();
            var goals = new UcMyGoals();
            try
            {
                form.Controls.Add(goals);
                form.Show();
                test(goals, () => refreshes);
            }
            finally
            {
                // Static state is reset even when the test fails, so later tests do not inherit
                // LoadingComplete or the counter.
                staticCl.LoadingComplete = false;
                UiUpdater.RefreshUiDelegate = null;
                staticCl.loggedUserObj = new loggedUser();
            }
        }

        /// <summary>Ticks the debounce timer, checks the status line, then pumps messages until the status clears.</summary>
        private static string SaveAndWait(UcMyGoals goals, string status)
        {
            var label = Field<Label>(goals, "lblStatus");
            Tick(goals);
            // The status is read straight after the tick, before any message is pumped, because it
            // clears itself later.
            var shown = label.Text;
            Assert.StartsWith(status, shown);
            // The status is only cleared while messages are pumped, for at most 10 seconds.
            MainWindow.PumpWhile(() => label.Text != "", 10);
            Assert.Equal("", label.Text);
            return shown;
        }

        private static loggedUser Stored()
        {
            using var db = new NirvanaDbContext();
            return db.LoggedUsers.Single();
        }

        [Fact]
        public void MyGoals_FirstOpenedFromTheStart_SavesNothing_ThenSavesTheTypedGoalsAfterThePause()
        {
            using var database = new TestDatabase();
            using var licence = new LicenceStandIn();
            using (var db = new NirvanaDbContext()) { db.LoggedUsers.Add(new loggedUser { LoggedUserEmail = "a@b.c" }); db.SaveChanges(); }
            using var window = new MainWindow();
            int refreshes = 0;
            // Wraps the existing delegate so the window still refreshes while the calls are
            // counted.
            var refresh = UiUpdater.RefreshUiDelegate;
            UiUpdater.RefreshUiDelegate = () => { refreshes++; refresh(); };

            window.Click("lblMyGoals");
            var goals = staticCl.ucMyGoalsObj;
            var label = Field<Label>(goals, "lblStatus");
            // Past the pause: the first fill shows no status.
            MainWindow.PumpWhile(() => label.Text == "", 1.5);
            Assert.Equal("", label.Text);
            // The defaults of a new user row.
            Assert.Equal(new[] { "10", "50", "6", "30", "120" },
                new[] { "txtMaxApplicationCount", "txtProductivityPercentMin", "txtMinHoursPerDay", "txtMinHoursPerWeek", "txtMinHoursPerMonth" }
                    .Select(n => Field<TextBox>(goals, n).Text));

            Field<TextBox>(goals, "txtMaxApplicationCount").Text = "12";
            Field<TextBox>(goals, "txtProductivityPercentMin").Text = "70";
            Field<TextBox>(goals, "txtMinHoursPerDay").Text = "8";
            Field<TextBox>(goals, "txtMinHoursPerWeek").Text = "40";
            Field<TextBox>(goals, "txtMinHoursPerMonth").Text = "160";
            Field<CheckBox>(goals, "chkFlashMotivational").Checked = true;

            // One pause saves all six changes together.
            SaveAndWait(goals, "Goals saved");

            var saved = Stored();
            Assert.Equal((12, 70, 8, 40, 160, true, "a@b.c"), (saved.MaxApplicationCount, saved.ProductivityPercentMinLimit,
                saved.MinTotHrPerDayLimit, saved.MinTotalHrPerWeekLimit, saved.MinTotalHrPerMonthLimit, saved.FlashMotivational, saved.LoggedUserEmail));
            // The in-memory user is updated along with the stored row.
            Assert.Equal(8, staticCl.loggedUserObj.MinTotHrPerDayLimit);
            // Exactly one refresh for one save.
            Assert.Equal(1, refreshes);
        }

        [Theory]
        [InlineData("txtMaxApplicationCount", "10")]
        [InlineData("txtProductivityPercentMin", "50")]
        [InlineData("txtMinHoursPerDay", "6")]
        [InlineData("txtMinHoursPerWeek", "30")]
        [InlineData("txtMinHoursPerMonth", "120")]
        public void Box_KeepsDigitsOnlyAndGetsItsDefaultWhenEmptied(string box, string defaultText)
        {
            // No database is needed: filtering and defaults act on the boxes alone.
            using var goals = new UcMyGoals();
            var text = Field<TextBox>(goals, box);

            // Every non-digit is dropped: "4a-2 x" becomes "42".
            text.Text = "4a-2 x";
            Assert.Equal("42", text.Text);
            // An emptied box gets its default back rather than staying empty.
            text.Text = "";
            Assert.Equal(defaultText, text.Text);
        }

        [Fact]
        public void OutOfRangeValue_IsRefusedWithTheReasonOnItsBox_AndNotSaved_UntilAValidOneClearsTheMark()
        {
            using var database = new TestDatabase();
            WithGoals(true, (goals, refreshes) =>
            {
                var errorProvider = Field<ErrorProvider>(goals, "errorProvider");
                var txtMinHoursPerDay = Field<TextBox>(goals, "txtMinHoursPerDay");
                // 25 hours is more than a day, so the value is out of range.
                txtMinHoursPerDay.Text = "25";

                // The reason names the property that failed.
                Assert.Contains("MinTotHrPerDayLimit", SaveAndWait(goals, "Goals not saved: "));

                Assert.Contains("MinTotHrPerDayLimit", errorProvider.GetError(txtMinHoursPerDay));
                Assert.Equal("", errorProvider.GetError(Field<TextBox>(goals, "txtMinHoursPerWeek")));
                // Nothing is written. The stored value, the in-memory user and the refresh count
                // all stay as they were.
                Assert.Equal(6, Stored().MinTotHrPerDayLimit);
                Assert.Equal(6, staticCl.loggedUserObj.MinTotHrPerDayLimit);
                Assert.Equal(0, refreshes());

                txtMinHoursPerDay.Text = "7";
                SaveAndWait(goals, "Goals saved");

                Assert.Equal("", errorProvider.GetError(txtMinHoursPerDay));
                Assert.Equal(7, Stored().MinTotHrPerDayLimit);
            });
        }

        [Fact]
        public void Tick_BeforeLoadingComplete_SavesNothing()
        {
            using var database = new TestDatabase();
            WithGoals(false, (goals, refreshes) =>
            {
                Field<TextBox>(goals, "txtMinHoursPerDay").Text = "8";

                // Ticks before loading completes must neither save nor show a status.
                Tick(goals);

                Assert.Equal("", Field<Label>(goals, "lblStatus").Text);
                Assert.Equal(6, Stored().MinTotHrPerDayLimit);
                Assert.Equal(6, staticCl.loggedUserObj.MinTotHrPerDayLimit);
            });
        }
    }
}
