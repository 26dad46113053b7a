namespace GenUtil.Util
{
    public static partial class StringUtil
    {
        /// <summary>True when both values read the same as trimmed texts (null reads as empty).</summary>
        public static bool isEqual(object first, object second)
        {
            return trimToEmpty(first == null ? null : first.ToString()) == trimToEmpty(second == null ? null : second.ToString());
        }
    }
}
