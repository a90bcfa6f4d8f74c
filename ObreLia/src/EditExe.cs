/*
 * Edits one ExeDetail row. Load looks the row up by id, fills the name labels, the ignore checkbox
 * and two combos bound to the shared lists in staticCl, selects the stored values, and adds one
 * ucUserCategory chip per saved category. OK copies the combos and checkbox back onto that row and
 * saves it through a new context. Typing in txtCat shows or hides Add through RefreshUI. Add
 * validates the new category and hands it to the owning Form1, and ShowCategories rebinds the
 * combo and chips from the shared list.
 */
using BaseDataValidatorLibrary.Helpers;
using ObreLia.CustomControl;
using ObreLia.EF;
using ObreLia.Model;
using ObreLia.Utility;

namespace ObreLia;

public partial class EditExe : Form
{
    /// <summary>
    /// Found by exeDetailId when the form loads; the row that OK saves.
    /// </summary>
    private ExeDetail exeDetail;

    /// <summary>
    /// Key passed to Find on load; it stays 0 when the parameterless constructor is used.
    /// </summary>
    private int exeDetailId = 0;

    public EditExe()
    {
        InitializeComponent();
    }

    /// <summary>
    /// ": this()" builds the controls first; Load runs only when the form is shown, so the id is
    /// already set by then.
    /// </summary>
    public EditExe(int exeDetailId) : this()
    {
        this.exeDetailId = exeDetailId;
    }

    private void EditExe_Load(object sender, EventArgs e)
    {
        using var dbContext = new NirvanaDbContext();
        // The context is disposed when Load ends, so exeDetail is detached afterwards and OK must
        // attach it again with Update.
        exeDetail = dbContext.ExeDetails.Find(exeDetailId);

        // Clearing DataSource before assigning it makes the combo bind again to the current list
        // contents.
        cboProdType.DataSource = null;
        CategoryByUser.DataSource = null;
        labExeName.Text = exeDetail.ExeName;
        txtCustomName.Text = exeDetail.CustomName;
        // IgnoreThisApp is nullable; null shows as unchecked.
        chkIngoreApp.Checked = exeDetail.IgnoreThisApp.GetValueOrDefault();
        cboProdType.DataSource = staticCl.liProductivityType;
        CategoryByUser.DataSource = staticCl.liCategoryByUser;
        var productivity = exeDetail.ProductivityClassification;

        // FindStringExact returns -1 when the stored value is null or not in the list; the
        // selection then stays where binding put it, and OK saves that entry.
        var productivityIndex = cboProdType.FindStringExact(productivity);
        if (productivityIndex != -1)
        {
            cboProdType.SelectedIndex = productivityIndex;
        }

        var category = exeDetail.CategoryClassificationByUser;
        var categoryIndex = CategoryByUser.FindStringExact(category);
        if (categoryIndex != -1)
        {
            CategoryByUser.SelectedIndex = categoryIndex;
        }


        // These chips come from the CategoryClassificationByUsers table through the still-open
        // context, while ShowCategories builds them from staticCl.liCategoryByUser.
        flpFreqCategory.Controls.Clear();
        // Each chip gets the category name as text and this form, so it can call back into
        // RefreshUI.
        foreach (var userCategory in dbContext.CategoryClassificationByUsers)
        {
            flpFreqCategory.Controls.Add(new ucUserCategory(userCategory.CategoryClassification, this));
        }
    }

    /// <summary>
    /// Compares trimmed text, so " Learning " counts as an existing "Learning" and hides Add.
    /// </summary>
    public void RefreshUI()
    {
        if (staticCl.liCategoryByUser.Contains(txtCat.Text.Trim()) == false)
        {
            //Not exist Yet
            btnAddCategory.Visible = true;
        }
        else
        {
            //Already exist
            btnAddCategory.Visible = false;
        }
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
        // New context for the save, because the one from Load is already disposed.
        using var dbContext = new NirvanaDbContext();

        // SelectedItem is null when neither load nor the user picked an entry (e.g. no category
        // exists yet); the class or category is then stored as null.
        exeDetail.ProductivityClassification = cboProdType.SelectedItem?.ToString();
        exeDetail.CategoryClassificationByUser = CategoryByUser.SelectedItem?.ToString();
        exeDetail.IgnoreThisApp = chkIngoreApp.Checked;
        // Update writes every column, so the custom name is stored as loaded.
        dbContext.ExeDetails.Update(exeDetail);
        // If SaveChanges throws, Close is never reached and the form stays open.
        dbContext.SaveChanges();
        Close();
    }

    private void btnCategory_Click(object sender, EventArgs e)
    {
        // Clears both hint labels and reruns RefreshUI so Add matches the current txtCat text.
        lbl1.Text = string.Empty;
        lbl2.Text = string.Empty;
        RefreshUI();
        flpPanelHost.Controls.Add(flpPanel2);
        flpPanel1.BringToFront();
    }

    private void txtCustomName_Click(object sender, EventArgs e)
    {
        flpPanel1.BringToFront();
        lbl2.Text = string.Empty;
        lbl1.Text = string.Empty;
    }

    private void lbl1_Click(object sender, EventArgs e)
    {
        flpPanel2.BringToFront();
        lbl2.Text = string.Empty;
        lbl1.Text = string.Empty;
    }

    private void txtProd_Enter(object sender, EventArgs e)
    {
        var textBox = sender as TextBox;
        if (textBox == null)
        {
            return;
        }

        var selectionStart = textBox.SelectionStart;
        textBox.Text = string.Concat(textBox.Text.Where(char.IsAsciiDigit));
        textBox.SelectionStart = selectionStart;
    }

    private void txtCat_TextChanged(object sender, EventArgs e)
    {
        RefreshUI();
    }

    private void cboProdType_DrawItem(object sender, DrawItemEventArgs e)
    {
        e.DrawBackground();
        // Index is -1 for the edit part when nothing is selected.
        if (e.Index >= 0)
        {
            // GetItemText gives the same text the combo would show by default for the bound item.
            TextRenderer.DrawText(e.Graphics, cboProdType.GetItemText(cboProdType.Items[e.Index]), e.Font, e.Bounds, e.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
        }

        e.DrawFocusRectangle();
    }

    /// <summary>Binds the category combo and chips to staticCl.liCategoryByUser again, selects the named one, and reruns RefreshUI.</summary>
    public void ShowCategories(string selected)
    {
        CategoryByUser.DataSource = null;
        CategoryByUser.DataSource = staticCl.liCategoryByUser;
        // An unknown name gives -1, which clears the selection.
        CategoryByUser.SelectedIndex = CategoryByUser.FindStringExact(selected);
        flpFreqCategory.Controls.Clear();
        foreach (var category in staticCl.liCategoryByUser)
        {
            flpFreqCategory.Controls.Add(new ucUserCategory(category, this));
        }

        RefreshUI();
    }

    private void btnAddCategory_Click(object sender, EventArgs e)
    {
        using var dbContext = new NirvanaDbContext();

        // Checks again here, so a name already in the shared list is never sent on.
        if (staticCl.liCategoryByUser.Contains(txtCat.Text.Trim()) == false)
        {
            var entity = new CategoryClassificationByUser
                         {
                             CategoryClassification = txtCat.Text.Trim(),
                             RoundedRecordTs = UtilityFn.RoundDateTime(DateTime.Now)
                         };
            // Only the validity flag is used; an invalid entity is dropped with no message.
            var (isValid,_) = ValidationHelper.IsValidEntity(entity);

            if (isValid)
            {
                // Saving is left to the owning Form1, so this form must be shown with a Form1 as
                // its Owner.
                var mainForm = Owner as Form1;
                mainForm.AddNewUserCategory(entity);
            }
        }
    }
}
