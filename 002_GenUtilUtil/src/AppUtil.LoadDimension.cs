using System.Globalization;
using AppErrors = Utility.Standard.Util.AppErrors;

namespace GenUtil.Util
{
    public partial class AppUtil
    {
        /// <summary>As ValidateDecimal, and GEN4251 when the number is under min as well.</summary>
        public static AppErrors ValidateDecimal(string text, string label, int precision, int scale, decimal min)
        {
            AppErrors errors = ValidateDecimal(text, label, precision, scale);
            decimal value;
            if (errors.size() == 0 && decimal.TryParse((text ?? "").Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out value) && value < min)
            {
                errors.addAppError(IrpSettings.ApplicationMessages("GEN4251", label));
            }
            return errors;
        }

        /// <summary>GEN4342 when the text is not a number from min to max; none for empty text.</summary>
        public static AppErrors ValidateMinMaxValue(string text, string label, decimal min, decimal max)
        {
            AppErrors errors = new AppErrors();
            decimal value;
            if (!StringUtil.isEmptyTrim(text) && (!decimal.TryParse(text.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out value) || value < min || value > max))
            {
                errors.addAppError(IrpSettings.ApplicationMessages("GEN4342", label.TrimEnd(' ', ':'), min.ToString(CultureInfo.InvariantCulture), max.ToString(CultureInfo.InvariantCulture)));
            }
            return errors;
        }
    }
}
