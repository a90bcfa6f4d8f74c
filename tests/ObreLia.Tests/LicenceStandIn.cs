using System.IO;
using Microsoft.Data.Sqlite;

namespace ObreLia.Tests
{
    /// <summary>Points OBRELIA_LICENCE_DB at a fresh SQLite file made from stubs/LicenceServer/licence.sql.</summary>
    public sealed class LicenceStandIn : IDisposable
    {
        /// <summary>
        /// A new file per instance, so no licence state carries over between tests.
        /// </summary>
        private readonly string path = Path.Combine(Path.GetTempPath(), "obrelia-licence-" + Guid.NewGuid().ToString("N") + ".db");

        public LicenceStandIn()
        {
            var script = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the output folder to the folder holding the script. If it is never
            // found, GetDirectoryName returns null and Path.Combine throws.
            while (!File.Exists(Path.Combine(script, "stubs", "LicenceServer", "licence.sql")))
            {
                script = Path.GetDirectoryName(script);
            }

            using var connection = new SqliteConnection("Data Source=" + path);
            connection.Open();
            using var command = connection.CreateCommand();
            command.CommandText = File.ReadAllText(Path.Combine(script, "stubs", "LicenceServer", "licence.sql"));
            // The whole script runs in one command.
            command.ExecuteNonQuery();
            // The variable is set only once the database is built, and Dispose clears it before
            // deleting the file.
            Environment.SetEnvironmentVariable("OBRELIA_LICENCE_DB", path);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("OBRELIA_LICENCE_DB", null);
            File.Delete(path);
        }
    }
}
