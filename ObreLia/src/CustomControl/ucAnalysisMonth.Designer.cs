using System.Windows.Forms.DataVisualization.Charting;

namespace ObreLia.CustomControl;

partial class ucAnalysisMonth
{
    private void InitializeComponent()
    {
        flpTop = new FlowLayoutPanel();
        picPrevious = new PictureBox();
        lblMonth = new Label();
        picNext = new PictureBox();
        picRefresh = new PictureBox();
        picCalendar = new PictureBox();
        pnlSummary = new Panel();
        lblTotalTimeWorkedCaption = new Label();
        lblTotalTimeWorked = new Label();
        lblAverageTimeCaption = new Label();
        lblAverageTime = new Label();
        flpProductive = new FlowLayoutPanel();
        lblProductiveCaption = new Label();
        lblProductiveTime = new Label();
        flpNonProductive = new FlowLayoutPanel();
        lblNonProductiveCaption = new Label();
        lblNonProductiveTime = new Label();
        chartMain = new Chart();
        chartProductivity = new Chart();
        chartCategory = new Chart();
        ((System.ComponentModel.ISupportInitialize)picPrevious).BeginInit();
        ((System.ComponentModel.ISupportInitialize)picNext).BeginInit();
        ((System.ComponentModel.ISupportInitialize)picRefresh).BeginInit();
        ((System.ComponentModel.ISupportInitialize)picCalendar).BeginInit();
        ((System.ComponentModel.ISupportInitialize)chartMain).BeginInit();
        ((System.ComponentModel.ISupportInitialize)chartProductivity).BeginInit();
        ((System.ComponentModel.ISupportInitialize)chartCategory).BeginInit();
        flpTop.SuspendLayout();
        pnlSummary.SuspendLayout();
        flpProductive.SuspendLayout();
        flpNonProductive.SuspendLayout();
        SuspendLayout();
        //
        // flpTop
        //
        flpTop.Controls.Add(picPrevious);
        flpTop.Controls.Add(lblMonth);
        flpTop.Controls.Add(picNext);
        flpTop.Controls.Add(picRefresh);
        flpTop.Controls.Add(picCalendar);
        flpTop.Location = new Point(10, 5);
        flpTop.Name = "flpTop";
        flpTop.Size = new Size(880, 36);
        //
        // picPrevious, picNext, picRefresh, picCalendar (blank images until the art is supplied)
        //
        foreach (var picture in new[] { picPrevious, picNext, picRefresh, picCalendar })
        {
            picture.Image = new Bitmap(28, 28);
            picture.Size = new Size(28, 28);
            picture.SizeMode = PictureBoxSizeMode.Zoom;
            picture.MouseEnter += picNavigation_MouseEnter;
            picture.MouseLeave += picNavigation_MouseLeave;
        }
        picPrevious.Name = "picPrevious";
        picPrevious.Click += picPrevious_Click;
        picNext.Name = "picNext";
        picNext.Click += picNext_Click;
        picRefresh.Name = "picRefresh";
        picRefresh.Click += picRefresh_Click;
        picCalendar.Name = "picCalendar";
        //
        // lblMonth
        //
        lblMonth.Font = new Font("Segoe UI", 12F, FontStyle.Bold);
        lblMonth.Name = "lblMonth";
        lblMonth.Size = new Size(300, 28);
        lblMonth.TextAlign = ContentAlignment.MiddleCenter;
        //
        // pnlSummary
        //
        pnlSummary.Controls.Add(lblTotalTimeWorkedCaption);
        pnlSummary.Controls.Add(lblTotalTimeWorked);
        pnlSummary.Controls.Add(lblAverageTimeCaption);
        pnlSummary.Controls.Add(lblAverageTime);
        pnlSummary.Controls.Add(flpProductive);
        pnlSummary.Controls.Add(flpNonProductive);
        pnlSummary.Location = new Point(10, 45);
        pnlSummary.Name = "pnlSummary";
        pnlSummary.Size = new Size(880, 60);
        lblTotalTimeWorkedCaption.Location = new Point(0, 5);
        lblTotalTimeWorkedCaption.Name = "lblTotalTimeWorkedCaption";
        lblTotalTimeWorkedCaption.Size = new Size(140, 20);
        lblTotalTimeWorkedCaption.Text = "Total time worked";
        lblTotalTimeWorked.Location = new Point(0, 28);
        lblTotalTimeWorked.Name = "lblTotalTimeWorked";
        lblTotalTimeWorked.Size = new Size(140, 24);
        lblAverageTimeCaption.Location = new Point(160, 5);
        lblAverageTimeCaption.Name = "lblAverageTimeCaption";
        lblAverageTimeCaption.Size = new Size(140, 20);
        lblAverageTimeCaption.Text = "Daily average";
        lblAverageTime.Location = new Point(160, 28);
        lblAverageTime.Name = "lblAverageTime";
        lblAverageTime.Size = new Size(140, 24);
        //
        // flpProductive, flpNonProductive
        //
        flpProductive.Controls.Add(lblProductiveCaption);
        flpProductive.Controls.Add(lblProductiveTime);
        flpProductive.FlowDirection = FlowDirection.TopDown;
        flpProductive.Location = new Point(320, 0);
        flpProductive.Name = "flpProductive";
        flpProductive.Size = new Size(160, 60);
        lblProductiveCaption.Name = "lblProductiveCaption";
        lblProductiveCaption.Size = new Size(150, 20);
        lblProductiveCaption.Text = "Productive";
        lblProductiveTime.Name = "lblProductiveTime";
        lblProductiveTime.Size = new Size(150, 24);
        flpNonProductive.Controls.Add(lblNonProductiveCaption);
        flpNonProductive.Controls.Add(lblNonProductiveTime);
        flpNonProductive.FlowDirection = FlowDirection.TopDown;
        flpNonProductive.Location = new Point(490, 0);
        flpNonProductive.Name = "flpNonProductive";
        flpNonProductive.Size = new Size(160, 60);
        lblNonProductiveCaption.Name = "lblNonProductiveCaption";
        lblNonProductiveCaption.Size = new Size(150, 20);
        lblNonProductiveCaption.Text = "Non-productive";
        lblNonProductiveTime.Name = "lblNonProductiveTime";
        lblNonProductiveTime.Size = new Size(150, 24);
        //
        // chartMain, chartProductivity, chartCategory
        //
        foreach (var chart in new[] { chartMain, chartProductivity, chartCategory })
        {
            chart.ChartAreas.Add(new ChartArea("ChartArea1"));
            chart.Legends.Add(new Legend("Legend1"));
        }
        chartMain.Location = new Point(10, 110);
        chartMain.Name = "chartMain";
        chartMain.Size = new Size(880, 250);
        chartProductivity.Location = new Point(10, 370);
        chartProductivity.Name = "chartProductivity";
        chartProductivity.Size = new Size(435, 260);
        chartCategory.Location = new Point(455, 370);
        chartCategory.Name = "chartCategory";
        chartCategory.Size = new Size(435, 260);
        //
        // ucAnalysisMonth
        //
        BackColor = Color.White;
        Controls.Add(flpTop);
        Controls.Add(pnlSummary);
        Controls.Add(chartMain);
        Controls.Add(chartProductivity);
        Controls.Add(chartCategory);
        Name = "ucAnalysisMonth";
        Size = new Size(900, 640);
        Load += ucAnalysisMonth_Load;
        ((System.ComponentModel.ISupportInitialize)picPrevious).EndInit();
        ((System.ComponentModel.ISupportInitialize)picNext).EndInit();
        ((System.ComponentModel.ISupportInitialize)picRefresh).EndInit();
        ((System.ComponentModel.ISupportInitialize)picCalendar).EndInit();
        ((System.ComponentModel.ISupportInitialize)chartMain).EndInit();
        ((System.ComponentModel.ISupportInitialize)chartProductivity).EndInit();
        ((System.ComponentModel.ISupportInitialize)chartCategory).EndInit();
        flpTop.ResumeLayout(false);
        pnlSummary.ResumeLayout(false);
        flpProductive.ResumeLayout(false);
        flpNonProductive.ResumeLayout(false);
        ResumeLayout(false);
    }
}
