// Declarations that open issues fill; each throws until its issue lands.
using System;
using System.Runtime.CompilerServices;

namespace ObreLia.CustomControl
{
    public partial class ucSettings : UserControl { public ucSettings() => throw new NotImplementedException("issue 10"); }
    public partial class ucMyResults : UserControl { public ucMyResults() => throw new NotImplementedException("issue 9"); }
    public partial class ucMyResultsDaily : UserControl { public ucMyResultsDaily() => throw new NotImplementedException("issue 9"); }
    public partial class ucMyResultsWeekly : UserControl { public ucMyResultsWeekly() => throw new NotImplementedException("issue 9"); }
    public partial class ucMyResultsMonthly : UserControl { public ucMyResultsMonthly() => throw new NotImplementedException("issue 9"); }

    public partial class UcMyGoals
    {
        private partial struct SaveGoalsStateMachine
        {
            public void MoveNext() => throw new NotImplementedException("issue 8");
            public void SetStateMachine(IAsyncStateMachine stateMachine) => throw new NotImplementedException("issue 8");
        }
    }
}

namespace ObreLia.CustomControl
{
    public partial class UcMyGoals
    {
        private void SaveGoals() => throw new NotImplementedException("issue 8");
        public void LoadMyData() => throw new NotImplementedException("issue 8");
        private static void InitStateHandles() => throw new NotImplementedException("issue 8");
        private sealed partial class CharFilters
        {
            internal bool IsAllowedCharA(char c) => throw new NotImplementedException("issue 8");
            internal bool IsAllowedCharB(char c) => throw new NotImplementedException("issue 8");
            internal bool IsAllowedCharC(char c) => throw new NotImplementedException("issue 8");
            internal bool IsAllowedCharD(char c) => throw new NotImplementedException("issue 8");
            internal bool IsAllowedCharE(char c) => throw new NotImplementedException("issue 8");
        }
        private partial struct SaveGoalsStateMachine
        {
            private static void InitStateHandles() => throw new NotImplementedException("issue 8");
        }
    }

    public partial class ucAnalysisDay { private void LoadMyData() => throw new NotImplementedException("issue 5"); }
    public partial class ucAnalysisMonth { private void LoadMyData() => throw new NotImplementedException("issue 5"); }

    public partial class ucMyAnalysis
    {
        private FlowLayoutPanel flowLayoutPanel1;
        private LinkLabel linkLabel1, linkLabel2, linkLabel3;
        private void InitializeComponent() => throw new NotImplementedException("issue 5");
    }

    public partial class ucAnalysisWeek
    {
        private System.Windows.Forms.DataVisualization.Charting.Chart chartCP1, chartCP2, chartCP3;
        private Label lblTotal, lblAvgDaily, lblCalendar, lblEmail, lblConference, lblSM;
        private void InitializeComponent() => throw new NotImplementedException("issue 6");
    }
}

namespace ObreLia.Utility
{
    public static class DatabaseAccess
    {
        public static List<string> GetArchYear() => throw new NotImplementedException("issue 6");
        public static void CreateLastLogTableVar(string year) => throw new NotImplementedException("issue 6");
        public static HashSet<string> GetDistinctAppsName() => throw new NotImplementedException("issue 6");
        public static List<ObreLia.GraphRelatedFn.SingleRunMetrics> GetSumForEachApp(DateTime start, DateTime end, string[] apps) => throw new NotImplementedException("issue 6");
        public static ObreLia.GraphRelatedFn.AppDBSchema[] GetAggregateUptoTime(DateTime start, DateTime end) => throw new NotImplementedException("issue 6");
    }

    public static class Helper
    {
        public static ObreLia.GraphRelatedFn.SingleRunMetrics WeeklyApp(DateTime start, DateTime end) => throw new NotImplementedException("issue 6");
        public static List<ObreLia.GraphRelatedFn.TimeTracker> GenerateHourlyTimeSlots() => throw new NotImplementedException("issue 6");
        public static void GetTimeBuckets(ObreLia.GraphRelatedFn.AppDBSchema[] runs, List<ObreLia.GraphRelatedFn.TimeTracker> slots) => throw new NotImplementedException("issue 6");
    }

    public static partial class UtilityFn
    {
        public static DateTime RoundDateTime(DateTime value) => throw new NotImplementedException("issue 4");
        private static System.Data.DataTable ToDataTable<T>(List<T> items) => throw new NotImplementedException("issue 4");
        private static string setMonitoringIsEnabledCANOF() => throw new NotImplementedException("issue 4");
        private static string CMSFILEWRITABLETYPEAPPLICATIONDATAPOLICYCREATEPRIVILEGE() => throw new NotImplementedException("issue 4");
        private static string DeclareLocalsetShadowCopyFiles() => throw new NotImplementedException("issue 4");
        private static string getLeaseManagerPollTimeGetComponentPayloadPath() => throw new NotImplementedException("issue 4");
        private static string GetLibStatisticsReadChars(string a, string b, string c, string d, string e) => throw new NotImplementedException("issue 4");
        private static void StrongNameIdentityPermissionGetSurrogateForCyclicalReference() => throw new NotImplementedException("issue 4");
    }

    public partial class ProgramCommonFn
    {
        private static void EventTokencNamedArgs() => throw new NotImplementedException("issue 5");
        private static void PermissionSetEnumeratorInternalNativeRVA() => throw new NotImplementedException("issue 5");
        private static void EncodedArrayTypeBind() => throw new NotImplementedException("issue 5");
        private static void RequestedExecutionLevelIsSoapActionValidForMethodBase() => throw new NotImplementedException("issue 5");
        private static void ForkJoinOperationTypeAwaitTaskContinuationScheduled() => throw new NotImplementedException("issue 5");
        private static void setCurrencyNegativePatterngetContextProperties() => throw new NotImplementedException("issue 5");
        private static void LIBFLAGFHASDISKIMAGEGetParentToken() => throw new NotImplementedException("issue 5");
        private static void DependentOSDataRedirectionProxy() => throw new NotImplementedException("issue 5");
        private static void AssemblyKeyNameAttributeIServerFormatterSinkProvider() => throw new NotImplementedException("issue 5");
    }
}

namespace ObreLia.GraphRelatedFn
{
    public class SingleRunMetrics { }
    public class AppDBSchema { }
    public class TimeTracker { }
    public class NWS { public int timespent; }
}

namespace ObreLia
{
    public partial class DelegateHelper { private static void Initialize() => throw new NotImplementedException("issue 3"); }
    public partial class Form1 : Form { public void AddNewUserCategory(ObreLia.Model.CategoryClassificationByUser category) => throw new NotImplementedException("issue 3"); }
    public partial class ucUserCategory : UserControl { public ucUserCategory(string text, EditExe owner) => throw new NotImplementedException("issue 10"); }

    internal static class Program
    {
        [STAThread]
        private static void Main() => throw new NotImplementedException("issue 3");
    }
}

namespace ObreLia.Utility
{
    using CategoryMinutes = ObreLia.GraphRelatedFn.SetSynchronizationContextGetLibStatistics.MaxDefinedAceTypeTryEnter.setDeformatterAlgorithmInternalModuleBuilder<System.DateTime, string, int>;
    using ClassifiedMinutes = WrappedObjectLdcIM.IsNullTime<System.DateTime, string, int>;
    using DayValue = ObreLia.GraphRelatedFn.SetSynchronizationContextGetLibStatistics.CatchTypegetOSX.getParameterStringToken<System.DateTime, System.Nullable<double>>;

    public partial class ProgramCommonFn
    {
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
            internal bool PrelinkEmitCalli(System.Windows.Forms.DataVisualization.Charting.Series s) => throw new NotImplementedException("issue 5");
            internal bool RevokeObjectParamAccessToken(System.Windows.Forms.DataVisualization.Charting.Series s) => throw new NotImplementedException("issue 5");
        }
        private sealed partial class ArrayTypeInfoOidKeyType { internal bool HasNeutralResourcesgetOperandType(DayValue v) => throw new NotImplementedException("issue 5"); }
        private sealed partial class getLargeObjectHeapCompactionModeTimeSpanStandardStyles
        {
            internal bool CommonProgramsgetMutex(DayValue v) => throw new NotImplementedException("issue 5");
            internal bool DescriptionMetadataSuiteNameMarshalType(DayValue v) => throw new NotImplementedException("issue 5");
        }
    }
}

namespace ObreLia.GraphRelatedFn
{
    using ObreLia.GraphRelatedFn.GetArgCallSiteActivationAttributes;
    using ObreLia.Model;
    using WrappedObjectLdcIM;
    using static ObreLia.GraphRelatedFn.SetSynchronizationContextGetLibStatistics.MaxDefinedAceTypeTryEnter;

    public static partial class GraphFn
    {
        private static void SetSwitchStackEnumerator() => throw new NotImplementedException("issue 5");
        private static TimeSpan? GetAverageTime(List<DateTime> times) => throw new NotImplementedException("issue 5");
        private static TimeSpan? LocalDataStoreMgrsetOutputEncoding(List<DateTime> times) => throw new NotImplementedException("issue 5");
        private sealed partial class DayClosure { private static void CSlocalsBuffer() => throw new NotImplementedException("issue 5"); }
        private sealed partial class RangeClosure { private static void ppStringMarshalAsAttribute() => throw new NotImplementedException("issue 5"); }
        private sealed partial class TextRangeClosure { private static void AssumeEncryptValue() => throw new NotImplementedException("issue 5"); }
        public static Tuple<string, string> getTotalTimeWorkedAndAvgTime(DateTime start, DateTime end) => throw new NotImplementedException("issue 6");
        public static (List<NWS>, List<NWS>, List<NWS>, List<NWS>) GetDailyTimeSums(List<SingleRunMetrics> dailySums, DateTime start, DateTime end) => throw new NotImplementedException("issue 6");
        public static List<NWS> GetDailyCount(List<NWS> a, List<NWS> b, List<NWS> c, List<NWS> d) => throw new NotImplementedException("issue 6");
        public static void LoadGraph1(System.Windows.Forms.DataVisualization.Charting.Chart chart, List<TimeTracker> slots) => throw new NotImplementedException("issue 6");
        public static void LoadGraph2(System.Windows.Forms.DataVisualization.Charting.Chart chart, SingleRunMetrics weekly, DateTime start, DateTime end) => throw new NotImplementedException("issue 6");
        public static void LoadGraph3(System.Windows.Forms.DataVisualization.Charting.Chart chart, List<NWS> w, List<NWS> a, List<NWS> b, List<NWS> c, List<NWS> d) => throw new NotImplementedException("issue 6");
        public static string FormatTimeSpan(int minutes) => throw new NotImplementedException("issue 6");
    }

    public static partial class DateTimeExtensions { private static void SavegetTransformMetadata() => throw new NotImplementedException("issue 5"); }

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

    public partial class Quote { private static void GenerateManifestsetUseAttribute() => throw new NotImplementedException("issue 3"); }
}
