using Utility.Standard.Util;

namespace Utility.Standard.Dto.UIC
{
    /// <summary>The answer of a UIC connector call: the response and the messages.</summary>
    public class UICOutput
    {
        public object ResponseDto { get; set; }
        public AppErrors AppErrors { get; set; }
    }
}
