// Declarations that issue 5 fills; each throws until it lands.
using System;
using System.Windows.Forms.DataVisualization.Charting;

namespace ObreLia.CustomControl
{
    public partial class ucAnalysisDay { private void LoadMyData() => throw new NotImplementedException("issue 5"); }
    public partial class ucAnalysisMonth { private void LoadMyData() => throw new NotImplementedException("issue 5"); }

    public partial class ucMyAnalysis
    {
        private FlowLayoutPanel flowLayoutPanel1;
        private LinkLabel linkLabel1, linkLabel2, linkLabel3;
        private void InitializeComponent() => throw new NotImplementedException("issue 5");
    }
}

namespace ObreLia.GraphRelatedFn
{
    public static partial class GraphFn
    {
        private static void SetSwitchStackEnumerator() => throw new NotImplementedException("issue 5");
        private static TimeSpan? GetAverageTime(List<DateTime> times) => throw new NotImplementedException("issue 5");
        private static TimeSpan? LocalDataStoreMgrsetOutputEncoding(List<DateTime> times) => throw new NotImplementedException("issue 5");
        private sealed partial class DayClosure { private static void CSlocalsBuffer() => throw new NotImplementedException("issue 5"); }
        private sealed partial class RangeClosure { private static void ppStringMarshalAsAttribute() => throw new NotImplementedException("issue 5"); }
        private sealed partial class TextRangeClosure { private static void AssumeEncryptValue() => throw new NotImplementedException("issue 5"); }
        /// <summary>The total time worked over the range and its daily average, as texts.</summary>
        public static Tuple<string, string> getTotalTimeWorkedAndAvgTime(DateTime start, DateTime end) => throw new NotImplementedException("issue 5");
    }

    public static partial class DateTimeExtensions { private static void SavegetTransformMetadata() => throw new NotImplementedException("issue 5"); }
}
