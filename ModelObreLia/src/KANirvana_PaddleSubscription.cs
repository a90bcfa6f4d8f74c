using System;
using System.ComponentModel.DataAnnotations;

namespace ModelObreLia;

/// <summary>
/// Stored subscription record. Id and IdTsLocal are filled at construction, so every new instance
/// already has a key and a timestamp.
/// </summary>
public class KANirvana_PaddleSubscription
{
    public KANirvana_PaddleSubscription()
    {
        var now = DateTime.UtcNow;
        // IdTsLocal takes DateTime.UtcNow, so despite its name it holds a UTC time.
        IdTsLocal = now;
        // A fresh Guid string per instance; the public setter lets a stored value replace it.
        Id = Guid.NewGuid().ToString();
    }

    [Key] public string Id { set; get; }
    [Required] public string notification_id { set; get; }
    [Required]  [StringLength(255)] public string CustomerEmail { set; get; }
    [Required] [StringLength(50)] public string CustomerId { set; get; }
    [Required] [StringLength(50)] public string SubscriptionId { set; get; }

    [Required] [StringLength(50)] public string ProductId { set; get; }
    [Required] [StringLength(255)] public string ProductName { set; get; }
    /// <summary>
    /// Null means no trial day count was given.
    /// </summary>
    public int? ProductTrialDays { set; get; }
    [Required] public int ProductAmount { set; get; }
    [Required] public string currency_code { set; get; }

    [Required]  [StringLength(20)] public string MonthlyYearlyOnetime { set; get; }

    [Required] public DateTime SubsCreateTs { set; get; }

    public DateTime? SubsDeleteTs { set; get; }

    [Required] public DateTime SubsCreateTsLocal { set; get; }

    public DateTime? SubsDeleteTsLocal { set; get; }

    [StringLength(255)] public string License { set; get; }
    [StringLength(50)] public string MacId { set; get; }

    public DateTime? MacIdRegTs { set; get; }

    [Required] public DateTime IdTsLocal { set; get; }

    public bool? IsUserProMember { set; get; }

    public bool? IsTrialPerodOn { set; get; }

    public string SubsStatus { set; get; }

    [StringLength(255)] public string CustomData_ProductType { set; get; }
    [StringLength(255)] public string CustomData_LicenseType { set; get; }
}
