using System.Diagnostics;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;
using ObreLia.EF;
using ObreLia.Utility;

namespace ObreLia.Tests
{
    public class TrackingTests
    {
        /// <summary>
        /// The tracker records this process under its own name.
        /// </summary>
        private static readonly string ThisApp = Process.GetCurrentProcess().ProcessName;

        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts with empty lists.
        /// </summary>
        public TrackingTests() => ResetLists();

        /// <summary>Runs TrackMinute with a window of this process shown, never idle unless asked.</summary>
        private static void TrackWithWindow(int minIdleTime = int.MaxValue, bool locked = false)
        {
            // Gives this process a visible foreground window to be tracked.
            using var form = new Form { Text = "tracked" };
            form.Show();
            // Lets the window actually show before the minute is tracked.
            Application.DoEvents();
            // With int.MaxValue the idle limit is never reached; with 0 the minute counts as idle.
            staticCl.MinIdleTime = minIdleTime;
            staticCl.ScreenLockInForce = locked;
            try
            {
                ProgramCommonFn.TrackMinute();
            }
            finally
            {
                // These are static, so the defaults go back even when tracking throws.
                staticCl.MinIdleTime = 5;
                staticCl.ScreenLockInForce = false;
            }
        }

        private static void ResetLists()
        {
            staticCl.liExe = new List<string>();
            staticCl.liTabCount = new List<string>();
            staticCl.liTabCountUnique = new List<string>();
        }

        [Fact]
        public void TrackMinute_RecordsTheForegroundAppTheTaskbarAndANewExeDetail()
        {
            using var database = new TestDatabase();
            try
            {
                TrackWithWindow();

                using var db = new NirvanaDbContext();
                var active = db.ActiveApplications.Single();
                Assert.Equal(ThisApp, active.ExeName);
                // RoundedRecordTs is RecordTs cut down to the minute, e.g. 10:07:42.5 becomes
                // 10:07:00.
                Assert.Equal(active.RecordTs.AddTicks(-(active.RecordTs.Ticks % TimeSpan.TicksPerMinute)), active.RoundedRecordTs);
                var taskbar = db.TaskbarCounts.Single();
                Assert.Contains(ThisApp, staticCl.liTabCount);
                Assert.Equal(staticCl.liTabCount.Count, taskbar.AppInTaskbarCount);
                Assert.Equal(staticCl.liTabCount.Distinct().Count(), taskbar.AppInTaskbarUniqueCount);
                // Distinct keeps first-seen order, so the unique list must keep it as well.
                Assert.Equal(staticCl.liTabCount.Distinct(), staticCl.liTabCountUnique);
                Assert.Equal(ThisApp, db.ExeDetails.Single().ExeName);
                Assert.Equal(new[] { ThisApp }, staticCl.liExe);

                // Settings' table of the tracked applications and the list the start loads.
                var table = UtilityFn.GetExeDetailsTable();
                Assert.Equal(new[] { "Id", "ExeName", "IgnoreThisApp", "ProductivityClassification", "CategoryClassificationByUser", "CustomName" },
                    table.Columns.Cast<System.Data.DataColumn>().Select(c => c.ColumnName));
                Assert.Equal(typeof(bool), table.Columns["IgnoreThisApp"].DataType);
                // A NULL flag stays DBNull in the table and is not turned into false.
                Assert.Equal(DBNull.Value, table.Rows[0]["IgnoreThisApp"]);
                // Cleared so that LoadExeNames has to refill the list from the database.
                staticCl.liExe = new List<string>();
                UtilityFn.LoadExeNames();
                Assert.Equal(new[] { ThisApp }, staticCl.liExe);
            }
            finally
            {
                ResetLists();
            }
        }

        [Fact]
        public void TrackMinute_RecordsNothingWhenIdleOrLocked_AndLeavesOutIgnoredApps()
        {
            using var database = new TestDatabase();
            try
            {
                TrackWithWindow(minIdleTime: 0);
                TrackWithWindow(locked: true);
                using (var db = new NirvanaDbContext())
                    Assert.Equal(0, db.ActiveApplications.Count() + db.TaskbarCounts.Count() + db.ExeDetails.Count());

                using (var db = new NirvanaDbContext())
                {
                    db.ExeDetails.Add(new Model.ExeDetail { ExeName = ThisApp, IgnoreThisApp = true, ProductivityClassification = "Personal" });
                    db.SaveChanges();
                }
                TrackWithWindow();
                using (var db = new NirvanaDbContext())
                {
                    Assert.Empty(db.ActiveApplications);
                    // An app that is already known gets no second row.
                    Assert.Single(db.ExeDetails);
                    Assert.DoesNotContain(ThisApp, staticCl.liTabCount);
                    // The ignored app is left out of the list, but the taskbar count is still
                    // written.
                    Assert.Equal(staticCl.liTabCount.Count, db.TaskbarCounts.Single().AppInTaskbarCount);
                }
            }
            finally
            {
                ResetLists();
            }
        }

        [Theory]
        [InlineData("2024-05-15T10:07:42.5000000", DateTimeKind.Local, "2024-05-15T10:07:00")]
        [InlineData("2024-05-15T23:59:59.9990000", DateTimeKind.Utc, "2024-05-15T23:59:00")]
        public void RoundDateTime_DropsSecondsAndKeepsTheKind(string time, DateTimeKind kind, string expected)
        {
            var rounded = UtilityFn.RoundDateTime(DateTime.SpecifyKind(DateTime.Parse(time), kind));
            Assert.Equal(DateTime.Parse(expected), rounded);
            Assert.Equal(kind, rounded.Kind);
        }

        [Theory]
        [InlineData("2024-05-15T10:07:00", 15, "2024-05-15T10:15:00")]
        [InlineData("2024-05-15T10:07:30", 15, "2024-05-15T10:15:00")]
        [InlineData("2024-05-15T10:15:00", 15, "2024-05-15T10:30:00")]
        [InlineData("2024-05-15T23:50:00", 15, "2024-05-16T00:00:00")]
        public void RoundUpToNextInterval_AlwaysMovesToTheNextBoundary(string time, int minutes, string expected)
        {
            Assert.Equal(DateTime.Parse(expected), UtilityFn.RoundUpToNextInterval(DateTime.Parse(time), minutes));
        }

        [Fact]
        public void GetMacAddress_TakesTheFirstAdapterThatIsUpAndNeitherLoopbackNorTunnel()
        {
            // The adapter list is the machine's own, so the rule is checked against it.
            var chosen = NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(n => n.OperationalStatus == OperationalStatus.Up
                && n.NetworkInterfaceType != NetworkInterfaceType.Loopback && n.NetworkInterfaceType != NetworkInterfaceType.Tunnel);
            // With no matching adapter the result is an empty string.
            Assert.Equal(chosen?.GetPhysicalAddress().ToString() ?? "", UtilityFn.GetMacAddress());
        }

        [Fact]
        public void GetMachineIdentity_HashesTheMachineNameWhenWmiFails()
        {
            // Mono's WMI throws, so each look-up's catch gives "" and only the machine name is hashed.
            using var sha = SHA256.Create();
            // Lowercase hex of the SHA-256 of the UTF-8 machine name.
            string expected = string.Concat(sha.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName)).Select(b => b.ToString("x2")));
            Assert.Equal(expected, UtilityFn.GetMachineIdentity());
        }

        [Theory]
        [InlineData(494, 494)]
        [InlineData(495, 495)]
        [InlineData(496, 495)]
        public void LimitTo495Characters_CutsOnlyLongerText(int length, int expected)
        {
            // The last character is 'b', so a cut at 495 of 496 characters shows as its loss.
            string text = new string('a', length - 1) + "b";
            Assert.Equal(text.Substring(0, expected), UtilityFn.LimitTo495Characters(text));
        }
    }
}
