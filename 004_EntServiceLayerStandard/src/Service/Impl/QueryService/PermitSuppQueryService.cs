using Utility.Standard.Dto.Enterprise;
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.IQuery;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class PermitSuppQueryService : IPermitSuppQueryService
    {
        private readonly ProgramAreaDao _dao;

        public PermitSuppQueryService(ProgramAreaDao dao)
        {
            _dao = dao;
        }

        public PermitSuppDto getPermitDto(int invoiceNo)
        {
            return _dao.getPermitSupplement(invoiceNo);
        }
    }
}
