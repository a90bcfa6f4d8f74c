namespace ObreLia.CustomControl
{
    partial class ucMyAnalysis
    {
        private System.ComponentModel.IContainer components = null;
        private FlowLayoutPanel flowLayoutPanel1;
        private LinkLabel linkLabel1;
        private LinkLabel linkLabel2;
        private LinkLabel linkLabel3;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            flowLayoutPanel1 = new FlowLayoutPanel();
            linkLabel1 = new LinkLabel();
            linkLabel2 = new LinkLabel();
            linkLabel3 = new LinkLabel();
            SuspendLayout();
            //
            // linkLabel1, linkLabel2, linkLabel3
            //
            linkLabel1.BackColor = Color.Lavender;
            linkLabel1.Location = new Point(10, 8);
            linkLabel1.Name = "linkLabel1";
            linkLabel1.Size = new Size(80, 24);
            linkLabel1.Text = "Day";
            linkLabel1.LinkClicked += linkLabel1_LinkClicked;
            linkLabel2.BackColor = Color.Lavender;
            linkLabel2.Location = new Point(95, 8);
            linkLabel2.Name = "linkLabel2";
            linkLabel2.Size = new Size(80, 24);
            linkLabel2.Text = "Week";
            linkLabel2.LinkClicked += linkLabel2_LinkClicked;
            linkLabel3.BackColor = Color.Lavender;
            linkLabel3.Location = new Point(180, 8);
            linkLabel3.Name = "linkLabel3";
            linkLabel3.Size = new Size(80, 24);
            linkLabel3.Text = "Month";
            linkLabel3.LinkClicked += linkLabel3_LinkClicked;
            //
            // flowLayoutPanel1
            //
            flowLayoutPanel1.AutoScroll = true;
            flowLayoutPanel1.Location = new Point(0, 40);
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            flowLayoutPanel1.Size = new Size(920, 660);
            //
            // ucMyAnalysis
            //
            BackColor = Color.White;
            Controls.Add(linkLabel1);
            Controls.Add(linkLabel2);
            Controls.Add(linkLabel3);
            Controls.Add(flowLayoutPanel1);
            Name = "ucMyAnalysis";
            Size = new Size(920, 700);
            ResumeLayout(false);
        }
    }
}
