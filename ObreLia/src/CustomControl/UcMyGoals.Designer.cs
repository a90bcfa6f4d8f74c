namespace ObreLia.CustomControl
{
    partial class UcMyGoals
    {
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            panel52 = new Panel();
            pictureBox7 = new PictureBox();
            label1 = new Label();
            flowLayoutPanel1 = new FlowLayoutPanel();
            flowLayoutPanel2 = new FlowLayoutPanel();
            flowLayoutPanel3 = new FlowLayoutPanel();
            panel8 = new Panel();
            pictureBox3 = new PictureBox();
            label4 = new Label();
            panel3 = new Panel();
            txtMinHoursPerDay = new TextBox();
            label9 = new Label();
            panel9 = new Panel();
            pictureBox4 = new PictureBox();
            label5 = new Label();
            panel5 = new Panel();
            txtMinHoursPerWeek = new TextBox();
            label10 = new Label();
            panel10 = new Panel();
            pictureBox5 = new PictureBox();
            label6 = new Label();
            panel6 = new Panel();
            txtMinHoursPerMonth = new TextBox();
            label11 = new Label();
            panel4 = new Panel();
            pictureBox1 = new PictureBox();
            label2 = new Label();
            panel1 = new Panel();
            txtMaxApplicationCount = new TextBox();
            label7 = new Label();
            panel7 = new Panel();
            pictureBox2 = new PictureBox();
            label3 = new Label();
            panel2 = new Panel();
            txtProductivityPercentMin = new TextBox();
            label8 = new Label();
            panel11 = new Panel();
            pictureBox6 = new PictureBox();
            panel12 = new Panel();
            chkFlashMotivational = new CheckBox();
            panel13 = new Panel();
            lblStatus = new Label();
            errorProvider = new ErrorProvider(components);
            ((System.ComponentModel.ISupportInitialize)pictureBox7).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox5).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox6).BeginInit();
            ((System.ComponentModel.ISupportInitialize)errorProvider).BeginInit();
            panel52.SuspendLayout();
            flowLayoutPanel1.SuspendLayout();
            flowLayoutPanel2.SuspendLayout();
            flowLayoutPanel3.SuspendLayout();
            panel8.SuspendLayout();
            panel9.SuspendLayout();
            panel10.SuspendLayout();
            panel4.SuspendLayout();
            panel7.SuspendLayout();
            panel3.SuspendLayout();
            panel5.SuspendLayout();
            panel6.SuspendLayout();
            panel1.SuspendLayout();
            panel2.SuspendLayout();
            panel11.SuspendLayout();
            panel12.SuspendLayout();
            panel13.SuspendLayout();
            SuspendLayout();
            // 
            // panel52
            // 
            panel52.Controls.Add(pictureBox7);
            panel52.Controls.Add(label1);
            panel52.Dock = DockStyle.Top;
            panel52.Name = "panel52";
            panel52.Size = new Size(600, 56);
            panel52.TabIndex = 0;
            // 
            // pictureBox7
            // 
            pictureBox7.Location = new Point(12, 12);
            pictureBox7.Name = "pictureBox7";
            pictureBox7.Size = new Size(32, 32);
            pictureBox7.TabStop = false;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Bold);
            label1.Location = new Point(52, 16);
            label1.Name = "label1";
            label1.Text = "My Goals";
            // 
            // flowLayoutPanel1
            // 
            flowLayoutPanel1.AutoScroll = true;
            flowLayoutPanel1.Controls.Add(flowLayoutPanel2);
            flowLayoutPanel1.Controls.Add(flowLayoutPanel3);
            flowLayoutPanel1.Controls.Add(panel13);
            flowLayoutPanel1.Dock = DockStyle.Fill;
            flowLayoutPanel1.FlowDirection = FlowDirection.TopDown;
            flowLayoutPanel1.WrapContents = false;
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            flowLayoutPanel1.TabIndex = 1;
            // 
            // flowLayoutPanel2
            // 
            flowLayoutPanel2.AutoSize = true;
            flowLayoutPanel2.Controls.Add(panel8);
            flowLayoutPanel2.Controls.Add(panel9);
            flowLayoutPanel2.Controls.Add(panel10);
            flowLayoutPanel2.FlowDirection = FlowDirection.TopDown;
            flowLayoutPanel2.Name = "flowLayoutPanel2";
            flowLayoutPanel2.TabIndex = 0;
            // 
            // flowLayoutPanel3
            // 
            flowLayoutPanel3.AutoSize = true;
            flowLayoutPanel3.Controls.Add(panel4);
            flowLayoutPanel3.Controls.Add(panel7);
            flowLayoutPanel3.Controls.Add(panel11);
            flowLayoutPanel3.FlowDirection = FlowDirection.TopDown;
            flowLayoutPanel3.Name = "flowLayoutPanel3";
            flowLayoutPanel3.TabIndex = 1;
            // 
            // panel8
            // 
            panel8.Controls.Add(pictureBox3);
            panel8.Controls.Add(label4);
            panel8.Controls.Add(panel3);
            panel8.Name = "panel8";
            panel8.Size = new Size(480, 40);
            panel8.TabIndex = 0;
            // 
            // pictureBox3
            // 
            pictureBox3.Location = new Point(8, 8);
            pictureBox3.Name = "pictureBox3";
            pictureBox3.Size = new Size(24, 24);
            pictureBox3.TabStop = false;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(40, 12);
            label4.Name = "label4";
            label4.Text = "Minimum hours per day";
            // 
            // panel3
            // 
            panel3.Controls.Add(txtMinHoursPerDay);
            panel3.Controls.Add(label9);
            panel3.Location = new Point(300, 6);
            panel3.Name = "panel3";
            panel3.Size = new Size(160, 28);
            panel3.TabIndex = 0;
            // 
            // txtMinHoursPerDay
            // 
            txtMinHoursPerDay.Location = new Point(0, 2);
            txtMinHoursPerDay.Name = "txtMinHoursPerDay";
            txtMinHoursPerDay.Size = new Size(80, 20);
            txtMinHoursPerDay.TabIndex = 0;
            txtMinHoursPerDay.TextChanged += txtMinHoursPerDay_TextChanged;
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new Point(88, 5);
            label9.Name = "label9";
            label9.Text = "hours";
            // 
            // panel9
            // 
            panel9.Controls.Add(pictureBox4);
            panel9.Controls.Add(label5);
            panel9.Controls.Add(panel5);
            panel9.Name = "panel9";
            panel9.Size = new Size(480, 40);
            panel9.TabIndex = 1;
            // 
            // pictureBox4
            // 
            pictureBox4.Location = new Point(8, 8);
            pictureBox4.Name = "pictureBox4";
            pictureBox4.Size = new Size(24, 24);
            pictureBox4.TabStop = false;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new Point(40, 12);
            label5.Name = "label5";
            label5.Text = "Minimum hours per week";
            // 
            // panel5
            // 
            panel5.Controls.Add(txtMinHoursPerWeek);
            panel5.Controls.Add(label10);
            panel5.Location = new Point(300, 6);
            panel5.Name = "panel5";
            panel5.Size = new Size(160, 28);
            panel5.TabIndex = 0;
            // 
            // txtMinHoursPerWeek
            // 
            txtMinHoursPerWeek.Location = new Point(0, 2);
            txtMinHoursPerWeek.Name = "txtMinHoursPerWeek";
            txtMinHoursPerWeek.Size = new Size(80, 20);
            txtMinHoursPerWeek.TabIndex = 0;
            txtMinHoursPerWeek.TextChanged += txtMinHoursPerWeek_TextChanged;
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new Point(88, 5);
            label10.Name = "label10";
            label10.Text = "hours";
            // 
            // panel10
            // 
            panel10.Controls.Add(pictureBox5);
            panel10.Controls.Add(label6);
            panel10.Controls.Add(panel6);
            panel10.Name = "panel10";
            panel10.Size = new Size(480, 40);
            panel10.TabIndex = 2;
            // 
            // pictureBox5
            // 
            pictureBox5.Location = new Point(8, 8);
            pictureBox5.Name = "pictureBox5";
            pictureBox5.Size = new Size(24, 24);
            pictureBox5.TabStop = false;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new Point(40, 12);
            label6.Name = "label6";
            label6.Text = "Minimum hours per month";
            // 
            // panel6
            // 
            panel6.Controls.Add(txtMinHoursPerMonth);
            panel6.Controls.Add(label11);
            panel6.Location = new Point(300, 6);
            panel6.Name = "panel6";
            panel6.Size = new Size(160, 28);
            panel6.TabIndex = 0;
            // 
            // txtMinHoursPerMonth
            // 
            txtMinHoursPerMonth.Location = new Point(0, 2);
            txtMinHoursPerMonth.Name = "txtMinHoursPerMonth";
            txtMinHoursPerMonth.Size = new Size(80, 20);
            txtMinHoursPerMonth.TabIndex = 0;
            txtMinHoursPerMonth.TextChanged += txtMinHoursPerMonth_TextChanged;
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Location = new Point(88, 5);
            label11.Name = "label11";
            label11.Text = "hours";
            // 
            // panel4
            // 
            panel4.Controls.Add(pictureBox1);
            panel4.Controls.Add(label2);
            panel4.Controls.Add(panel1);
            panel4.Name = "panel4";
            panel4.Size = new Size(480, 40);
            panel4.TabIndex = 3;
            // 
            // pictureBox1
            // 
            pictureBox1.Location = new Point(8, 8);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(24, 24);
            pictureBox1.TabStop = false;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(40, 12);
            label2.Name = "label2";
            label2.Text = "Maximum applications shown";
            // 
            // panel1
            // 
            panel1.Controls.Add(txtMaxApplicationCount);
            panel1.Controls.Add(label7);
            panel1.Location = new Point(300, 6);
            panel1.Name = "panel1";
            panel1.Size = new Size(160, 28);
            panel1.TabIndex = 0;
            // 
            // txtMaxApplicationCount
            // 
            txtMaxApplicationCount.Location = new Point(0, 2);
            txtMaxApplicationCount.Name = "txtMaxApplicationCount";
            txtMaxApplicationCount.Size = new Size(80, 20);
            txtMaxApplicationCount.TabIndex = 0;
            txtMaxApplicationCount.TextChanged += txtMaxApplicationCount_TextChanged;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new Point(88, 5);
            label7.Name = "label7";
            label7.Text = "apps";
            // 
            // panel7
            // 
            panel7.Controls.Add(pictureBox2);
            panel7.Controls.Add(label3);
            panel7.Controls.Add(panel2);
            panel7.Name = "panel7";
            panel7.Size = new Size(480, 40);
            panel7.TabIndex = 4;
            // 
            // pictureBox2
            // 
            pictureBox2.Location = new Point(8, 8);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new Size(24, 24);
            pictureBox2.TabStop = false;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(40, 12);
            label3.Name = "label3";
            label3.Text = "Minimum productivity";
            // 
            // panel2
            // 
            panel2.Controls.Add(txtProductivityPercentMin);
            panel2.Controls.Add(label8);
            panel2.Location = new Point(300, 6);
            panel2.Name = "panel2";
            panel2.Size = new Size(160, 28);
            panel2.TabIndex = 0;
            // 
            // txtProductivityPercentMin
            // 
            txtProductivityPercentMin.Location = new Point(0, 2);
            txtProductivityPercentMin.Name = "txtProductivityPercentMin";
            txtProductivityPercentMin.Size = new Size(80, 20);
            txtProductivityPercentMin.TabIndex = 0;
            txtProductivityPercentMin.TextChanged += txtProductivityPercentMin_TextChanged;
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new Point(88, 5);
            label8.Name = "label8";
            label8.Text = "%";
            // 
            // panel11
            // 
            panel11.Controls.Add(pictureBox6);
            panel11.Controls.Add(panel12);
            panel11.Name = "panel11";
            panel11.Size = new Size(480, 40);
            panel11.TabIndex = 2;
            // 
            // pictureBox6
            // 
            pictureBox6.Location = new Point(8, 8);
            pictureBox6.Name = "pictureBox6";
            pictureBox6.Size = new Size(24, 24);
            pictureBox6.TabStop = false;
            // 
            // panel12
            // 
            panel12.Controls.Add(chkFlashMotivational);
            panel12.Location = new Point(40, 6);
            panel12.Name = "panel12";
            panel12.Size = new Size(420, 28);
            panel12.TabIndex = 0;
            // 
            // chkFlashMotivational
            // 
            chkFlashMotivational.AutoSize = true;
            chkFlashMotivational.Location = new Point(0, 4);
            chkFlashMotivational.Name = "chkFlashMotivational";
            chkFlashMotivational.Text = "Flash motivational quotes";
            chkFlashMotivational.TabIndex = 0;
            chkFlashMotivational.CheckedChanged += chkFlashMotivational_CheckedChanged;
            // 
            // panel13
            // 
            panel13.Controls.Add(lblStatus);
            panel13.Name = "panel13";
            panel13.Size = new Size(480, 32);
            panel13.TabIndex = 2;
            // 
            // lblStatus
            // 
            lblStatus.AutoSize = true;
            lblStatus.Location = new Point(8, 8);
            lblStatus.Name = "lblStatus";
            // 
            // errorProvider
            // 
            errorProvider.ContainerControl = this;
            // 
            // UcMyGoals
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(flowLayoutPanel1);
            Controls.Add(panel52);
            Name = "UcMyGoals";
            Size = new Size(600, 420);
            Load += UcMyGoals_Load;
            ((System.ComponentModel.ISupportInitialize)pictureBox7).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox3).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox4).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox5).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox2).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox6).EndInit();
            ((System.ComponentModel.ISupportInitialize)errorProvider).EndInit();
            panel52.ResumeLayout(false);
            panel52.PerformLayout();
            flowLayoutPanel1.ResumeLayout(false);
            flowLayoutPanel1.PerformLayout();
            flowLayoutPanel2.ResumeLayout(false);
            flowLayoutPanel2.PerformLayout();
            flowLayoutPanel3.ResumeLayout(false);
            flowLayoutPanel3.PerformLayout();
            panel8.ResumeLayout(false);
            panel8.PerformLayout();
            panel9.ResumeLayout(false);
            panel9.PerformLayout();
            panel10.ResumeLayout(false);
            panel10.PerformLayout();
            panel4.ResumeLayout(false);
            panel4.PerformLayout();
            panel7.ResumeLayout(false);
            panel7.PerformLayout();
            panel3.ResumeLayout(false);
            panel3.PerformLayout();
            panel5.ResumeLayout(false);
            panel5.PerformLayout();
            panel6.ResumeLayout(false);
            panel6.PerformLayout();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            panel11.ResumeLayout(false);
            panel11.PerformLayout();
            panel12.ResumeLayout(false);
            panel12.PerformLayout();
            panel13.ResumeLayout(false);
            panel13.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
