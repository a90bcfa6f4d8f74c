using Microsoft.EntityFrameworkCore;
using ObreLia.Model;
using System.Windows.Forms;

namespace ObreLia.EF
{
    /// <summary>
    /// Context with one set per tracked table; connection setup is not configured in this class, so
    /// it must come from the caller or a derived type.
    /// </summary>
    public class NirvanaDbContext : DbContext
    {
        public DbSet<ActiveApplication> ActiveApplications { get; set; }

        public DbSet<TaskbarCount> TaskbarCounts { get; set; }

        public DbSet<ExeDetail> ExeDetails { get; set; }

        public DbSet<loggedUser> LoggedUsers { get; set; }

        public DbSet<CategoryClassificationByUser> CategoryClassificationByUsers { get; set; }

        public DbSet<ProductivityClassificationHardCoded> ProductivityClassificationHardCodeds { get; set; }
    }
}
