using Microsoft.EntityFrameworkCore;
using ObreLia.EF;

namespace ObreLia.Tests
{
    public class MigrationTests
    {
        [Fact]
        public void Migrate_CreatesTheTablesAndTheFourClassifications()
        {
            using var database = new TestDatabase();
            using var db = new NirvanaDbContext();

            // The test database must be fully migrated.
            Assert.Empty(db.Database.GetPendingMigrations());
            // Seed data: the four classifications in Id order.
            Assert.Equal(new[] { "Highly-productive", "Moderately-productive", "Unproductive", "Personal" },
                db.ProductivityClassificationHardCodeds.OrderBy(p => p.Id).Select(p => p.ProductivityClassification).ToArray());
            // Apart from the seed, every table starts empty.
            Assert.Equal(0, db.ActiveApplications.Count() + db.TaskbarCounts.Count() + db.ExeDetails.Count() + db.LoggedUsers.Count() + db.CategoryClassificationByUsers.Count());
        }
    }
}
