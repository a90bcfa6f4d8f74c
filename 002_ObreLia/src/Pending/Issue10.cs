// Declarations that issue 10 fills; each throws until it lands.
using System;

namespace ObreLia.CustomControl
{
    public partial class ucSettings : UserControl { public ucSettings() => throw new NotImplementedException("issue 10"); }
}

namespace ObreLia.CustomControl
{
    public partial class ucUserCategory : UserControl { public ucUserCategory(string text, EditExe owner) => throw new NotImplementedException("issue 10"); }
}

namespace ObreLia
{
    public partial class EditExe
    {
        /// <summary>Binds the category combo and chips to staticCl.liCategoryByUser again, selects the named one, and reruns RefreshUI.</summary>
        public void ShowCategories(string selected) => throw new NotImplementedException("issue 10");
    }
}
