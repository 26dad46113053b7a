using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Utility.Standard.Util
{
    /// <summary>Blank tests, conversions and formats of the self-registration pages. Dates are MM/dd/yyyy.</summary>
    public static partial class StringUtil
    {
        public const string DateFormat = "MM/dd/yyyy";

        public static bool isBlank(string value)
        {
            return string.IsNullOrWhiteSpace(value);
        }

        public static bool isEmpty(string value)
        {
            return string.IsNullOrEmpty(value);
        }

        public static bool isNotEmpty(string value)
        {
            return !string.IsNullOrEmpty(value);
        }

        /// <summary>True when the value equals one of the others, ignoring case.</summary>
        public static bool equalsIgnoreCaseOr(this string value, params string[] others)
        {
            return others != null && others.Any(o => equalsIgnoreCase(value, o));
        }

        public static string leftPad(string value, int length, char pad)
        {
            return (value ?? string.Empty).PadLeft(length, pad);
        }

        /// <summary>Text that is not a number gives 0.</summary>
        public static decimal ConvertToDecimal(string value)
        {
            decimal result;
            return decimal.TryParse(value?.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out result) ? result : 0;
        }

        /// <summary>Text that is not a number gives 0.</summary>
        public static double ConvertToDouble(this string value)
        {
            double result;
            return double.TryParse(value?.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out result) ? result : 0;
        }

        /// <summary>A MM/dd/yyyy date; other text gives DateTime.MinValue.</summary>
        public static DateTime stringToDateTime(string value)
        {
            DateTime result;
            return DateTime.TryParseExact(value?.Trim(), DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out result) ? result : DateTime.MinValue;
        }

        public static DateTime ConvertToDateTime(this string value)
        {
            return stringToDateTime(value);
        }

        /// <summary>MM/dd/yyyy; DateTime.MinValue (no date) gives "".</summary>
        public static string DateToString(this DateTime value)
        {
            return value == DateTime.MinValue ? string.Empty : value.ToString(DateFormat, CultureInfo.InvariantCulture);
        }

        public static string numberToString(this int value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }

        public static string getCommaSeparatedStringFromList(this List<string> values)
        {
            return string.Join(",", values);
        }
    }
}
