using GenUtil.Dto.OO;
using PermitDataLayer.Dao;

namespace GenServiceLayer.service.Impl
{
    public class EntInvoiceServiceImpl : EntInvoiceService
    {
        public EntInvoiceDto fetchInvDtls(int invoiceNo)
        {
            return odowDaoFactory.getODBillingDao().getInvoice(invoiceNo);
        }
    }
}
