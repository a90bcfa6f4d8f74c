// Declarations that issue 4 fills; each throws until it lands.
using System;

namespace ObreLia.Utility
{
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
        /// <summary>The tmr1Min handler's work: records the minute unless the user is idle or the screen is locked.</summary>
        public static void TrackMinute() => throw new NotImplementedException("issue 4");
    }
}

namespace ObreLia.Utility
{
    public partial class ProgramCommonFn
    {
        /// <summary>Sets and clears staticCl.ScreenLockInForce as the session is locked and unlocked.</summary>
        public static void WatchSessionLock() => throw new NotImplementedException("issue 4");
    }
}
