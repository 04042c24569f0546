using System.Collections;
using System.ComponentModel.DataAnnotations;

namespace DORDEBEX_Core.Utilities
{
    public static class ModelValidate
    {
        /// <summary>
        /// Checks the DataAnnotations of the model, or of each item of a list, and gives the first
        /// failure's message.
        /// </summary>
        public static (bool success, string message, object data) ValidateModelData(object model)
        {
            foreach (var item in model is IEnumerable list ? list.Cast<object>() : new[] { model })
            {
                var results = new List<ValidationResult>();
                if (!Validator.TryValidateObject(item, new ValidationContext(item), results, true))
                {
                    return (false, results[0].ErrorMessage, model);
                }
            }
            return (true, "成功", model);
        }
    }
}
