using ObreLia.Model;
using ObreLia.Utility;

namespace ObreLia.CustomControl
{
    public partial class ucMyResults : UserControl
    {
        /// <summary>
        /// Builds the three result views once, keeps them in staticCl and stacks them in one panel;
        /// a link brings the chosen one to the front.
        /// </summary>
        public ucMyResults()
        {
            InitializeComponent();
            staticCl.ucMyResultsDailyObj = new ucMyResultsDaily();
            staticCl.ucMyResultsWeeklyObj = new ucMyResultsWeekly();
            staticCl.ucMyResultsMonthlyObj = new ucMyResultsMonthly();
            foreach (UserControl view in new UserControl[] { staticCl.ucMyResultsMonthlyObj, staticCl.ucMyResultsWeeklyObj, staticCl.ucMyResultsDailyObj })
            {
                view.Dock = DockStyle.Fill;
                pnlResults.Controls.Add(view);
            }
            ShowView(staticCl.ucMyResultsDailyObj, lnkDaily);
        }

        /// <summary>Shows the results lists again (after a refresh of staticCl's results).</summary>
        public void LoadMyData()
        {
            staticCl.ucMyResultsDailyObj.LoadMyData();
            staticCl.ucMyResultsWeeklyObj.LoadMyData();
            staticCl.ucMyResultsMonthlyObj.LoadMyData();
        }

        /// <summary>Fills a results grid: period, total and productive time, percent, open apps and the two verdicts.</summary>
        internal static void ShowResults(DataGridView grid, List<ModelResult> results, string periodFormat)
        {
            grid.Rows.Clear();
            foreach (var result in results)
                grid.Rows.Add(result.dt.ToString(periodFormat), HoursAndMinutes(result.TotMins), HoursAndMinutes(result.ProdMins), result.ProdPercent + "%", result.AvgOpenApp, result.ProductivityPass ? "Yes" : "No", result.HourlyPass ? "Yes" : "No");
        }

        private static string HoursAndMinutes(int minutes) => $"{minutes / 60}:{minutes % 60:00}";

        private void ShowView(UserControl view, LinkLabel link)
        {
            view.BringToFront();
            foreach (var each in new[] { lnkDaily, lnkWeekly, lnkMonthly })
                each.BackColor = each == link ? Color.White : Color.Lavender;
        }

        private void lnkDaily_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) => ShowView(staticCl.ucMyResultsDailyObj, lnkDaily);

        private void lnkWeekly_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) => ShowView(staticCl.ucMyResultsWeeklyObj, lnkWeekly);

        private void lnkMonthly_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) => ShowView(staticCl.ucMyResultsMonthlyObj, lnkMonthly);
    }
}
