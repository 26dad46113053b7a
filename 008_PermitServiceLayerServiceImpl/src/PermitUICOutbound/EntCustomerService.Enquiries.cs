using GenUtil.Dto.Enterprise;

namespace PermitUICOutbound.Service
{
    public partial interface EntCustomerService
    {
        /// <summary>The Enterprise client address of the uid; null when there is none.</summary>
        EntClientAddressDto getMcsClientAddByUid(int addrUid);
    }
}
