using System;

namespace GenUtil.Util
{
    public static partial class StringUtil
    {
        /// <summary>
        /// The date as MM/dd/yyyy.
        /// </summary>
        public static string DateToString(DateTime date)
        {
            return date.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
