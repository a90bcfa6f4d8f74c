using System.IO;
using Microsoft.EntityFrameworkCore;
using ObreLia.EF;

// The tests share the process-wide OBRELIA_DB setting and staticCl, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ObreLia.Tests
{
    /// <summary>Points OBRELIA_DB at a fresh SQLite file and migrates it, as the start does.</summary>
    public sealed class TestDatabase : IDisposable
    {
        public string Path { get; } = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "obrelia-test-" + Guid.NewGuid().ToString("N") + ".db");

        public TestDatabase()
        {
            Environment.SetEnvironmentVariable("OBRELIA_DB", Path);
            using var db = new NirvanaDbContext();
            db.Database.Migrate();
        }

        public void Dispose() => File.Delete(Path);
    }
}
