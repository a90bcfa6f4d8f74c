using ObreLia.Utility;

namespace ObreLia.CustomControl
{
    /// <summary>The daily results (staticCl.liModelResultsDay), one row each.</summary>
    public partial class ucMyResultsDaily : UserControl
    {
        public ucMyResultsDaily()
        {
            InitializeComponent();
            // The lists are read here, so staticCl.liModelResultsDay must exist first.
            LoadMyData();
        }

        /// <summary>
        /// Day and month names follow the current culture.
        /// </summary>
        public void LoadMyData() => ucMyResults.ShowResults(dgvResults, staticCl.liModelResultsDay, "ddd dd MMM yyyy");
    }
}
