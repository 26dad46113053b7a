using System.Collections.Generic;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao
{
    /// <summary>
    /// The addresses of the permit accounts, coo.MCS_PERMIT_ADDR.
    /// </summary>
    public partial interface McsPermitAddrDao
    {
        List<McsPermitAddrDto> getMcsPermitAddrDtosByAccountNbr(int accountNbr);

        /// <summary>The account's address set permitClientAddrUid as kept in coo.MCS_PERMIT_ADDR_HIST.</summary>
        List<McsPermitAddrDto> getAddressDetail(int accountNbr, int permitClientAddrUid);
    }
}
