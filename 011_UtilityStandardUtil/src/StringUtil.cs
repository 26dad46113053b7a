using System;

namespace Utility.Standard.Util
{
    /// <summary>
    /// String helpers in the Java style the code base is written in.
    /// </summary>
    public static partial class StringUtil
    {
        /// <summary>
        /// Case-insensitive comparison; two nulls are equal, a null and a text are not.
        /// </summary>
        public static bool equalsIgnoreCase(this string first, string second)
        {
            return string.Equals(first, second, StringComparison.OrdinalIgnoreCase);
        }

        public static bool isNull(string value)
        {
            return string.IsNullOrEmpty(value);
        }

        public static bool isNotBlank(string value)
        {
            return !string.IsNullOrWhiteSpace(value);
        }

        /// <summary>
        /// Text that is not a whole number gives 0.
        /// </summary>
        public static int ConvertToInt(this string value)
        {
            int result;
            return int.TryParse(value?.Trim(), out result) ? result : 0;
        }
    }
}
