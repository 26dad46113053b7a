using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class TransLogQueryService : ITransLogQueryService
    {
        private readonly TransLogDao _transLogDao;

        public TransLogQueryService(TransLogDao transLogDao)
        {
            _transLogDao = transLogDao;
        }

        public TransLogDto getTanslogDto(long transLogUid, long srvcTransId)
        {
            return _transLogDao.getTanslogDtobyUID(transLogUid, srvcTransId);
        }
    }
}
