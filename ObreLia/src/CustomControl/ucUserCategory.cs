namespace ObreLia.CustomControl
{
    /// <summary>
    /// One user category shown as a chip in EditExe; a click picks it there.
    /// </summary>
    public partial class ucUserCategory : UserControl
    {
        private readonly EditExe owner;

        public ucUserCategory(string text, EditExe owner)
        {
            InitializeComponent();
            lblCategoryName.Text = text;
            this.owner = owner;
        }

        private void lblCategoryName_Click(object sender, EventArgs e)
        {
            owner.CategoryByUser.SelectedIndex = owner.CategoryByUser.FindStringExact(lblCategoryName.Text);
            owner.txtCat.Text = lblCategoryName.Text;
            owner.RefreshUI();
        }
    }
}
