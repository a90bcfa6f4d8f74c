using ObreLia.Utility;

namespace ObreLia.CustomControl
{
    /// <summary>The monthly results (staticCl.liModelResultsMonth), one row each.</summary>
    public partial class ucMyResultsMonthly : UserControl
    {
        public ucMyResultsMonthly()
        {
            InitializeComponent();
            // The lists are read here, so staticCl.liModelResultsMonth must exist first.
            LoadMyData();
        }

        public void LoadMyData() => ucMyResults.ShowResults(dgvResults, staticCl.liModelResultsMonth, "MMMM yyyy");
    }
}
