using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.IQuery;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class EntClientQueryService : IEntClientQueryService
    {
        private readonly ProgramAreaDao _dao;

        public EntClientQueryService(ProgramAreaDao dao)
        {
            _dao = dao;
        }

        public string getEntClientName(int can)
        {
            return _dao.getClientName(can);
        }
    }
}
