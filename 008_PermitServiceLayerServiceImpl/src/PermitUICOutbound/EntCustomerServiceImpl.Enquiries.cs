/*
 * Looks up an Enterprise client address by its uid through the permit data layer's client DAO.
 */
using GenUtil.Dto.Enterprise;
using PermitDataLayer.Dao;

namespace PermitUICOutbound.Service.Impl
{
    public partial class EntCustomerServiceImpl
    {
        public EntClientAddressDto getMcsClientAddByUid(int addrUid)
        {
            return odowDaoFactory.getEntClientDao().getMcsClientAddByUid(addrUid);
        }
    }
}
