using Microsoft.EntityFrameworkCore;
using Microsoft.Win32;
using ObreLia.CustomControl;
using ObreLia.EF;
using ObreLia.GraphRelatedFn;
using ObreLia.Model;
using System.Diagnostics;
using System.Management;
using System.Runtime.InteropServices;

namespace ObreLia.Utility
{
    public partial class ProgramCommonFn
    {
        // The desktop calls the minute's record needs (on Linux, stubs/Desktop answers them).
        [DllImport("User32.dll")]
        private static extern IntPtr GetForegroundWindow();

        [DllImport("User32.dll")]
        private static extern uint GetWindowThreadProcessId(IntPtr window, out uint processId);

        private delegate bool EnumWindowsProc(IntPtr window, IntPtr parameter);

        [DllImport("User32.dll")]
        private static extern bool EnumWindows(EnumWindowsProc callback, IntPtr parameter);

        [DllImport("User32.dll")]
        private static extern bool IsWindowVisible(IntPtr window);

        /// <summary>
        /// The tmr1Min handler's work (off the UI thread): unless the user has been idle for
        /// staticCl.MinIdleTime minutes or the screen is locked, records the foreground application
        /// as an ActiveApplication row and the applications with visible windows in
        /// staticCl.liTabCount / liTabCountUnique and a TaskbarCount row. An application seen for
        /// the first time gets an ExeDetail (and joins staticCl.liExe); one whose IgnoreThisApp is
        /// set is left out.
        /// </summary>
        public static void TrackMinute()
        {
            if (UtilityFn.IdleMinutes() >= staticCl.MinIdleTime || staticCl.ScreenLockInForce)
                return;
            DateTime now = DateTime.Now;
            var windowApps = new List<string>();
            EnumWindows((window, _) =>
            {
                if (IsWindowVisible(window) && ProcessNameOf(window) is string name)
                    windowApps.Add(name);
                return true;
            }, IntPtr.Zero);
            string activeApp = ProcessNameOf(GetForegroundWindow());

            using var context = new NirvanaDbContext();
            List<ExeDetail> details = context.ExeDetails.ToList();
            ExeDetail DetailOf(string name)
            {
                ExeDetail detail = details.FirstOrDefault(e => e.ExeName == name);
                if (detail == null)
                {
                    detail = new ExeDetail { ExeName = name };
                    details.Add(detail);
                    context.ExeDetails.Add(detail);
                    if (!staticCl.liExe.Contains(name))
                        staticCl.liExe.Add(name);
                }
                return detail;
            }

            windowApps.RemoveAll(name => DetailOf(name).IgnoreThisApp == true);
            staticCl.liTabCount = windowApps;
            staticCl.liTabCountUnique = windowApps.Distinct().ToList();
            context.TaskbarCounts.Add(new TaskbarCount
            {
                AppInTaskbarCount = staticCl.liTabCount.Count,
                AppInTaskbarUniqueCount = staticCl.liTabCountUnique.Count,
                RecordTs = now,
                RoundedRecordTs = UtilityFn.RoundDateTime(now)
            });
            if (activeApp != null && DetailOf(activeApp) is ExeDetail active && active.IgnoreThisApp != true)
                context.ActiveApplications.Add(new ActiveApplication
                {
                    ExeName = activeApp,
                    RecordTs = now,
                    RoundedRecordTs = UtilityFn.RoundDateTime(now),
                    ProductivityClassification = active.ProductivityClassification,
                    CategoryClassificationByUser = active.CategoryClassificationByUser
                });
            context.SaveChanges();
        }

        /// <summary>The name of the process that owns the window, or null when there is none.</summary>
        private static string ProcessNameOf(IntPtr window)
        {
            GetWindowThreadProcessId(window, out uint processId);
            if (processId == 0)
                return null;
            try
            {
                return Process.GetProcessById((int)processId).ProcessName;
            }
            catch (Exception e) when (e is ArgumentException || e is InvalidOperationException)
            {
                return null; // the process has ended
            }
        }

        /// <summary>Keeps staticCl.ScreenLockInForce in step with the session's lock; the start calls it once.</summary>
        public static void WatchSessionLock()
        {
            SystemEvents.SessionSwitch += (sender, e) =>
            {
                if (e.Reason == SessionSwitchReason.SessionLock)
                    staticCl.ScreenLockInForce = true;
                else if (e.Reason == SessionSwitchReason.SessionUnlock)
                    staticCl.ScreenLockInForce = false;
            };
        }
    }
}
