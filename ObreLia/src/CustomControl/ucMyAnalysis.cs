using System.Drawing;
using System.Windows.Forms;
using Microsoft.EntityFrameworkCore;
using ObreLia.GraphRelatedFn;
using ObreLia.Utility;
using System.Windows.Forms.DataVisualization.Charting;


namespace ObreLia.CustomControl
{
    public partial class ucMyAnalysis : UserControl
    {

        /// <summary>
        /// All three views are built up front and kept in staticCl, so the link handlers reuse them
        /// instead of creating new ones. Building the week view already queries the database for
        /// the current week. The Day view is shown first.
        /// </summary>
        public ucMyAnalysis()
        {
            InitializeComponent();
            staticCl.ucAnalysisDayobj = new ucAnalysisDay();
            staticCl.ucAnalysisMonthObj = new ucAnalysisMonth();
            staticCl.ucAnalysisWeekObj = new ucAnalysisWeek();

            // All three views share one panel. A link click shows the chosen one and hides the others.
            flowLayoutPanel1.Controls.Add(staticCl.ucAnalysisDayobj);
            flowLayoutPanel1.Controls.Add(staticCl.ucAnalysisWeekObj);
            flowLayoutPanel1.Controls.Add(staticCl.ucAnalysisMonthObj);

            // Sets the starting highlight of linkLabel1, the Day view's link. Each handler then sets
            // all three labels so only one colour pattern is shown at a time.
            linkLabel1.BackColor = Color.White;
            ShowView(staticCl.ucAnalysisDayobj);
        }

        /// <summary>The panel lays out every visible child, so only the chosen view stays visible.</summary>
        private void ShowView(Control view)
        {
            foreach (Control child in flowLayoutPanel1.Controls) child.Visible = child == view;
        }
        private void linkLabel3_LinkClicked(object? sender, LinkLabelLinkClickedEventArgs e)
        {
            staticCl.ucAnalysisMonthObj.BringToFront();
            ShowView(staticCl.ucAnalysisMonthObj);
            linkLabel2.BackColor = Color.Lavender;
            linkLabel1.BackColor = Color.Lavender;
            linkLabel3.BackColor = Color.White;

        }

        private void linkLabel1_LinkClicked(object? sender, LinkLabelLinkClickedEventArgs e)
        {
            staticCl.ucAnalysisDayobj.BringToFront();
            ShowView(staticCl.ucAnalysisDayobj);

            linkLabel2.BackColor = Color.Lavender;
            linkLabel1.BackColor = Color.White;
            linkLabel3.BackColor = Color.Lavender;
        }

        private void linkLabel2_LinkClicked(object? sender, LinkLabelLinkClickedEventArgs e)
        {
            staticCl.ucAnalysisWeekObj.BringToFront();
            ShowView(staticCl.ucAnalysisWeekObj);
          
            linkLabel2.BackColor = Color.White;
            linkLabel1.BackColor = Color.Lavender;
            linkLabel3.BackColor = Color.Lavender;
        }
    }
}
