using System.Globalization;
using System.Windows.Controls;

namespace DraraRix
{
    /// <summary>
    /// Accepts digits only, up to Int32.MaxValue. SettingsDlg's number boxes use it, and its
    /// IsValid sees the error it leaves.
    /// </summary>
    public class WholeNumberRule : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            uint number;
            if (uint.TryParse(value as string, NumberStyles.None, CultureInfo.InvariantCulture, out number) && number <= int.MaxValue)
            {
                return ValidationResult.ValidResult;
            }
            return new ValidationResult(false, "Enter a whole number.");
        }
    }
}
