using System.Data;
using ObreLia.Utility;

namespace ObreLia.CustomControl
{
    /// <summary>
    /// Settings: the applications the tracker has recorded, each opened in EditExe to classify it.
    /// </summary>
    public partial class ucSettings : UserControl
    {
        public ucSettings()
        {
            InitializeComponent();
        }

        /// <summary>Reads ExeDetails again each time the main window puts the screen up, so newly tracked applications appear.</summary>
        private void ucSettings_ParentChanged(object sender, EventArgs e)
        {
            if (Parent != null)
            {
                LoadExeDetails();
            }
        }

        private void LoadExeDetails()
        {
            dgvExe.DataSource = UtilityFn.GetExeDetailsTable();
        }

        /// <summary>Opens EditExe owned by the main window for the chosen row, then lists the stored values.</summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (dgvExe.CurrentRow?.DataBoundItem is DataRowView row)
            {
                using var editExe = new EditExe((int)row["Id"]);
                editExe.ShowDialog(FindForm());
                LoadExeDetails();
            }
        }
    }
}
