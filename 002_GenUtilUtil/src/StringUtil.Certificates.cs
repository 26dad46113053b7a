/*
 * Adds small string helpers that wrap framework calls.
 */
namespace GenUtil.Util
{
    public static partial class StringUtil
    {
        public static string upperCase(string value)
        {
            // Null stays null instead of throwing; ToUpper follows the current culture.
            return value == null ? null : value.ToUpper();
        }

        public static string join(string[] values, string separator)
        {
            // A null entry in values joins as an empty string.
            return string.Join(separator, values);
        }

        public static string numberToString(int value)
        {
            return value.ToString();
        }
    }
}
