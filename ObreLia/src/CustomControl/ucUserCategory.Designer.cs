namespace ObreLia.CustomControl
{
    partial class ucUserCategory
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
            lblCategoryName = new Label();
            SuspendLayout();
            // 
            // lblCategoryName
            // 
            lblCategoryName.AutoSize = true;
            lblCategoryName.BackColor = Color.FromArgb(192, 224, 245);
            lblCategoryName.BorderStyle = BorderStyle.FixedSingle;
            lblCategoryName.Cursor = Cursors.Hand;
            lblCategoryName.Location = new Point(0, 0);
            lblCategoryName.MinimumSize = new Size(0, 21);
            lblCategoryName.Name = "lblCategoryName";
            lblCategoryName.Size = new Size(60, 25);
            lblCategoryName.TabIndex = 0;
            lblCategoryName.Click += lblCategoryName_Click;
            // 
            // ucUserCategory
            // 
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Controls.Add(lblCategoryName);
            Name = "ucUserCategory";
            Size = new Size(60, 25);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblCategoryName;
    }
}
