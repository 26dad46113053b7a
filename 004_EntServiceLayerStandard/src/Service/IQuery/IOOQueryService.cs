using System.Collections.Generic;
using Utility.Standard.Dto.OO;

namespace EntServiceLayer.Standard.Service.IQuery
{
    /// <summary>Permit (OO) accounts.</summary>
    public interface IOOQueryService
    {
        /// <summary>The permit account of a customer, or null.</summary>
        ODAccountDto getAccount(int can);

        List<McsPermitSrvcProviderDto> getMcsPermitSrvcProviderDtosByAccountNbr(int accountNbr);
    }
}
