using Microsoft.EntityFrameworkCore;
using ModelObreLia;
using ObreLia.Utility;

namespace ObreLia.Tests
{
    /// <summary>The trial and licence states against a fresh stand-in licence database.</summary>
    public sealed class LicenceTests : IDisposable
    {
        private readonly LicenceStandIn licence = new LicenceStandIn();

        public void Dispose() => licence.Dispose();

        /// <summary>
        /// The registration is keyed by this machine's MAC address and dated the given number of
        /// days ago.
        /// </summary>
        private static void RegisterTrial(int daysAgo)
        {
            using var db = new myDbContext();
            db.KANirvana_UsageRegistrations.Add(new KANirvana_UsageRegistration { MacId = chLic.GetMacAddress(), CreateTsUtc = DateTime.UtcNow.AddDays(-daysAgo), LastUseTsUtc = DateTime.UtcNow });
            db.SaveChanges();
        }

        [Fact]
        public void TheProgramsCheck_KeepsTheStandInsAnswer_AndTheMainWindowShowsItsLine()
        {
            using var database = new TestDatabase();
            // Both values are cleared, so the window's own check must set them.
            staticCl.TypeOfUserGetDetailsResponse = "";
            staticCl.dtLastTimeStatusShown = DateTime.MinValue;

            using var window = new MainWindow();

            // No registration exists, so the trial is still available.
            Assert.Equal("tryenabled", staticCl.TypeOfUserGetDetailsResponse);
            Assert.Equal("Your free trial is available.", window.Find<Label>("lblStatus").Text);
            Assert.True(staticCl.dtLastTimeStatusShown > DateTime.Now.AddMinutes(-1));
        }

        [Fact]
        public void AFailedCheck_LeavesTheAnswerAndItsLine()
        {
            RegisterTrial(8);
            Program.CheckLicence();
            using (var db = new myDbContext())
            {
                // Dropping the table makes the next check fail after a successful one.
                db.Database.ExecuteSqlRaw("DROP TABLE KANirvana_UsageRegistrations");
            }

            Assert.ThrowsAny<Exception>(Program.CheckLicence);

            // The failed check leaves the previous answer and its message in place.
            Assert.Equal("tryexpired", staticCl.TypeOfUserGetDetailsResponse);
            Assert.Equal("Your free trial has expired.", staticCl.MessageToShow);
        }

        /// <summary>
        /// Day 7 itself is not pinned down: 6 days is still in progress and 8 days has expired.
        /// </summary>
        [Theory]
        [InlineData(0, "tryinprogress")]
        [InlineData(6, "tryinprogress")]
        [InlineData(8, "tryexpired")]
        public void WithoutAKey_TheTrialLastsSevenDays(int daysAgo, string expected)
        {
            RegisterTrial(daysAgo);

            Assert.Equal(expected, chLic.GetDetails(""));
        }

        [Fact]
        public void AKeyWithNoSubscription_FallsBackToAThreeDayTrial()
        {
            // With no registration the trial is still available.
            Assert.Equal("tryenabled", chLic.GetDetails("SOME-KEY"));
            // Five days is past the three-day trial that applies when a key has no subscription.
            RegisterTrial(5);

            Assert.Equal("tryexpired", chLic.GetDetails("SOME-KEY"));
        }
    }
}
