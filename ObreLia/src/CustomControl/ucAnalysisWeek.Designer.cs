using System.Windows.Forms.DataVisualization.Charting;

namespace ObreLia.CustomControl
{
    partial class ucAnalysisWeek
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
            pictureBox1 = new PictureBox();
            label5 = new Label();
            pictureBox2 = new PictureBox();
            lblTimeType = new Label();
            label1 = new Label();
            lblTotal = new Label();
            label2 = new Label();
            lblAvgDaily = new Label();
            label3 = new Label();
            lblCalendar = new Label();
            label4 = new Label();
            lblEmail = new Label();
            label6 = new Label();
            lblConference = new Label();
            label7 = new Label();
            lblSM = new Label();
            chartCP1 = new Chart();
            chartCP2 = new Chart();
            chartCP3 = new Chart();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)chartCP1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)chartCP2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)chartCP3).BeginInit();
            SuspendLayout();
            // 
            // pictureBox1 (previous week)
            // 
            pictureBox1.Image = new Bitmap(24, 24);
            pictureBox1.Location = new Point(12, 10);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(24, 24);
            pictureBox1.Click += PictureBox1_Click;
            // 
            // label5 (back to the current week)
            // 
            label5.AutoSize = true;
            label5.Location = new Point(44, 14);
            label5.Name = "label5";
            label5.Text = "Current week";
            label5.Click += Label5_Click;
            // 
            // pictureBox2 (next week)
            // 
            pictureBox2.Image = new Bitmap(24, 24);
            pictureBox2.Location = new Point(140, 10);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new Size(24, 24);
            pictureBox2.Click += PictureBox2_Click;
            // 
            // lblTimeType
            // 
            lblTimeType.AutoSize = true;
            lblTimeType.BackColor = Color.White;
            lblTimeType.Location = new Point(190, 14);
            lblTimeType.Name = "lblTimeType";
            lblTimeType.Text = "Active time";
            lblTimeType.Click += lblTimeType_Click;
            // 
            // totals: caption and value pairs
            // 
            label1.AutoSize = true;
            label1.Location = new Point(12, 46);
            label1.Text = "Total";
            lblTotal.AutoSize = true;
            lblTotal.Location = new Point(120, 46);
            lblTotal.Name = "lblTotal";
            label2.AutoSize = true;
            label2.Location = new Point(12, 68);
            label2.Text = "Daily average";
            lblAvgDaily.AutoSize = true;
            lblAvgDaily.Location = new Point(120, 68);
            lblAvgDaily.Name = "lblAvgDaily";
            label3.AutoSize = true;
            label3.Location = new Point(260, 46);
            label3.Text = "Highly-productive";
            lblCalendar.AutoSize = true;
            lblCalendar.Location = new Point(400, 46);
            lblCalendar.Name = "lblCalendar";
            label4.AutoSize = true;
            label4.Location = new Point(260, 68);
            label4.Text = "Moderately-productive";
            lblEmail.AutoSize = true;
            lblEmail.Location = new Point(400, 68);
            lblEmail.Name = "lblEmail";
            label6.AutoSize = true;
            label6.Location = new Point(500, 46);
            label6.Text = "Unproductive";
            lblConference.AutoSize = true;
            lblConference.Location = new Point(620, 46);
            lblConference.Name = "lblConference";
            label7.AutoSize = true;
            label7.Location = new Point(500, 68);
            label7.Text = "Personal";
            lblSM.AutoSize = true;
            lblSM.Location = new Point(620, 68);
            lblSM.Name = "lblSM";
            // 
            // chartCP3 (minutes per hour)
            // 
            chartCP3.ChartAreas.Add(new ChartArea("ChartArea1"));
            chartCP3.Legends.Add(new Legend("Legend1"));
            chartCP3.Location = new Point(12, 100);
            chartCP3.Name = "chartCP3";
            chartCP3.Size = new Size(420, 250);
            // 
            // chartCP1 (minutes per application)
            // 
            chartCP1.ChartAreas.Add(new ChartArea("ChartArea1"));
            chartCP1.Legends.Add(new Legend("Legend1"));
            chartCP1.Location = new Point(444, 100);
            chartCP1.Name = "chartCP1";
            chartCP1.Size = new Size(420, 250);
            // 
            // chartCP2 (minutes per day and class)
            // 
            chartCP2.ChartAreas.Add(new ChartArea("ChartArea1"));
            chartCP2.Legends.Add(new Legend("Legend1"));
            chartCP2.Location = new Point(12, 362);
            chartCP2.Name = "chartCP2";
            chartCP2.Size = new Size(852, 250);
            // 
            // ucAnalysisWeek
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            Font = new Font("Segoe UI", 9F);
            BackColor = Color.White;
            Controls.Add(pictureBox1);
            Controls.Add(label5);
            Controls.Add(pictureBox2);
            Controls.Add(lblTimeType);
            Controls.Add(label1);
            Controls.Add(lblTotal);
            Controls.Add(label2);
            Controls.Add(lblAvgDaily);
            Controls.Add(label3);
            Controls.Add(lblCalendar);
            Controls.Add(label4);
            Controls.Add(lblEmail);
            Controls.Add(label6);
            Controls.Add(lblConference);
            Controls.Add(label7);
            Controls.Add(lblSM);
            Controls.Add(chartCP3);
            Controls.Add(chartCP1);
            Controls.Add(chartCP2);
            Name = "ucAnalysisWeek";
            Size = new Size(876, 624);
            Load += ucAnalysisWeek_Load;
            MouseLeave += ucAnalysisWeek_MouseLeave;
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox2).EndInit();
            ((System.ComponentModel.ISupportInitialize)chartCP1).EndInit();
            ((System.ComponentModel.ISupportInitialize)chartCP2).EndInit();
            ((System.ComponentModel.ISupportInitialize)chartCP3).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private PictureBox pictureBox1;
        private Label label5;
        private PictureBox pictureBox2;
        private Label lblTimeType;
        private Label label1;
        private Label lblTotal;
        private Label label2;
        private Label lblAvgDaily;
        private Label label3;
        private Label lblCalendar;
        private Label label4;
        private Label lblEmail;
        private Label label6;
        private Label lblConference;
        private Label label7;
        private Label lblSM;
        private Chart chartCP1;
        private Chart chartCP2;
        private Chart chartCP3;
    }
}
