using Std = Utility.Standard.Util.StringUtil;

namespace GenUtil.Util
{
    public static partial class StringUtil
    {
        /// <summary>Text that is not a number gives 0 (011's conversion).</summary>
        public static decimal ConvertToDecimal(string value)
        {
            return Std.ConvertToDecimal(value);
        }
    }
}
