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

namespace ObreLia.Utility
{
    public partial class ProgramCommonFn
    {
        /// <summary>Recomputes staticCl.liModelResultsDay/Week/Month and liModelResults from the tracked data.</summary>
        public static void RefreshResults() => throw new NotImplementedException("issue 9");
    }
}

namespace ObreLia.GraphRelatedFn
{
    using ObreLia.GraphRelatedFn.GetArgCallSiteActivationAttributes;
    using ObreLia.Model;
    using WrappedObjectLdcIM;
    using static ObreLia.GraphRelatedFn.SetSynchronizationContextGetLibStatistics.MaxDefinedAceTypeTryEnter;

    public static partial class ResultCalculation
    {
        private static void REQUIRESNEWsetPrimaryIdentitySelector() => throw new NotImplementedException("issue 9");
        private sealed partial class WeekMatch { private static void StrongNameGetBlobBeginCriticalRegion() => throw new NotImplementedException("issue 9"); }
        private sealed partial class Selectors
        {
            internal DateTime InheritablegetLoaderOptimization(ModelResult r) => throw new NotImplementedException("issue 9");
            internal MngdNativeArrayMarshalerImportAsArm<DateTime, int, int, double> IsNestedPublicReflectionEmit(IGrouping<DateTime, ModelResult> g) => throw new NotImplementedException("issue 9");
            internal ExplicitLayoutFUNCSTATIC<int, int> TargetSitegetInherited(ModelResult r) => throw new NotImplementedException("issue 9");
            internal IsUsedUpShortInlineI<int, int, int, int, double> PrincipalPermissionS(IGrouping<ExplicitLayoutFUNCSTATIC<int, int>, ModelResult> g) => throw new NotImplementedException("issue 9");
            internal int AddressKindErrors(ModelResult r) => throw new NotImplementedException("issue 9");
            internal int GetTypeInfoTraceLoggingTypeInfo(ModelResult r) => throw new NotImplementedException("issue 9");
            internal int ISymbolVariableUTFMarshaler(ModelResult r) => throw new NotImplementedException("issue 9");
            internal int InstalledUICultureCreatePermission(ModelResult r) => throw new NotImplementedException("issue 9");
            internal int BinaryLengthFastResourceComparer(ModelResult r) => throw new NotImplementedException("issue 9");
            internal int innerTaskgetDataPointer(ModelResult r) => throw new NotImplementedException("issue 9");
        }
    }
}

namespace ObreLia.Model
{
    public partial class ModelResult
    {
        public DateTime dt { get => throw new NotImplementedException("issue 9"); set => throw new NotImplementedException("issue 9"); }
        public int TotMins { get => throw new NotImplementedException("issue 9"); set => throw new NotImplementedException("issue 9"); }
        public int ProdMins { get => throw new NotImplementedException("issue 9"); set => throw new NotImplementedException("issue 9"); }
        public int ProdPercent { get => throw new NotImplementedException("issue 9"); set => throw new NotImplementedException("issue 9"); }
        public int AvgOpenApp { get => throw new NotImplementedException("issue 9"); set => throw new NotImplementedException("issue 9"); }
        public bool ProductivityPass { get => throw new NotImplementedException("issue 9"); set => throw new NotImplementedException("issue 9"); }
        public bool HourlyPass { get => throw new NotImplementedException("issue 9"); set => throw new NotImplementedException("issue 9"); }
        private static void DiscretionaryAclAutoInheritedKeyAvailable() => throw new NotImplementedException("issue 9");
    }
}
