using System.Collections.Generic;
using GenUtil.Dto.OO;

namespace PermitServiceLayer.Service
{
    public partial interface McsPermitAddrService
    {
        List<McsPermitAddrDto> getMcsPermitAddrDtosByAccountNbr(int accountNbr);
    }
}
