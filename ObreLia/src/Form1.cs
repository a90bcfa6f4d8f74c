using System.Threading.Tasks;
using ObreLia.CustomControl;
using ObreLia.EF;
using ObreLia.Model;
using ObreLia.Utility;

namespace ObreLia
{
    /// <summary>
    /// The main window: a navigation column and the chosen screen, the tray icon and the timers
    /// that track, refresh results, check the licence and show quotes.
    /// </summary>
    public partial class Form1 : Form
    {
        private int quoteIndex;

        public Form1()
        {
            InitializeComponent();
            staticCl.NirvanaIconMainPage = staticCl.iconInUse = BlankIcon();
            Icon = staticCl.NirvanaIconMainPage;
            staticCl.ucMyAnalysisObj ??= new ucMyAnalysis();
            staticCl.ucMyGoalsObj ??= new UcMyGoals();
            staticCl.ucMyResultObj ??= new ucMyResults();
            staticCl.ucSettingsObj ??= new ucSettings();
            UiUpdater.RefreshUiDelegate = RefreshUi;
            ShowScreen(staticCl.ucMyAnalysisObj, lblMyAnalysis);
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            staticCl.notifyIcon = new NotifyIcon(components) { Icon = staticCl.iconInUse, Text = Text, ContextMenuStrip = trayMenu, Visible = true };
            staticCl.notifyIcon.DoubleClick += (s, a) => ShowFromTray();
            ProgramCommonFn.WatchSessionLock();
            staticCl.tmr1Min = StartTimer(60 * 1000, ProgramCommonFn.TrackMinute);
            staticCl.tmr10MinUpdate = StartTimer(10 * 60 * 1000, () => BeginInvoke(UiUpdater.RefreshUiDelegate));
            staticCl.tmr4hrsLicChk = StartTimer(4 * 60 * 60 * 1000, CheckLicence);
            staticCl.tmrMotivationalQuotes = StartTimer(30 * 60 * 1000, () => BeginInvoke(new Action(ShowNextQuote)));
            Task.Run(CheckLicence);
            staticCl.LoadingComplete = true;
        }

        private System.Timers.Timer StartTimer(double interval, Action work)
        {
            var timer = new System.Timers.Timer(interval);
            timer.Elapsed += (s, a) => work();
            timer.Start();
            return timer;
        }

        /// <summary>Runs the licence check off the UI thread, then puts its line up in lblStatus; a failed check leaves the label.</summary>
        private void CheckLicence()
        {
            Program.CheckLicence();
            BeginInvoke(new DelegateHelper.UpdateMessageToLblStatus(ShowMessage));
        }

        private void ShowMessage()
        {
            lblStatus.Text = staticCl.MessageToShow;
            staticCl.dtLastTimeStatusShown = DateTime.Now;
        }

        /// <summary>Recomputes the results against the current goals and shows them again.</summary>
        private void RefreshUi()
        {
            ProgramCommonFn.RefreshResults();
            staticCl.ucMyResultObj.LoadMyData();
        }

        /// <summary>Shows the next quote as a tray balloon when the user asked for them.</summary>
        private void ShowNextQuote()
        {
            if (!staticCl.loggedUserObj.FlashMotivational || staticCl.liMotivationQuotes.Count == 0)
            {
                return;
            }

            var quote = staticCl.liMotivationQuotes[quoteIndex++ % staticCl.liMotivationQuotes.Count];
            staticCl.notifyIcon.ShowBalloonTip(10000, Text, quote, ToolTipIcon.Info);
        }

        private void ShowScreen(Control screen, Label navigation)
        {
            pnlScreen.Controls.Clear();
            screen.Dock = DockStyle.Fill;
            pnlScreen.Controls.Add(screen);
            foreach (Label label in pnlNavigation.Controls)
            {
                label.BackColor = label == navigation ? staticCl.activeBackColor : staticCl.inactiveBackColor;
                label.ForeColor = label == navigation ? staticCl.activeForeColor : staticCl.inactiveForeColor;
            }
        }

        private void lblMyAnalysis_Click(object sender, EventArgs e) => ShowScreen(staticCl.ucMyAnalysisObj, lblMyAnalysis);

        private void lblMyGoals_Click(object sender, EventArgs e) => ShowScreen(staticCl.ucMyGoalsObj, lblMyGoals);

        private void lblMyResults_Click(object sender, EventArgs e) => ShowScreen(staticCl.ucMyResultObj, lblMyResults);

        private void lblSettings_Click(object sender, EventArgs e) => ShowScreen(staticCl.ucSettingsObj, lblSettings);

        /// <summary>
        /// Saves a category that EditExe validated, lists it, and shows it in the EditExe that asked.
        /// </summary>
        public void AddNewUserCategory(CategoryClassificationByUser category)
        {
            using (var db = new NirvanaDbContext())
            {
                db.CategoryClassificationByUsers.Add(category);
                db.SaveChanges();
            }

            staticCl.liCategoryByUser.Add(category.CategoryClassification);
            // Mono keeps OwnedForms empty for a dialog shown with an owner, so the open forms are searched.
            foreach (var editExe in Application.OpenForms.OfType<EditExe>().Where(f => f.Owner == this).ToList())
            {
                editExe.ShowCategories(category.CategoryClassification);
            }
        }

        /// <summary>Closing the window keeps tracking in the tray; only Exit ends the program.</summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!staticCl.ClosingAllowed)
            {
                e.Cancel = true;
                Hide();
            }
        }

        private void ShowFromTray()
        {
            Show();
            WindowState = FormWindowState.Normal;
            Activate();
        }

        private void mnuOpen_Click(object sender, EventArgs e) => ShowFromTray();

        private void mnuExit_Click(object sender, EventArgs e)
        {
            staticCl.ClosingAllowed = true;
            staticCl.notifyIcon.Visible = false;
            Close();
        }

        /// <summary>A blank placeholder icon for the window and the tray.</summary>
        private static Icon BlankIcon()
        {
            using var bitmap = new Bitmap(32, 32);
            return Icon.FromHandle(bitmap.GetHicon());
        }
    }
}
