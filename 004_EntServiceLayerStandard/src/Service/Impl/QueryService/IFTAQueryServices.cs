/*
 * Looks up the program-area transaction of an invoice through ProgramAreaDao, always with the area
 * code "IFTA"; FTAXQueryService does the same with "FTAX".
 */
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.IQuery;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class IFTAQueryServices : IIFTAQueryServices
    {
        private readonly ProgramAreaDao _dao;

        public IFTAQueryServices(ProgramAreaDao dao)
        {
            _dao = dao;
        }

        public string ProgAreaFromInvoiceNo(int invoiceNo)
        {
            return _dao.getIftaFtaxTransaction("IFTA", invoiceNo);
        }
    }
}
