using System;
using System.Globalization;

namespace GenUtil.Util
{
    public static partial class StringUtil
    {
        /// <summary>
        /// The date of text in Constants.DateFormat (dd/MM/yyyy); DateTime.MinValue when it is none.
        /// </summary>
        public static DateTime ConvertToDateTime(string value)
        {
            DateTime date;
            return DateTime.TryParseExact(value, Constants.DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out date) ? date : DateTime.MinValue;
        }

        public static string upperCase(string value)
        {
            return value == null ? null : value.ToUpper();
        }

        public static string join(string[] values, string separator)
        {
            return string.Join(separator, values);
        }

        public static string numberToString(int value)
        {
            return value.ToString();
        }
    }
}
