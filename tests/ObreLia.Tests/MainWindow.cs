using System.Reflection;
using ObreLia.Utility;

namespace ObreLia.Tests
{
    /// <summary>
    /// The program started as Program.Main starts it, on the test's OBRELIA_DB and OBRELIA_LICENCE_DB:
    /// LoadStartData, then Form1 shown, whose Load starts the timers and the licence check; the start
    /// waits for the check's line. Disposing stops the timers and closes the window.
    /// </summary>
    public sealed class MainWindow : IDisposable
    {
        public Form1 Form { get; }

        public MainWindow()
        {
            // A new process builds its screens anew.
            staticCl.ucMyAnalysisObj = null;
            staticCl.ucMyGoalsObj = null;
            staticCl.ucMyResultObj = null;
            staticCl.ucSettingsObj = null;
            Program.LoadStartData();
            Form = new Form1();
            Form.Show();
            var status = Find<Label>("lblStatus");
            PumpWhile(() => status.Text == "", 10);
        }

        public T Find<T>(string name) where T : Control => (T)Form.Controls.Find(name, true)[0];

        /// <summary>Clicks a navigation label of the left column.</summary>
        public void Click(string label) =>
            typeof(Form1).GetMethod(label + "_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, new object[] { Form, EventArgs.Empty });

        /// <summary>Pumps the window's messages while the condition holds, for at most the given seconds.</summary>
        public static void PumpWhile(Func<bool> condition, double seconds)
        {
            var until = DateTime.Now.AddSeconds(seconds);
            while (condition() && DateTime.Now < until) { Application.DoEvents(); Thread.Sleep(20); }
        }

        public void Dispose()
        {
            foreach (var timer in new[] { staticCl.tmr1Min, staticCl.tmr10MinUpdate, staticCl.tmr4hrsLicChk, staticCl.tmrMotivationalQuotes })
            {
                timer.Stop();
            }

            staticCl.LoadingComplete = false;
            Form.Dispose();
        }
    }
}
