using System;
using System.Globalization;

namespace Utility.Standard.Util
{
    // isNotEmpty and DateToString (MM/dd/yyyy, as the first-commit callers expect: CashDrawerController
    // replaces its "/") are in StringUtil.Conversions.cs; containsIgnoreCase in StringUtil.CashDrawer.cs.
    public static partial class StringUtil
    {
        public static string trim(string value)
        {
            return value?.Trim();
        }

        /// <summary>The first count characters (all of a shorter value).</summary>
        public static string left(string value, int count)
        {
            value = value ?? string.Empty;
            return value.Length > count ? value.Substring(0, count) : value;
        }

        public static string leftPad(string value, int width)
        {
            return (value ?? string.Empty).PadLeft(width);
        }

        public static string rightPad(string value, int width)
        {
            return (value ?? string.Empty).PadRight(width);
        }

        /// <summary>The value centred in width characters; a longer value is cut to width.</summary>
        public static string center(string value, int width)
        {
            value = left(value, width);
            return value.PadLeft((width + value.Length) / 2).PadRight(width);
        }

        /// <summary>A number in the text (invariant culture); anything else gives 0.</summary>
        public static decimal ConvertToDecimal(object value)
        {
            decimal result;
            return decimal.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture)?.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out result) ? result : 0;
        }

        /// <summary>A value that is not a whole number gives 0.</summary>
        public static long ConvertToLongInt(object value)
        {
            long result;
            return long.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture)?.Trim(), out result) ? result : 0;
        }

        /// <summary>A value that is not a date gives DateTime.MinValue.</summary>
        public static DateTime ConvertToDateTime(this object value)
        {
            if (value is DateTime date)
                return date;
            DateTime result;
            return DateTime.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture, DateTimeStyles.None, out result) ? result : DateTime.MinValue;
        }

        /// <summary>yyyy-MM-dd HH:mm:ss; DateTime.MinValue gives an empty text.</summary>
        public static string DateTimeToString(DateTime value)
        {
            return value == DateTime.MinValue ? string.Empty : value.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }
    }
}
