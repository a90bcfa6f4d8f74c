// Stand-in for BaseDataValidatorLibrary's ValidationHelper (not served): validates an entity's data annotations.
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace BaseDataValidatorLibrary.Helpers
{
    public class ValidationHelper
    {
        /// <summary>Checks every property's annotations; the messages of the failed ones, a line each.</summary>
        public static (bool isValid, string errorMessages) IsValidEntity<T>(T entity) where T : class
        {
            var results = new List<ValidationResult>();
            var isValid = Validator.TryValidateObject(entity, new ValidationContext(entity), results, true);
            return (isValid, isValid ? null : string.Join("\n", results.Select(r => r.ErrorMessage)));
        }
    }
}
