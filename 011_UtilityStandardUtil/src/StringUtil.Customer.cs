using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Utility.Standard.Util
{
    // The helpers of the customer screens (issue 14).
    public static partial class StringUtil
    {
        public static bool equals(this string first, string second)
        {
            return string.Equals(first, second);
        }

        /// <summary>True when value equals one of the choices, ignoring case.</summary>
        public static bool equalsIgnoreCaseOr(this string value, params string[] choices)
        {
            return choices != null && choices.Any(choice => equalsIgnoreCase(value, choice));
        }

        public static bool equalsIgnoreCaseOr(string value, List<string> choices)
        {
            return choices != null && equalsIgnoreCaseOr(value, choices.ToArray());
        }

        /// <summary>A null number gives 0.</summary>
        public static int ConvertToInt(int? value)
        {
            return value ?? 0;
        }

        /// <summary>MM/dd/yyyy; DateTime.MinValue gives an empty text.</summary>
        public static string DateToString(DateTime value)
        {
            return value == DateTime.MinValue ? string.Empty : value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
        }

        public static string numberToString(this int value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }

        public static string leftPad(string value, int width, char padding)
        {
            return (value ?? string.Empty).PadLeft(width, padding);
        }

        public static string join(string[] values, char separator)
        {
            return string.Join(separator.ToString(), values);
        }

        /// <summary>Two decimals, e.g. 35.5 gives "35.50"; withSign puts a "$" in front.</summary>
        public static string amtToString(this decimal value, bool withSign)
        {
            return (withSign ? "$" : string.Empty) + value.ToString("0.00", CultureInfo.InvariantCulture);
        }

        /// <summary>The errors that can't be overridden, or null (see Constants.AppUtil.extractErrors).</summary>
        public static AppErrors extractErrors(this AppErrors errors)
        {
            return Constants.AppUtil.extractErrors(errors);
        }

        /// <summary>The warnings and information entries, or null (see Constants.AppUtil.extractMessages).</summary>
        public static AppErrors extractMessages(this AppErrors errors)
        {
            return Constants.AppUtil.extractMessages(errors);
        }
    }
}
