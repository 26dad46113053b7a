using System;
using System.Globalization;

namespace GenUtil.Util
{
    public static partial class StringUtil
    {
        /// <summary>
        /// The date formats the screens accept (day first).
        /// </summary>
        private static readonly string[] DateFormats = { "dd/MM/yyyy", "d/M/yyyy", "dd/MM/yyyy HH:mm:ss", "yyyy-MM-dd" };

        /// <summary>
        /// Null, empty or only blanks.
        /// </summary>
        public static bool isEmptyTrim(string value)
        {
            return value == null || value.Trim().Length == 0;
        }

        /// <summary>
        /// The text is a date the screens accept (dd/MM/yyyy).
        /// </summary>
        public static bool isDateInFormat(string value)
        {
            DateTime date;
            return value != null && DateTime.TryParseExact(value.Trim(), DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out date);
        }

        /// <summary>
        /// The date of the text (dd/MM/yyyy); DateTime.MinValue when it is not one.
        /// </summary>
        public static DateTime ConvertToDateTime(string value)
        {
            DateTime date;
            return value != null && DateTime.TryParseExact(value.Trim(), DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out date)
                ? date
                : DateTime.MinValue;
        }

        public static DateTime ConvertToDateTime(DateTime value)
        {
            return value;
        }

        /// <summary>
        /// A DateTime, or the text of one; DateTime.MinValue for null or DBNull.
        /// </summary>
        public static DateTime ConvertToDateTime(object value)
        {
            if (value is DateTime)
            {
                return (DateTime)value;
            }
            return value == null || value == DBNull.Value ? DateTime.MinValue : ConvertToDateTime(value.ToString());
        }

        /// <summary>
        /// Text that is not a whole number in the range of a short gives 0.
        /// </summary>
        public static short ConvertToShort(string value)
        {
            short number;
            return short.TryParse(value == null ? null : value.Trim(), out number) ? number : (short)0;
        }

        /// <summary>
        /// dd/MM/yyyy; empty for DateTime.MinValue.
        /// </summary>
        public static string DateToString(DateTime date)
        {
            return date == DateTime.MinValue ? "" : date.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// dd/MM/yyyy HH:mm:ss; empty for DateTime.MinValue.
        /// </summary>
        public static string DateTimeToString(DateTime date)
        {
            return date == DateTime.MinValue ? "" : date.ToString("dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
        }
    }
}
