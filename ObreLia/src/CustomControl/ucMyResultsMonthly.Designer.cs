namespace ObreLia.CustomControl
{
    partial class ucMyResultsMonthly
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            dgvResults = new DataGridView();
            colPeriod = new DataGridViewTextBoxColumn();
            colTotal = new DataGridViewTextBoxColumn();
            colProductive = new DataGridViewTextBoxColumn();
            colPercent = new DataGridViewTextBoxColumn();
            colOpenApps = new DataGridViewTextBoxColumn();
            colProductivityGoal = new DataGridViewTextBoxColumn();
            colHoursGoal = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)dgvResults).BeginInit();
            SuspendLayout();
            // 
            // dgvResults
            // 
            dgvResults.AllowUserToAddRows = false;
            dgvResults.AllowUserToDeleteRows = false;
            dgvResults.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvResults.BackgroundColor = Color.White;
            dgvResults.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvResults.Columns.AddRange(new DataGridViewColumn[] { colPeriod, colTotal, colProductive, colPercent, colOpenApps, colProductivityGoal, colHoursGoal });
            dgvResults.Dock = DockStyle.Fill;
            dgvResults.Location = new Point(0, 0);
            dgvResults.Name = "dgvResults";
            dgvResults.ReadOnly = true;
            dgvResults.RowHeadersVisible = false;
            dgvResults.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvResults.Size = new Size(880, 506);
            dgvResults.TabIndex = 0;
            // 
            // colPeriod
            // 
            colPeriod.HeaderText = "Month";
            colPeriod.Name = "colPeriod";
            colPeriod.ReadOnly = true;
            // 
            // colTotal
            // 
            colTotal.HeaderText = "Total time";
            colTotal.Name = "colTotal";
            colTotal.ReadOnly = true;
            // 
            // colProductive
            // 
            colProductive.HeaderText = "Productive time";
            colProductive.Name = "colProductive";
            colProductive.ReadOnly = true;
            // 
            // colPercent
            // 
            colPercent.HeaderText = "Productive %";
            colPercent.Name = "colPercent";
            colPercent.ReadOnly = true;
            // 
            // colOpenApps
            // 
            colOpenApps.HeaderText = "Avg. open apps";
            colOpenApps.Name = "colOpenApps";
            colOpenApps.ReadOnly = true;
            // 
            // colProductivityGoal
            // 
            colProductivityGoal.HeaderText = "Productivity goal met";
            colProductivityGoal.Name = "colProductivityGoal";
            colProductivityGoal.ReadOnly = true;
            // 
            // colHoursGoal
            // 
            colHoursGoal.HeaderText = "Hours goal met";
            colHoursGoal.Name = "colHoursGoal";
            colHoursGoal.ReadOnly = true;
            // 
            // ucMyResultsMonthly
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            Font = new Font("Segoe UI", 9F);
            Controls.Add(dgvResults);
            Name = "ucMyResultsMonthly";
            Size = new Size(880, 506);
            ((System.ComponentModel.ISupportInitialize)dgvResults).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private DataGridView dgvResults;
        private DataGridViewTextBoxColumn colPeriod;
        private DataGridViewTextBoxColumn colTotal;
        private DataGridViewTextBoxColumn colProductive;
        private DataGridViewTextBoxColumn colPercent;
        private DataGridViewTextBoxColumn colOpenApps;
        private DataGridViewTextBoxColumn colProductivityGoal;
        private DataGridViewTextBoxColumn colHoursGoal;
    }
}
