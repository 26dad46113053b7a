using System;

namespace Utility.Standard.Util
{
    /// <summary>Text tests of the cash drawer pages (isBlank, equalsIgnoreCaseOr, DateToString: StringUtil.Conversions.cs; ConvertToDateTime(object): StringUtil.EntService.cs).</summary>
    public static partial class StringUtil
    {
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

        public static bool IsNotNull(object value)
        {
            return value != null;
        }
    }
}
