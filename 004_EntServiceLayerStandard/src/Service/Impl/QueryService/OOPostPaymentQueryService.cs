/*
 * Gives an invoice's program area as the permit type that ProgramAreaDao.getPermitType returns for
 * that invoice number.
 */
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.IQuery;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class OOPostPaymentQueryService : IOOPostPaymentQueryService
    {
        private readonly ProgramAreaDao _dao;

        public OOPostPaymentQueryService(ProgramAreaDao dao)
        {
            _dao = dao;
        }

        public string getprogAreabyInvId(int invoiceNo)
        {
            return _dao.getPermitType(invoiceNo);
        }
    }
}
