namespace Utility.Standard.Dto.UIC.LCS
{
    /// <summary>The licensing system's answer.</summary>
    public class LcsResponse
    {
        public string ServiceProviderTimestamp { get; set; }
    }
}
