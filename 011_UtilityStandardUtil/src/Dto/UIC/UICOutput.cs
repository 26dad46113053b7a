namespace Utility.Standard.Dto.UIC
{
    /// <summary>The answer of a call through the UIC connector.</summary>
    public class UICOutput
    {
        public Utility.Standard.Util.AppErrors AppErrors { get; set; }
        public object ResponseDto { get; set; }
    }
}
