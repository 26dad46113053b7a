using System;
using System.Globalization;
using System.Linq;

namespace Utility.Standard.Util
{
    public static partial class StringUtil
    {
        /// <summary>True when value equals one of the texts, ignoring case.</summary>
        public static bool equalsIgnoreCaseOr(this string value, params string[] texts)
        {
            return texts != null && texts.Any(t => equalsIgnoreCase(value, t));
        }

        /// <summary>True when value holds text (case-sensitive); false for null.</summary>
        public static bool contains(this string value, string text)
        {
            return value != null && value.Contains(text);
        }

        /// <summary>True when value holds text, ignoring case; false when either is null.</summary>
        public static bool containsIgnoreCase(this string value, string text)
        {
            return value != null && text != null && value.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        public static bool isBlank(string value)
        {
            return string.IsNullOrWhiteSpace(value);
        }

        /// <summary>A date in the text or the value; anything else gives DateTime.MinValue.</summary>
        public static DateTime ConvertToDateTime(this object value)
        {
            if (value is DateTime date)
                return date;
            DateTime result;
            return DateTime.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture, DateTimeStyles.None, out result) ? result : DateTime.MinValue;
        }

        public static bool IsNotNull(object value)
        {
            return value != null;
        }

        /// <summary>MM/dd/yyyy.</summary>
        public static string DateToString(DateTime date)
        {
            return date.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
        }
    }
}
