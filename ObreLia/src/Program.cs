using System.IO;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using ObreLia.EF;
using ObreLia.Model;
using ObreLia.Utility;

namespace ObreLia
{
    /// <summary>
    /// The start: creates or migrates the database, fills the shared lists from it, then runs the
    /// main window.
    /// </summary>
    public static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            LoadStartData();
            Application.Run(new Form1());
        }

        /// <summary>
        /// Migrates the database at OBRELIA_DB and fills staticCl's lists, the logged user (a new row
        /// with the entity's defaults on the first start), the quotes and the results.
        /// </summary>
        public static void LoadStartData()
        {
            using (var db = new NirvanaDbContext())
            {
                db.Database.Migrate();
                staticCl.liProductivityType = db.ProductivityClassificationHardCodeds.OrderBy(p => p.Id).Select(p => p.ProductivityClassification).ToList();
                staticCl.liCategoryByUser = db.CategoryClassificationByUsers.Select(c => c.CategoryClassification).ToList();
                staticCl.loggedUserObj = db.LoggedUsers.FirstOrDefault();
                if (staticCl.loggedUserObj == null)
                {
                    staticCl.loggedUserObj = new loggedUser();
                    db.LoggedUsers.Add(staticCl.loggedUserObj);
                    db.SaveChanges();
                }
            }

            UtilityFn.LoadExeNames();
            var quotesFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "quotes.json");
            staticCl.liMotivationQuotes = JsonConvert.DeserializeObject<List<Quote>>(File.ReadAllText(quotesFile))
                .Select(q => q.QuoteText + " (" + q.Author + ")").ToList();
            ProgramCommonFn.RefreshResults();
        }

        /// <summary>
        /// Asks the licence library for this machine's trial or licence state and keeps the answer
        /// and the line the main window shows for it (none for a paid user). The program holds no
        /// licence key, so the library takes its trial path. A check that fails changes nothing.
        /// </summary>
        public static void CheckLicence()
        {
            staticCl.TypeOfUserGetDetailsResponse = ModelObreLia.chLic.GetDetails(string.Empty);
            staticCl.MessageToShow = staticCl.TypeOfUserGetDetailsResponse switch
            {
                "tryenabled" => "Your free trial is available.",
                "tryinprogress" => "Your free trial is in progress.",
                "tryexpired" => "Your free trial has expired.",
                _ => string.Empty,
            };
        }
    }
}
