using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class MvUserQueryService : IMvUserQueryService
    {
        private readonly MvUserDao _MvUserDao;

        public MvUserQueryService(MvUserDao mvUserDao)
        {
            _MvUserDao = mvUserDao;
        }

        public MvUserDto getMvUserDto(string userId)
        {
            return _MvUserDao.getMvUserDto(userId);
        }
    }
}
