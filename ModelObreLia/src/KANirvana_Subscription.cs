using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace ModelObreLia;

/// <summary>
/// Subscription row that chLic.GetDetails matches on MacId and LicenseId together to decide
/// "paiduser".
/// </summary>
public class KANirvana_Subscription
{
    public KANirvana_Subscription()
    {
        var now = DateTime.UtcNow;
        // CreateTsUtc defaults to construction time in UTC.
        CreateTsUtc = now;
        Id = Guid.NewGuid().ToString();
    }

    [Key] public string Id { set; get; }
    [StringLength(40)] public string MacId { set; get; }

    [StringLength(40)] public string LicenseId { set; get; }

    [StringLength(40)]
    [Required]
    public string ProTrialExpired { set; get; }

    [StringLength(150)]
    [Required]
    public string CustomerEmail { set; get; }

    [StringLength(40)] 
    [Required]
    public string CustomerId { set; get; }

    [StringLength(150)] public string CustomerName { set; get; }

    [StringLength(40)] 
    [Required]
    public string ProductId { set; get; }

    [Required] public int ProductPrice { set; get; }

    [StringLength(150)] 
    [Required]
    public string ProductName { set; get; }

    [StringLength(40)] 
    [Required]
    public string CreateNotificationType { set; get; }

    [StringLength(40)] 
    [Required]
    public string CreateNotificationID { set; get; }

    [StringLength(150)] 
    [Required]
    public DateTime CreateTsUtc { set; get; }

    [StringLength(40)] public string LastUpdateNotificationType { set; get; }

    [StringLength(40)] public string LastUpdateNotificationID { set; get; }

    [StringLength(150)] public DateTime? LastUpdateTsUtc { set; get; }

    [StringLength(40)] 
    [Required]
    public string MonthlyYearlyOnetime { set; get; }

    [StringLength(255)] public string CustomData_ProductType { set; get; }
    [StringLength(255)] public string CustomData_LicenseType { set; get; }


    /// <summary>
    /// This nested chLic is a separate type from the top-level ModelObreLia.chLic and is reached as
    /// KANirvana_Subscription.chLic.
    /// </summary>
    public static class chLic
    {
        public static string GetMacAddress()
        {
            // Stays empty when no interface qualifies, and lookups then match rows whose MacId is
            // empty.
            var macId = "";
            foreach (var nic in
                     System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
                // Match only active physical interface like Ethernet or Wi-Fi
                if (nic.OperationalStatus == System.Net.NetworkInformation.OperationalStatus.Up &&

                    nic.NetworkInterfaceType !=
                    System.Net.NetworkInformation.NetworkInterfaceType.Loopback &&
                    nic.NetworkInterfaceType != System.Net.NetworkInformation.NetworkInterfaceType.Tunnel)
                {
                    // The first qualifying interface wins, so the result depends on the order the
                    // OS lists them.
                    macId = nic.GetPhysicalAddress().ToString();
                    break;
                }

            return macId;
        }

        /// <summary>
        /// Returns "paiduser", "tryenabled", "tryinprogress" or "tryexpired".
        /// </summary>
        public static string GetDetails(string licenseKey)
        {
            var db = new myDbContext();

            var macId = GetMacAddress();

            // check subscrip by macid and licid
            var sub = db.KANirvana_Subscriptions.Where(x => x.MacId == macId && x.LicenseId == licenseKey)
                .FirstOrDefault();
            // With no subscription for this machine and key, the trial state comes from the first
            // usage registration for the MacId.
            if (sub == null)
            {
                var reg = db.KANirvana_UsageRegistrations.Where(x => x.MacId == macId)
                    .FirstOrDefault();
                if (reg == null)
                {
                    return "tryenabled";
                }

                // The trial lasts 3 days, inclusive. Registered 2.5 days ago gives 2.5 <= 3, so
                // "tryinprogress"; 3.1 days gives "tryexpired".
                var isTrylapsed = DateTime.UtcNow.Subtract(reg.CreateTsUtc).TotalDays <= 3;
                if (isTrylapsed)
                {
                    return "tryinprogress";
                }

                return "tryexpired";
            }
            else
            {
                return "paiduser";
            }
        }
    }

    public static class staticLic
    {
        /// <summary>
        /// Shared static value, initially empty.
        /// </summary>
        public static string TypeOfUserGetDetailsResponse = "";
    }
}
