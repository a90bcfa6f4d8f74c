/*
 * OnConfiguring resolves DatabasePath, makes sure the file's folder exists, and points the context
 * at that SQLite file each time a context is configured.
 */
using Microsoft.EntityFrameworkCore;
using ObreLia.Model;
using System.Windows.Forms;

namespace ObreLia.EF
{
    /// <summary>
    /// Context with one set per tracked table, kept in the SQLite file that OBRELIA_DB names, or in
    /// the user's application-data folder.
    /// </summary>
    public class NirvanaDbContext : DbContext
    {
        public DbSet<ActiveApplication> ActiveApplications { get; set; }

        public DbSet<TaskbarCount> TaskbarCounts { get; set; }

        public DbSet<ExeDetail> ExeDetails { get; set; }

        public DbSet<loggedUser> LoggedUsers { get; set; }

        public DbSet<CategoryClassificationByUser> CategoryClassificationByUsers { get; set; }

        public DbSet<ProductivityClassificationHardCoded> ProductivityClassificationHardCodeds { get; set; }

        /// <summary>
        /// Read afresh on each access; an unset or empty OBRELIA_DB falls back to
        /// ObreLia\ObreLia.db under the application-data folder.
        /// </summary>
        public static string DatabasePath => Environment.GetEnvironmentVariable("OBRELIA_DB") is string path && path != ""
            ? path
            : System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ObreLia", "ObreLia.db");

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            // GetFullPath comes first, so a bare file name still yields a parent folder;
            // CreateDirectory does nothing when the folder already exists.
            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(DatabasePath)));
            optionsBuilder.UseSqlite("Data Source=" + DatabasePath);
        }
    }
}
