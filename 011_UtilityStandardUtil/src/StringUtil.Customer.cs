/*
 * Adds small comparison, conversion and formatting helpers for the customer screens to StringUtil,
 * each a thin wrapper over a .NET call.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Utility.Standard.Util
{
    // The helpers of the customer screens.
    public static partial class StringUtil
    {
        public static bool equals(this string first, string second)
        {
            // Ordinal, case-sensitive comparison; two nulls are equal.
            return string.Equals(first, second);
        }

        public static bool equalsIgnoreCaseOr(string value, List<string> choices)
        {
            // Null choices give false; otherwise the list is copied to an array for the params
            // overload, which ignores case.
            return choices != null && equalsIgnoreCaseOr(value, choices.ToArray());
        }

        /// <summary>A null number gives 0.</summary>
        public static int ConvertToInt(int? value)
        {
            return value ?? 0;
        }

        public static string join(string[] values, char separator)
        {
            return string.Join(separator.ToString(), values);
        }

        /// <summary>Two decimals, e.g. 35.5 gives "35.50"; withSign puts a "$" in front.</summary>
        public static string amtToString(this decimal value, bool withSign)
        {
            // Extra decimals are rounded, e.g. 3.456 gives "3.46"; a negative keeps its minus
            // after the sign, e.g. "$-2.00".
            return (withSign ? "$" : string.Empty) + value.ToString("0.00", CultureInfo.InvariantCulture);
        }
    }
}
