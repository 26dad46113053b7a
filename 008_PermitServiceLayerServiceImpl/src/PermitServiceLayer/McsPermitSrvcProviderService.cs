using System.Collections.Generic;
using GenUtil.Dto.OO;

namespace PermitServiceLayer.Service
{
    public interface McsPermitSrvcProviderService
    {
        /// <summary>
        /// The service providers the account has authorized; empty when none.
        /// </summary>
        List<McsPermitSrvcProviderDto> getMcsPermitSrvcProviderDtosByAccountNbr(int accountNbr);

        /// <summary>The service providers as at the reporting-service uid of an account history entry.</summary>
        List<McsPermitSrvcProviderDto> getMcsPermitSrvcProviderDtosByReportUid(int accountNbr, int permitReportUid);
    }
}
