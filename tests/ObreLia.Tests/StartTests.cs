using ObreLia.CustomControl;
using ObreLia.EF;
using ObreLia.Model;
using ObreLia.Utility;

namespace ObreLia.Tests
{
    public class StartTests
    {
        [Fact]
        public void TheStart_FillsTheListsAndTheLoggedUserFromAFreshDatabase()
        {
            using var database = new TestDatabase();
            using (var db = new NirvanaDbContext())
            {
                db.ExeDetails.Add(new ExeDetail { ExeName = "firefox" });
                db.CategoryClassificationByUsers.Add(new CategoryClassificationByUser { CategoryClassification = "Email" });
                db.SaveChanges();
            }

            // This runs on a database that holds one exe and one category but no logged user.
            Program.LoadStartData();

            // The productivity list is fixed and is not read from the database.
            Assert.Equal(new[] { "Highly-productive", "Moderately-productive", "Unproductive", "Personal" }, staticCl.liProductivityType);
            Assert.Equal(new[] { "Email" }, staticCl.liCategoryByUser);
            Assert.Equal(new[] { "firefox" }, staticCl.liExe);
            Assert.NotEmpty(staticCl.liMotivationQuotes);
            using (var db = new NirvanaDbContext())
            {
                var user = Assert.Single(db.LoggedUsers);
                Assert.Equal(user.Id, staticCl.loggedUserObj.Id);
                // The user that is created carries the model's default limits.
                Assert.Equal(new loggedUser().MinTotHrPerDayLimit, user.MinTotHrPerDayLimit);
            }

            // A second start must reuse the existing user and not add another one.
            Program.LoadStartData();
            using (var db = new NirvanaDbContext())
            {
                Assert.Single(db.LoggedUsers);
            }
        }

        [Fact]
        public void AddNewUserCategory_SavesListsAndShowsTheCategoryInTheEditExeThatAsked()
        {
            using var database = new TestDatabase();
            using (var db = new NirvanaDbContext())
            {
                db.ExeDetails.Add(new ExeDetail { ExeName = "gedit" });
                db.SaveChanges();
            }
            Program.LoadStartData();
            using var form = new Form1();
            // Id 1 is the gedit row, the first one in a fresh database.
            using var editExe = new EditExe(1);
            object shown = null;
            // ShowDialog blocks, so the category is added from a tick inside the dialog's loop.
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                timer.Stop();
                form.AddNewUserCategory(new CategoryClassificationByUser { CategoryClassification = "Reading", RoundedRecordTs = DateTime.Today });
                shown = ((ComboBox)editExe.Controls.Find("CategoryByUser", true)[0]).SelectedItem;
                // Closing ends ShowDialog so the asserts can run.
                editExe.Close();
            };
            timer.Start();

            editExe.ShowDialog(form);

            Assert.Contains("Reading", staticCl.liCategoryByUser);
            Assert.Equal("Reading", shown);
            using var saved = new NirvanaDbContext();
            Assert.Equal("Reading", Assert.Single(saved.CategoryClassificationByUsers).CategoryClassification);
        }
    }
}
