using System;
using System.Linq;
using Std = Utility.Standard.Util.StringUtil;

namespace GenUtil.Util
{
    /// <summary>
    /// The string helpers that the home page, the masters and the shared user controls use; those
    /// that 011 has are taken from Utility.Standard.Util.StringUtil.
    /// </summary>
    public static partial class StringUtil
    {
        public static bool equalsIgnoreCase(string first, string second)
        {
            return Std.equalsIgnoreCase(first, second);
        }

        /// <summary>
        /// True when value equals one of the others, ignoring case.
        /// </summary>
        public static bool equalsIgnoreCaseOr(string value, params string[] others)
        {
            return others.Any(other => Std.equalsIgnoreCase(value, other));
        }

        /// <summary>
        /// True when part occurs in value, ignoring case; false when either is null.
        /// </summary>
        public static bool containsIgnoreCase(string value, string part)
        {
            return value != null && part != null && value.IndexOf(part, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        public static bool isNotEmpty(string value)
        {
            return !string.IsNullOrEmpty(value);
        }

        /// <summary>
        /// The trimmed text, or null when that is empty.
        /// </summary>
        public static string trimToNull(string value)
        {
            string trimmed = value == null ? null : value.Trim();
            return string.IsNullOrEmpty(trimmed) ? null : trimmed;
        }

        /// <summary>
        /// Text that is not a whole number gives 0.
        /// </summary>
        public static int ConvertToInt(string value)
        {
            return Std.ConvertToInt(value);
        }
    }
}
