using Microsoft.EntityFrameworkCore;

namespace ModelObreLia;

public class myDbContext : DbContext
{
    public DbSet<KANirvana_Subscription> KANirvana_Subscriptions { get; set; }
    public DbSet<KANirvana_UsageRegistration> KANirvana_UsageRegistrations { get; set; }
    public DbSet<KANirvana_PaddleSubscription> KANirvana_PaddleSubscriptions { get; set; }


    protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
    {
        // OBRELIA_LICENCE_DB names the SQLite file that stands in for the licence server.
        var licenceDb = System.Environment.GetEnvironmentVariable("OBRELIA_LICENCE_DB");
        // A variable that is set but empty counts as unset and falls through to SQL Server.
        if (!string.IsNullOrEmpty(licenceDb))
        {
            optionsBuilder.UseSqlite("Data Source=" + licenceDb);
            // Returning keeps UseSqlServer below from configuring this builder too.
            return;
        }

        var connString =
            @"Server=db.example;Port=3333;Database=appdb;Uid=dbuser;Pwd=<password>;";


        var server = "tcp:sqlserver.example";
        var user = "dbuser";
        var pass = "<password>";
        var port = "1433";
        var db = "app_sqldb";

        connString =
            $@"Server={server},{port};Initial Catalog={db};Persist Security Info=False;User ID={user};Password={pass};MultipleActiveResultSets=False;Encrypt=True;TrustServerCertificate=False;Connection Timeout=30;";

        optionsBuilder.UseSqlServer(connString);
    }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        base.OnModelCreating(modelBuilder);
        // One row per MacId and product type; saving a second row with the same pair fails at the
        // database. Usage registrations below follow the same rule.
        modelBuilder.Entity<KANirvana_Subscription>(entity => { entity.HasIndex(e => new { e.MacId, e.CustomData_ProductType }).IsUnique(true);
        });

        modelBuilder.Entity<KANirvana_UsageRegistration>(entity =>
        {
            entity.HasIndex(e => new { e.MacId, e.CustomData_ProductType }).IsUnique(true);
        });

    }
}
