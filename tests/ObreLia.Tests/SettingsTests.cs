using System.Reflection;
using BaseDataValidatorLibrary.Helpers;
using ObreLia.CustomControl;
using ObreLia.EF;
using ObreLia.Model;
using ObreLia.Utility;

namespace ObreLia.Tests
{
    public class SettingsTests : IDisposable
    {
        /// <summary>
        /// The constructor replaces these static lists, so the references the start set up are kept
        /// here for Dispose to put back.
        /// </summary>
        private readonly List<string> savedProductivityTypes = staticCl.liProductivityType;
        private readonly List<string> savedCategories = staticCl.liCategoryByUser;

        // The combos bind these lists, filled as the start fills them.
        public SettingsTests()
        {
            staticCl.liProductivityType = new List<string> { "Highly-productive", "Moderately-productive", "Unproductive", "Personal" };
            staticCl.liCategoryByUser = new List<string> { "Work", "Reading" };
        }

        public void Dispose()
        {
            staticCl.liProductivityType = savedProductivityTypes;
            staticCl.liCategoryByUser = savedCategories;
        }

        /// <summary>
        /// Reads a private instance field by its designer name; if the field is renamed, GetField
        /// returns null and the call throws.
        /// </summary>
        private static T Get<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);

        private static int AddApplication(params string[] categories)
        {
            using var db = new NirvanaDbContext();
            // Every column is set, so the dialog's loaded values can be checked one by one.
            var exeDetail = new ExeDetail { ExeName = "gedit", CustomName = "Editor", ProductivityClassification = "Personal", CategoryClassificationByUser = "Work" };
            // The second row is as tracking records one: only its name, the other columns NULL.
            db.ExeDetails.AddRange(exeDetail, new ExeDetail { ExeName = "firefox" });
            db.CategoryClassificationByUsers.AddRange(categories.Select(c => new CategoryClassificationByUser { CategoryClassification = c }));
            db.SaveChanges();
            // The Id is assigned by SaveChanges.
            return exeDetail.Id;
        }

        /// <summary>
        /// One label per chip, in the panel's order.
        /// </summary>
        private static string[] ChipTexts(EditExe editExe) =>
            Get<FlowLayoutPanel>(editExe, "flpFreqCategory").Controls.Cast<Control>().Select(c => Get<Label>(c, "lblCategoryName").Text).ToArray();

        [Fact]
        public void Settings_OpensEditExeWithItsValues_AndOkStoresTheChanges()
        {
            using var database = new TestDatabase();
            var id = AddApplication("Work", "Reading");
            using var host = new Form();
            var settings = new ucSettings();
            host.Controls.Add(settings);
            host.Show();
            var grid = Get<DataGridView>(settings, "dgvExe");
            Assert.Equal(new object[] { "gedit", "firefox" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["ExeName"].Value).ToArray());

            // btnEdit shows EditExe as a modal dialog, so PerformClick returns only after it
            // closes. The timer's tick runs inside that dialog's loop and does the work there.
            object[] loaded = null;
            Exception failure = null;
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (_, _) =>
            {
                // Stopped first so the tick runs only once.
                timer.Stop();
                var editExe = Application.OpenForms.OfType<EditExe>().Single();
                try
                {
                    var cboProdType = Get<ComboBox>(editExe, "cboProdType");
                    var chkIngoreApp = Get<CheckBox>(editExe, "chkIngoreApp");
                    loaded = new object[] { editExe.Owner == host, Get<Label>(editExe, "labExeName").Text, Get<Label>(editExe, "txtCustomName").Text,
                        cboProdType.SelectedItem, Get<ComboBox>(editExe, "CategoryByUser").SelectedItem, chkIngoreApp.Checked, string.Join(",", ChipTexts(editExe)) };
                    cboProdType.SelectedIndex = cboProdType.FindStringExact("Highly-productive");
                    var chip = Get<FlowLayoutPanel>(editExe, "flpFreqCategory").Controls[1];
                    // The handler is invoked directly on the second chip, "Reading", which becomes
                    // the stored category.
                    chip.GetType().GetMethod("lblCategoryName_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(chip, new object[] { chip, EventArgs.Empty });
                    chkIngoreApp.Checked = true;
                    Get<Button>(editExe, "btnOK").PerformClick();
                }
                catch (Exception e)
                {
                    // Closing lets PerformClick return so the test does not hang; the exception is
                    // asserted afterwards.
                    failure = e;
                    editExe.Close();
                }
            };
            timer.Start();
            // Edit opens the row that holds the current cell, here gedit.
            grid.CurrentCell = grid.Rows[0].Cells["ExeName"];
            Get<Button>(settings, "btnEdit").PerformClick();

            Assert.Null(failure);
            Assert.Equal(new object[] { true, "gedit", "Editor", "Personal", "Work", false, "Work,Reading" }, loaded);
            // The grid shows the changed value once OK has closed the dialog.
            Assert.Equal("Highly-productive", grid.Rows[0].Cells["ProductivityClassification"].Value);
            using var db = new NirvanaDbContext();
            var stored = db.ExeDetails.Find(id);
            Assert.Equal(new object[] { "Highly-productive", "Reading", true, "Editor" },
                new object[] { stored.ProductivityClassification, stored.CategoryClassificationByUser, stored.IgnoreThisApp, stored.CustomName });
        }

        // OK is the dialog's only exit, so it must store and close before any category exists.
        [Fact]
        public void Ok_WithNoCategoryYet_StoresNoneAndCloses()
        {
            using var database = new TestDatabase();
            // No category exists at all, so no chip and no selection can be made.
            staticCl.liCategoryByUser = new List<string>();
            var id = AddApplication();
            using var editExe = new EditExe(id);
            editExe.Show();

            Get<Button>(editExe, "btnOK").PerformClick();

            // After OK the form is hidden.
            Assert.False(editExe.Visible);
            using var db = new NirvanaDbContext();
            Assert.Null(db.ExeDetails.Find(id).CategoryClassificationByUser);
        }

        [Fact]
        public void AddCategory_IsOfferedOnlyForANewName()
        {
            using var database = new TestDatabase();
            staticCl.liCategoryByUser = new List<string> { "Work" };
            using var editExe = new EditExe(AddApplication("Work"));
            editExe.Show();
            var btnAddCategory = Get<Button>(editExe, "btnAddCategory");
            var txtCat = Get<TextBox>(editExe, "txtCat");

            txtCat.Text = "Work";
            Assert.False(btnAddCategory.Visible);
            txtCat.Text = "Reading";
            // The text is left as typed, without being altered.
            Assert.Equal("Reading", txtCat.Text);
            Assert.True(btnAddCategory.Visible);
        }

        /// <summary>
        /// The long name below has 52 characters.
        /// </summary>
        [Theory]
        [InlineData("", false)]
        [InlineData("A category name that is longer than fifty characters", false)]
        [InlineData("Reading", true)]
        public void CategoryName_MustBeOneToFiftyCharacters(string name, bool valid)
        {
            var (isValid, _) = ValidationHelper.IsValidEntity(new CategoryClassificationByUser { CategoryClassification = name });
            Assert.Equal(valid, isValid);
        }
    }
}
