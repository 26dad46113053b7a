using GenUtil.Dto.Enterprise;
using GenUtil.Dto.OO;

namespace PermitServiceLayer.Service
{
    public partial interface McsPermitAddrService
    {
        /// <summary>The address of the uid; null when there is none.</summary>
        McsPermitAddrDto getMcsPermitAddrDtoByUid(int addrUid);

        /// <summary>The Enterprise client address as a permit address.</summary>
        McsPermitAddrDto convertToMcsPermitAddrDto(EntClientAddressDto address);
    }
}
