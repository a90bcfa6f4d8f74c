using System.ComponentModel.DataAnnotations;

namespace ObreLia.Model
{
    /// <summary>
    /// The user of this machine and the goals set in My Goals; a new row starts with these defaults.
    /// </summary>
    public class loggedUser
    {
        public int Id { get; set; }
        [Range(1, 100)]
        public int MaxApplicationCount { get; set; } = 10;
        public bool? ClubSameNameApplications { get; set; }
        [Range(0, 100)]
        public int ProductivityPercentMinLimit { get; set; } = 50;
        [Range(0, 24)]
        public int MinTotHrPerDayLimit { get; set; } = 6;
        public bool FlashMotivational { get; set; }
        public string LoggedUserEmail { get; set; }
        [Range(0, 168)]
        public int MinTotalHrPerWeekLimit { get; set; } = 30;
        [Range(0, 744)]
        public int MinTotalHrPerMonthLimit { get; set; } = 120;
    }
}
