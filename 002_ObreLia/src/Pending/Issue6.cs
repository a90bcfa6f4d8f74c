// Declarations that issue 6 fills; each throws until it lands.
using System;
using System.Windows.Forms.DataVisualization.Charting;

namespace ObreLia.CustomControl
{
    public partial class ucAnalysisWeek
    {
        private Chart chartCP1, chartCP2, chartCP3;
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
}

namespace ObreLia.GraphRelatedFn
{
    public class SingleRunMetrics { }
    public class AppDBSchema { }
    public class TimeTracker { }
    public class NWS { public int timespent; }

    public static partial class GraphFn
    {
        public static (List<NWS>, List<NWS>, List<NWS>, List<NWS>) GetDailyTimeSums(List<SingleRunMetrics> dailySums, DateTime start, DateTime end) => throw new NotImplementedException("issue 6");
        public static List<NWS> GetDailyCount(List<NWS> a, List<NWS> b, List<NWS> c, List<NWS> d) => throw new NotImplementedException("issue 6");
        public static void LoadGraph1(Chart chart, List<TimeTracker> slots) => throw new NotImplementedException("issue 6");
        public static void LoadGraph2(Chart chart, SingleRunMetrics weekly, DateTime start, DateTime end) => throw new NotImplementedException("issue 6");
        public static void LoadGraph3(Chart chart, List<NWS> w, List<NWS> a, List<NWS> b, List<NWS> c, List<NWS> d) => throw new NotImplementedException("issue 6");
        public static string FormatTimeSpan(int minutes) => throw new NotImplementedException("issue 6");
    }
}
