using Utility.Standard.Util;

namespace Utility.Standard.Dto.UIC
{
    /// <summary>The answer of an outside service: its response object and its messages.</summary>
    public class UICOutput
    {
        public object ResponseDto { get; set; }
        public AppErrors AppErrors { get; set; }
    }
}
