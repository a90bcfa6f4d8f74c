using System.IO;
using Microsoft.Data.Sqlite;
using ModelObreLia;
using ObreLia.Utility;

namespace ObreLia.Tests
{
    /// <summary>The trial and licence states against a fresh stand-in licence database.</summary>
    public sealed class LicenceTests : IDisposable
    {
        private readonly string path = Path.Combine(Path.GetTempPath(), "obrelia-licence-" + Guid.NewGuid().ToString("N") + ".db");

        public LicenceTests()
        {
            var script = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(script, "stubs", "LicenceServer", "licence.sql")))
            {
                script = Path.GetDirectoryName(script);
            }

            using var connection = new SqliteConnection("Data Source=" + path);
            connection.Open();
            using var command = connection.CreateCommand();
            command.CommandText = File.ReadAllText(Path.Combine(script, "stubs", "LicenceServer", "licence.sql"));
            command.ExecuteNonQuery();
            Environment.SetEnvironmentVariable("OBRELIA_LICENCE_DB", path);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("OBRELIA_LICENCE_DB", null);
            File.Delete(path);
        }

        private static void RegisterTrial(int daysAgo)
        {
            using var db = new myDbContext();
            db.KANirvana_UsageRegistrations.Add(new KANirvana_UsageRegistration { MacId = chLic.GetMacAddress(), CreateTsUtc = DateTime.UtcNow.AddDays(-daysAgo), LastUseTsUtc = DateTime.UtcNow });
            db.SaveChanges();
        }

        [Fact]
        public void TheProgramsCheck_KeepsTheStandInsAnswer()
        {
            staticCl.TypeOfUserGetDetailsResponse = "";

            Program.CheckLicence();

            Assert.Equal("tryenabled", staticCl.TypeOfUserGetDetailsResponse);
        }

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
            Assert.Equal("tryenabled", chLic.GetDetails("SOME-KEY"));
            RegisterTrial(5);

            Assert.Equal("tryexpired", chLic.GetDetails("SOME-KEY"));
        }
    }
}
