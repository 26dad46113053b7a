namespace GenUtil.Util
{
    public static partial class StringUtil
    {
        /// <summary>The text without leading and trailing blanks; "" for null.</summary>
        public static string trim(string value)
        {
            return value == null ? "" : value.Trim();
        }
    }
}
