namespace ObreLia
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            pnlNavigation = new FlowLayoutPanel();
            lblMyAnalysis = new Label();
            lblMyGoals = new Label();
            lblMyResults = new Label();
            lblSettings = new Label();
            pnlScreen = new Panel();
            lblStatus = new Label();
            trayMenu = new ContextMenuStrip(components);
            mnuOpen = new ToolStripMenuItem();
            mnuExit = new ToolStripMenuItem();
            pnlNavigation.SuspendLayout();
            trayMenu.SuspendLayout();
            SuspendLayout();
            // 
            // pnlNavigation
            // 
            pnlNavigation.BackColor = Color.FromArgb(192, 224, 245);
            pnlNavigation.Controls.Add(lblMyAnalysis);
            pnlNavigation.Controls.Add(lblMyGoals);
            pnlNavigation.Controls.Add(lblMyResults);
            pnlNavigation.Controls.Add(lblSettings);
            pnlNavigation.Dock = DockStyle.Left;
            pnlNavigation.FlowDirection = FlowDirection.TopDown;
            pnlNavigation.Name = "pnlNavigation";
            pnlNavigation.Size = new Size(160, 700);
            // 
            // lblMyAnalysis
            // 
            lblMyAnalysis.Cursor = Cursors.Hand;
            lblMyAnalysis.Name = "lblMyAnalysis";
            lblMyAnalysis.Size = new Size(150, 40);
            lblMyAnalysis.Text = "My Analysis";
            lblMyAnalysis.TextAlign = ContentAlignment.MiddleCenter;
            lblMyAnalysis.Click += lblMyAnalysis_Click;
            // 
            // lblMyGoals
            // 
            lblMyGoals.Cursor = Cursors.Hand;
            lblMyGoals.Name = "lblMyGoals";
            lblMyGoals.Size = new Size(150, 40);
            lblMyGoals.Text = "My Goals";
            lblMyGoals.TextAlign = ContentAlignment.MiddleCenter;
            lblMyGoals.Click += lblMyGoals_Click;
            // 
            // lblMyResults
            // 
            lblMyResults.Cursor = Cursors.Hand;
            lblMyResults.Name = "lblMyResults";
            lblMyResults.Size = new Size(150, 40);
            lblMyResults.Text = "My Results";
            lblMyResults.TextAlign = ContentAlignment.MiddleCenter;
            lblMyResults.Click += lblMyResults_Click;
            // 
            // lblSettings
            // 
            lblSettings.Cursor = Cursors.Hand;
            lblSettings.Name = "lblSettings";
            lblSettings.Size = new Size(150, 40);
            lblSettings.Text = "Settings";
            lblSettings.TextAlign = ContentAlignment.MiddleCenter;
            lblSettings.Click += lblSettings_Click;
            // 
            // pnlScreen
            // 
            pnlScreen.Dock = DockStyle.Fill;
            pnlScreen.Name = "pnlScreen";
            // 
            // lblStatus
            // 
            lblStatus.Dock = DockStyle.Bottom;
            lblStatus.Name = "lblStatus";
            lblStatus.Padding = new Padding(8, 0, 0, 0);
            lblStatus.Size = new Size(1200, 24);
            lblStatus.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // trayMenu
            // 
            trayMenu.Items.AddRange(new ToolStripItem[] { mnuOpen, mnuExit });
            trayMenu.Name = "trayMenu";
            // 
            // mnuOpen
            // 
            mnuOpen.Name = "mnuOpen";
            mnuOpen.Text = "Open";
            mnuOpen.Click += mnuOpen_Click;
            // 
            // mnuExit
            // 
            mnuExit.Name = "mnuExit";
            mnuExit.Text = "Exit";
            mnuExit.Click += mnuExit_Click;
            // 
            // Form1
            // 
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1200, 760);
            Font = new Font("Segoe UI", 9F);
            Controls.Add(pnlScreen);
            Controls.Add(pnlNavigation);
            Controls.Add(lblStatus);
            Name = "Form1";
            Text = "ObreLia";
            FormClosing += Form1_FormClosing;
            Load += Form1_Load;
            pnlNavigation.ResumeLayout(false);
            trayMenu.ResumeLayout(false);
            ResumeLayout(false);
        }

        private FlowLayoutPanel pnlNavigation;
        private Label lblMyAnalysis;
        private Label lblMyGoals;
        private Label lblMyResults;
        private Label lblSettings;
        private Panel pnlScreen;
        private Label lblStatus;
        private ContextMenuStrip trayMenu;
        private ToolStripMenuItem mnuOpen;
        private ToolStripMenuItem mnuExit;
    }
}
