using System.Collections.Generic;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao
{
    public interface McsPermitSrvcProviderDao
    {
        /// <summary>
        /// The service providers the account has authorized; empty when none.
        /// </summary>
        List<McsPermitSrvcProviderDto> getMcsPermitSrvcProviderDtosByAccountNbr(int accountNbr);

        /// <summary>
        /// The service providers as kept with an account history entry (coo.MCS_PERMIT_SRVC_PROVIDER_HIST).
        /// </summary>
        List<McsPermitSrvcProviderDto> getMcsPermitSrvcProviderDtosByReportUid(int accountNbr, int permitReportUid);
    }
}
