using System.Collections.Generic;
using Utility.Standard.Dto.IRP;

namespace EntServiceLayer.Standard.Service.IQuery
{
    public interface IIRPQueryService
    {
        /// <summary>The IRP account, or null.</summary>
        AccountDto getAccountDto(int can);
        List<FleetDto> getFleetDtosByAccount(int can);
    }
}
