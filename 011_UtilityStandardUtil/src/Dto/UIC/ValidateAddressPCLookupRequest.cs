using System.Collections.Generic;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.UIC
{
    /// <summary>The addresses to check; the lookup adds one AppErrors per address to pcLookupErrors.</summary>
    public class ValidateAddressPCLookupRequest
    {
        public List<AddressDto> addressDtos { get; set; }
        public List<AppErrors> pcLookupErrors { get; set; }
    }
}
