using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Net.NetworkInformation;

namespace ModelObreLia;

public static class chLic
{
    public static string GetMacAddress()
    {
        var macId = "";
        // The first interface that is up, not loopback and not tunnel supplies the id; none gives
        // an empty string.
        foreach (var nic in NetworkInterface.GetAllNetworkInterfaces())
            // Match only active physical interface like Ethernet or Wi-Fi
            if (nic.OperationalStatus == OperationalStatus.Up &&
                nic.NetworkInterfaceType != NetworkInterfaceType.Loopback &&
                nic.NetworkInterfaceType != NetworkInterfaceType.Tunnel)
            {
                macId = nic.GetPhysicalAddress().ToString();
                break;
            }

        return macId;
    }


    /// <summary>
    /// A null or empty key checks only the trial, with a 7-day window. Any other key checks the
    /// subscription first, then a 3-day window.
    /// </summary>
    public static string GetDetails(string licenseKey)
    {
        var macId = GetMacAddress();
        var db = new myDbContext();

        if (string.IsNullOrEmpty(licenseKey))
        {
            // FirstOrDefault has no ordering, so when several rows share a MacId the store decides
            // which one counts.
            var reg = db.KANirvana_UsageRegistrations.Where(x => x.MacId == macId)
                .FirstOrDefault();
            if (reg == null)
            {
                return "tryenabled";
            }

            // Registered 5 days ago gives 5 <= 7, so "tryinprogress" here; the keyed branch
            // returns "tryexpired" for the same age.
            var isTrylapsed = DateTime.UtcNow.Subtract(reg.CreateTsUtc).TotalDays <= 7;
            if (isTrylapsed)
            {
                return "tryinprogress";
            }

            return "tryexpired";
        }
        // if licenseKey is not null
         

        {
            // check subscrip by macid and licid
            var sub = db.KANirvana_Subscriptions.Where(x => x.MacId == macId && x.LicenseId == licenseKey).FirstOrDefault();
            if (sub == null)
            {
                var reg = db.KANirvana_UsageRegistrations.Where(x => x.MacId == macId)
                    .FirstOrDefault();
                if (reg == null)
                {
                    return "tryenabled";
                }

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
}
