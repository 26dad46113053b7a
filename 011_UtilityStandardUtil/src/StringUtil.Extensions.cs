namespace Utility.Standard.Util
{
    public static partial class StringUtil
    {
        /// <summary>True for null, empty or white space only.</summary>
        public static bool isEmptyTrim(this string value)
        {
            return string.IsNullOrWhiteSpace(value);
        }
    }
}
