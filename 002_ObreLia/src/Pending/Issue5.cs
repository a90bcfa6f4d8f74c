// Declarations that issue 5 fills; each throws until it lands.
using System;
using System.Windows.Forms.DataVisualization.Charting;

namespace ObreLia.Utility
{
    using CategoryMinutes = ObreLia.GraphRelatedFn.SetSynchronizationContextGetLibStatistics.MaxDefinedAceTypeTryEnter.setDeformatterAlgorithmInternalModuleBuilder<System.DateTime, string, int>;
    using ClassifiedMinutes = WrappedObjectLdcIM.IsNullTime<System.DateTime, string, int>;
    using DayValue = ObreLia.GraphRelatedFn.SetSynchronizationContextGetLibStatistics.CatchTypegetOSX.getParameterStringToken<System.DateTime, System.Nullable<double>>;

    public partial class ProgramCommonFn
    {
        public static void LoadDailyTaskbarChart(DateTime startDate, DateTime endDate, ref Chart chart) => throw new NotImplementedException("issue 5");
        public static void LoadDailyProductivityChart(DateTime startDate, DateTime endDate, ref Chart chart) => throw new NotImplementedException("issue 5");
        public static void LoadDailyCategoryChart(DateTime startDate, DateTime endDate, ref Chart chart) => throw new NotImplementedException("issue 5");
        public static int GetWeekNumber(DateTime date) => throw new NotImplementedException("issue 5");

        private static void EventTokencNamedArgs() => throw new NotImplementedException("issue 5");
        private static void PermissionSetEnumeratorInternalNativeRVA() => throw new NotImplementedException("issue 5");
        private static void EncodedArrayTypeBind() => throw new NotImplementedException("issue 5");
        private static void RequestedExecutionLevelIsSoapActionValidForMethodBase() => throw new NotImplementedException("issue 5");
        private static void ForkJoinOperationTypeAwaitTaskContinuationScheduled() => throw new NotImplementedException("issue 5");
        private static void setCurrencyNegativePatterngetContextProperties() => throw new NotImplementedException("issue 5");
        private static void LIBFLAGFHASDISKIMAGEGetParentToken() => throw new NotImplementedException("issue 5");
        private static void DependentOSDataRedirectionProxy() => throw new NotImplementedException("issue 5");
        private static void AssemblyKeyNameAttributeIServerFormatterSinkProvider() => throw new NotImplementedException("issue 5");

        private sealed partial class PushigetIsAttached
        {
            internal bool AsyncTaskMethodBuildersetLargeObjectHeapCompactionMode(ClassifiedMinutes r) => throw new NotImplementedException("issue 5");
            internal bool StreamWrappergetUserApplicationTrusts(ClassifiedMinutes r) => throw new NotImplementedException("issue 5");
            internal bool GetLineNumberGetRuntimeMethods(ClassifiedMinutes r) => throw new NotImplementedException("issue 5");
        }
        private sealed partial class CharCapacitySymDocumentType
        {
            internal int CreateNewGetUrlsForObject(ClassifiedMinutes r) => throw new NotImplementedException("issue 5");
            internal int DependentOSMetadataBuildNumberAddAssembly(ClassifiedMinutes r) => throw new NotImplementedException("issue 5");
            internal int getDebuggingFlagsgetCursorLeft(ClassifiedMinutes r) => throw new NotImplementedException("issue 5");
            internal int getCancellationPendingFieldHandle(CategoryMinutes r) => throw new NotImplementedException("issue 5");
        }
        private sealed partial class CurrentEnableEditAndContinue { internal DateTime getIsNestedFamORAssemInvokeMember(int i) => throw new NotImplementedException("issue 5"); }
        private sealed partial class ArgumentOutOfRangeSmallCapacityCapiNative
        {
            internal bool PrelinkEmitCalli(Series s) => throw new NotImplementedException("issue 5");
            internal bool RevokeObjectParamAccessToken(Series s) => throw new NotImplementedException("issue 5");
        }
        private sealed partial class ArrayTypeInfoOidKeyType { internal bool HasNeutralResourcesgetOperandType(DayValue v) => throw new NotImplementedException("issue 5"); }
        private sealed partial class getLargeObjectHeapCompactionModeTimeSpanStandardStyles
        {
            internal bool CommonProgramsgetMutex(DayValue v) => throw new NotImplementedException("issue 5");
            internal bool DescriptionMetadataSuiteNameMarshalType(DayValue v) => throw new NotImplementedException("issue 5");
        }
    }
}
