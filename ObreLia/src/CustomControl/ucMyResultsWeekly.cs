using ObreLia.Utility;

namespace ObreLia.CustomControl
{
    /// <summary>The weekly results (staticCl.liModelResultsWeek), one row each.</summary>
    public partial class ucMyResultsWeekly : UserControl
    {
        public ucMyResultsWeekly()
        {
            InitializeComponent();
            // The lists are read here, so staticCl.liModelResultsWeek must exist first.
            LoadMyData();
        }

        public void LoadMyData() => ucMyResults.ShowResults(dgvResults, staticCl.liModelResultsWeek, "dd MMM yyyy");
    }
}
