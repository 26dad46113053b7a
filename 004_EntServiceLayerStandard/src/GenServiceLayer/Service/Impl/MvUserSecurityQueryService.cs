/*
 * Looks up a user's security record by user id by passing the id straight to the injected
 * data-access object and returning its result unchanged, with no checks of its own.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;

namespace GenServiceLayer.Standard.Service.Impl
{
    public class MvUserSecurityQueryService : IMvUserSecurityQueryService
    {
        private readonly MvUserSecurityDao _mvUserSecurityDao;

        public MvUserSecurityQueryService(MvUserSecurityDao mvUserSecurityDao)
        {
            _mvUserSecurityDao = mvUserSecurityDao;
        }

        public MvUserSecurityDto getMvUserSecurityDtoByUserId(string userId)
        {
            return _mvUserSecurityDao.getByUserId(userId);
        }
    }
}
