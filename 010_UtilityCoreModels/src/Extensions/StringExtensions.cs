using Utility.Standard.Util;

namespace Utility.Core.Extensions
{
    /// <summary>StringUtil's checks called on the text.</summary>
    public static class StringExtensions
    {
        public static bool isBlank(this string value)
        {
            return StringUtil.isBlank(value);
        }
    }
}
