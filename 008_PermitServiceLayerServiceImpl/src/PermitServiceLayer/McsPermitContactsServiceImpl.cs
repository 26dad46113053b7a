using GenUtil.Dto.OO;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public class McsPermitContactsServiceImpl : McsPermitContactsService
    {
        public McsPermitContactsDto getMcsPermitContactsDtoByContactUid(int contactUid)
        {
            return odowDaoFactory.getMcsPermitContactsDao().getMcsPermitContactsDtoByContactUid(contactUid);
        }
    }
}
