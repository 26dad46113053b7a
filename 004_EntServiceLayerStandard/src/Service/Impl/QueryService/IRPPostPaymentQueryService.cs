using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.IQuery;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class IRPPostPaymentQueryService : IIRPPostPaymentQueryService
    {
        private readonly ProgramAreaDao _dao;

        public IRPPostPaymentQueryService(ProgramAreaDao dao)
        {
            _dao = dao;
        }

        public string getprogAreabyInvId(int invoiceNo)
        {
            return _dao.getIrpSupplementType(invoiceNo);
        }
    }
}
