/*
 * Looks up an Enterprise client by CAN through the permit data layer's client DAO and returns its
 * result as is.
 */
using GenUtil.Dto.Enterprise;
using PermitDataLayer.Dao;

namespace PermitUICOutbound.Service.Impl
{
    public partial class EntCustomerServiceImpl : EntCustomerService
    {
        public EntClientDto getEntClientDtoByCan(int can)
        {
            return odowDaoFactory.getEntClientDao().getEntClientDtoByCan(can);
        }
    }
}
