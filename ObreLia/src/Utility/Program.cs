/*
 * Keeps process-wide state in static fields that any code can read or replace without an instance:
 * timers, string and result lists, the logged-in user object, user-control references, the tray
 * icon, flags and colours. A second class holds one static refresh delegate. All parts of the
 * program share these values, and fields with no initialiser stay null until some code assigns
 * them.
 */
using Microsoft.Win32;
using Newtonsoft.Json;
using ObreLia.CustomControl;
using ObreLia.Model;
using ObreLia.GraphRelatedFn;
using static ObreLia.DelegateHelper;
using static ObreLia.Utility.ProgramCommonFn;
using static ObreLia.Utility.utilityEnc;

namespace ObreLia.Utility
{
    public  static  class staticCl
    {
        /// <summary>
        /// The four timers are not created here, so each is null until assigned and must be set
        /// before it is started or stopped.
        /// </summary>
        public static System.Timers.Timer tmr1Min;
        public static System.Timers.Timer tmr10MinUpdate;
        public static System.Timers.Timer tmr4hrsLicChk;
        public static System.Timers.Timer tmrMotivationalQuotes;
        public static List<string> liTabCount = new List<string>();
        public static List<string> liTabCountUnique = new List<string>();
        public static List<string> liExe = new List<string>();
        public static List<string> liCategoryByUser = new List<string>();
        public static List<string> liProductivityType = new List<string>();
        public static loggedUser loggedUserObj = new loggedUser();
        public static bool ScreenLockInForce = false;
        public static int MinIdleTime = 5;
        public static int MonthIndexFromCurrentMonth = 0;
        /// <summary>
        /// Active and inactive colour pairs: a strong blue background with white text versus a pale
        /// blue background with black text.
        /// </summary>
        public static Color activeBackColor = Color.FromArgb(0, 123, 255);
        public static Color inactiveBackColor = Color.FromArgb(192, 224, 245);
        public static Color activeForeColor = Color.White;
        public static Color inactiveForeColor = Color.Black;
        /// <summary>
        /// Control references start null, so code that reaches one before it is assigned gets a
        /// NullReferenceException.
        /// </summary>
        public static ucAnalysisDay ucAnalysisDayobj;
        public static ucAnalysisMonth ucAnalysisMonthObj;
        public static ucAnalysisWeek ucAnalysisWeekObj;
        public static ucMyAnalysis ucMyAnalysisObj;
        public static UcMyGoals ucMyGoalsObj;
        public static ucMyResults ucMyResultObj;
        public static ucSettings ucSettingsObj;
        public static ucMyResultsDaily ucMyResultsDailyObj;
        public static ucMyResultsMonthly ucMyResultsMonthlyObj;
        public static ucMyResultsWeekly ucMyResultsWeeklyObj;
        /// <summary>
        /// Result lists start empty rather than null, so they can be added to or enumerated at
        /// once.
        /// </summary>
        public static List<ModelResult> liModelResults = new List<ModelResult>();
        public static List<ModelResult> liModelResultsDay = new List<ModelResult>();
        public static List<ModelResult> liModelResultsWeek = new List<ModelResult>();
        public static List<ModelResult> liModelResultsMonth = new List<ModelResult>();
        public static NotifyIcon notifyIcon;
        public static Icon NirvanaIconMainPage;
        public static Icon iconInUse;
        /// <summary>
        /// DateTime.MinValue is earlier than any real time, so the interval measured from it is
        /// larger than any threshold.
        /// </summary>
        public static DateTime dtLastTimeStatusShown = DateTime.MinValue;
        public static bool LoadingComplete = false;
        public static bool ClosingAllowed = false;
        public static string TypeOfUserGetDetailsResponse = new string(new char[] { });
        public static string MessageToShow = new string(new char[] { });
        public static List<string> liMotivationQuotes = new List<string>();
    }


    public static class UiUpdater
    {
        /// <summary>
        /// Null until a handler is assigned, and invoking it while null throws.
        /// </summary>
        public static RefreshUIDelegate RefreshUiDelegate;
    }
}
