using System.Globalization;

namespace GenUtil.Util
{
    public static partial class StringUtil
    {
        /// <summary>True when the text is a number (e.g. "4.25"); false for blank text.</summary>
        public static bool IsNumber(string value)
        {
            decimal number;
            return decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out number);
        }
    }
}
