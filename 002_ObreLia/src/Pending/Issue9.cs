// Declarations that issue 9 fills; each throws until it lands.
using System;

namespace ObreLia.CustomControl
{
    public partial class ucMyResults : UserControl
    {
        public ucMyResults() => throw new NotImplementedException("issue 9");
        /// <summary>Shows the results lists again (after a refresh of staticCl's results).</summary>
        public void LoadMyData() => throw new NotImplementedException("issue 9");
    }
    public partial class ucMyResultsDaily : UserControl { public ucMyResultsDaily() => throw new NotImplementedException("issue 9"); }
    public partial class ucMyResultsWeekly : UserControl { public ucMyResultsWeekly() => throw new NotImplementedException("issue 9"); }
    public partial class ucMyResultsMonthly : UserControl { public ucMyResultsMonthly() => throw new NotImplementedException("issue 9"); }
}
