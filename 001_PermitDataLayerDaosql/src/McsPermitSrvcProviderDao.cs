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
    }
}
