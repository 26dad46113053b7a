using System.Collections.Generic;

namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>An Enterprise customer (dbo.MCS_CLIENT, current row of its CAN) with its business client and addresses.</summary>
    public class EntClientDto
    {
        public int can { get; set; }
        public int tin { get; set; }
        public int usdotNo { get; set; }
        /// <summary>S service provider, other codes carriers.</summary>
        public string clientType { get; set; }
        /// <summary>See Constants.AccStatusDescription.</summary>
        public string clientStatus { get; set; }
        public string regType { get; set; }
        public string carrierType { get; set; }
        public string CredLangPref { get; set; }
        public BusinessClientDto bussClient { get; set; }
        public List<EntClientAddressDto> address { get; set; } = new List<EntClientAddressDto>();
    }
}
