using System.Collections.Generic;
using GenUtil.Dto.OO;

namespace PermitServiceLayer.Service
{
    public partial interface McsPermitAddrService
    {
        List<McsPermitAddrDto> getMcsPermitAddrDtosByAccountNbr(int accountNbr);

        /// <summary>The account's addresses as at the address set of an account history entry.</summary>
        List<McsPermitAddrDto> getAddressDetail(int accountNbr, int permitClientAddrUid);
    }
}
