using Utility.Standard.Util;

namespace Utility.Standard.Dto.UIC.LCS
{
    /// <summary>An IMS registrant lookup by RIN; messageType tells whether "not found" is an error or a message.</summary>
    public class LcsGetRegistrantInfoRequest
    {
        public int rin { get; set; }
        public string dl { get; set; }
        public Constants.MessageType messageType { get; set; }
    }
}
