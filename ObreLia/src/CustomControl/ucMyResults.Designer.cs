namespace ObreLia.CustomControl
{
    partial class ucMyResults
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
            lnkDaily = new LinkLabel();
            lnkWeekly = new LinkLabel();
            lnkMonthly = new LinkLabel();
            pnlResults = new Panel();
            SuspendLayout();
            // 
            // lnkDaily
            // 
            lnkDaily.BackColor = Color.Lavender;
            lnkDaily.Location = new Point(10, 10);
            lnkDaily.Name = "lnkDaily";
            lnkDaily.Size = new Size(100, 24);
            lnkDaily.TabIndex = 0;
            lnkDaily.TabStop = true;
            lnkDaily.Text = "Daily";
            lnkDaily.LinkClicked += lnkDaily_LinkClicked;
            // 
            // lnkWeekly
            // 
            lnkWeekly.BackColor = Color.Lavender;
            lnkWeekly.Location = new Point(116, 10);
            lnkWeekly.Name = "lnkWeekly";
            lnkWeekly.Size = new Size(100, 24);
            lnkWeekly.TabIndex = 1;
            lnkWeekly.TabStop = true;
            lnkWeekly.Text = "Weekly";
            lnkWeekly.LinkClicked += lnkWeekly_LinkClicked;
            // 
            // lnkMonthly
            // 
            lnkMonthly.BackColor = Color.Lavender;
            lnkMonthly.Location = new Point(222, 10);
            lnkMonthly.Name = "lnkMonthly";
            lnkMonthly.Size = new Size(100, 24);
            lnkMonthly.TabIndex = 2;
            lnkMonthly.TabStop = true;
            lnkMonthly.Text = "Monthly";
            lnkMonthly.LinkClicked += lnkMonthly_LinkClicked;
            // 
            // pnlResults
            // 
            pnlResults.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pnlResults.Location = new Point(10, 44);
            pnlResults.Name = "pnlResults";
            pnlResults.Size = new Size(880, 506);
            pnlResults.TabIndex = 3;
            // 
            // ucMyResults
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            Font = new Font("Segoe UI", 9F);
            BackColor = Color.White;
            Controls.Add(pnlResults);
            Controls.Add(lnkMonthly);
            Controls.Add(lnkWeekly);
            Controls.Add(lnkDaily);
            Name = "ucMyResults";
            Size = new Size(900, 560);
            ResumeLayout(false);
        }

        #endregion

        private LinkLabel lnkDaily;
        private LinkLabel lnkWeekly;
        private LinkLabel lnkMonthly;
        private Panel pnlResults;
    }
}
