namespace ObreLia.CustomControl
{
    partial class ucSettings
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            dgvExe = new DataGridView();
            btnEdit = new Button();
            ((System.ComponentModel.ISupportInitialize)dgvExe).BeginInit();
            SuspendLayout();
            // 
            // dgvExe
            // 
            dgvExe.AllowUserToAddRows = false;
            dgvExe.AllowUserToDeleteRows = false;
            dgvExe.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgvExe.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            dgvExe.Location = new Point(12, 12);
            dgvExe.MultiSelect = false;
            dgvExe.Name = "dgvExe";
            dgvExe.ReadOnly = true;
            dgvExe.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvExe.Size = new Size(776, 397);
            dgvExe.TabIndex = 0;
            // 
            // btnEdit
            // 
            btnEdit.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnEdit.Location = new Point(669, 415);
            btnEdit.Name = "btnEdit";
            btnEdit.Size = new Size(119, 23);
            btnEdit.TabIndex = 1;
            btnEdit.Text = "Edit...";
            btnEdit.UseVisualStyleBackColor = true;
            btnEdit.Click += btnEdit_Click;
            // 
            // ucSettings
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            Font = new Font("Segoe UI", 9F);
            Controls.Add(btnEdit);
            Controls.Add(dgvExe);
            Name = "ucSettings";
            Size = new Size(800, 450);
            ParentChanged += ucSettings_ParentChanged;
            ((System.ComponentModel.ISupportInitialize)dgvExe).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.DataGridView dgvExe;
        private System.Windows.Forms.Button btnEdit;
    }
}
