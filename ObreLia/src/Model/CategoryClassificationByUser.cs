using System;
using System.ComponentModel.DataAnnotations;

namespace ObreLia.Model
{
    /// <summary>
    /// A category name the user added in the EditExe dialog.
    /// </summary>
    public class CategoryClassificationByUser
    {
        public int Id { get; set; }
        [Required]
        [StringLength(50, MinimumLength = 1)]
        public string CategoryClassification { get; set; }
        public DateTime? RoundedRecordTs { get; set; }
    }
}
