/*
 * Looks up the program-area transaction of an invoice through ProgramAreaDao, always with the area
 * code "FTAX"; IFTAQueryServices does the same with "IFTA".
 */
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.IQuery;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class FTAXQueryService : IFTAXQueryService
    {
        private readonly ProgramAreaDao _dao;

        public FTAXQueryService(ProgramAreaDao dao)
        {
            _dao = dao;
        }

        public string ProgAreaFromInvoiceNo(int invoiceNo)
        {
            return _dao.getIftaFtaxTransaction("FTAX", invoiceNo);
        }
    }
}
