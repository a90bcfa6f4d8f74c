using System;
using System.ComponentModel.DataAnnotations;

namespace ModelObreLia;

/// <summary>
/// Per-machine usage record; CreateTsUtc marks the trial start that chLic.GetDetails measures from.
/// </summary>
public class KANirvana_UsageRegistration
{
    public KANirvana_UsageRegistration()
    {
        var now = DateTime.UtcNow;
        CreateTsUtc = now;
        Id = Guid.NewGuid().ToString();
    }

    [Key] public string Id { set; get; }

    [StringLength(150)] [Required] public DateTime CreateTsUtc { set; get; }

    /// <summary>
    /// Not set by the constructor, so it stays DateTime.MinValue until assigned.
    /// </summary>
    [StringLength(150)] [Required] public DateTime LastUseTsUtc { set; get; }

    [StringLength(50)] public string MacId { set; get; }

    [StringLength(150)] public string ProductName { set; get; }

    [StringLength(40)] public string ProTrialExpired { set; get; }

    [StringLength(255)] public string License { set; get; }

    [StringLength(255)] public string CustomData_ProductType { set; get; }
    [StringLength(255)] public string CustomData_LicenseType { set; get; }
}
