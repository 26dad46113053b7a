using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace GenUtil.Util
{
    public static partial class StringUtil
    {
        /// <summary>An amount as the screens show it: 0.00.</summary>
        public static string amtToString(decimal amount)
        {
            return amount.ToString("0.00", CultureInfo.InvariantCulture);
        }

        /// <summary>The values joined by commas.</summary>
        public static string getCommaSeparatedStringFromList(List<string> values)
        {
            return string.Join(",", values);
        }

        /// <summary>True when the text is digits only.</summary>
        public static bool isNumeric(string value)
        {
            return !string.IsNullOrEmpty(value) && value.All(char.IsDigit);
        }

        /// <summary>The trimmed text; empty for null.</summary>
        public static string trimToEmpty(string value)
        {
            return value == null ? "" : value.Trim();
        }
    }
}
