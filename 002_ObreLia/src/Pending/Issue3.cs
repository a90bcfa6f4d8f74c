// Declarations that issue 3 fills; each throws until it lands.
using System;

namespace ObreLia
{
    public partial class DelegateHelper { private static void Initialize() => throw new NotImplementedException("issue 3"); }
    public partial class Form1 : Form { public void AddNewUserCategory(ObreLia.Model.CategoryClassificationByUser category) => throw new NotImplementedException("issue 3"); }

    internal static class Program
    {
        [STAThread]
        private static void Main() => throw new NotImplementedException("issue 3");
    }
}

namespace ObreLia.Model
{
    public partial class Quote { private static void GenerateManifestsetUseAttribute() => throw new NotImplementedException("issue 3"); }
}
