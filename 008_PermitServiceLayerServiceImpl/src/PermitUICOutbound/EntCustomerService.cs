using GenUtil.Dto.Enterprise;

namespace PermitUICOutbound.Service
{
    public partial interface EntCustomerService
    {
        /// <summary>
        /// The Enterprise client of the CAN; null when there is none.
        /// </summary>
        EntClientDto getEntClientDtoByCan(int can);
    }
}
