using System;

namespace com.welvidex.feecalc.util
{
    public static class StringUtils
    {
        /// <summary>True when both are equal ignoring case, or both are null.</summary>
        public static bool equalsIgnoreCase(string a, string b)
        {
            return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>True when the text equals any of the values, ignoring case.</summary>
        public static bool equalsIgnoreCaseOr(string text, params string[] values)
        {
            foreach (string value in values)
                if (equalsIgnoreCase(text, value))
                    return true;
            return false;
        }
    }
}
