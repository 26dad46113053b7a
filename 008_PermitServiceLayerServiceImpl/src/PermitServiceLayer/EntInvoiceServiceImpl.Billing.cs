/*
 * Builds the invoice DTO from the asked number, not the stored row's; a missing invoice still
 * gives a DTO, with a null status.
 */
using GenUtil.Dto;
using GenUtil.Dto.OO;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public partial class EntInvoiceServiceImpl
    {
        public PermitEntInvoiceDto fetchInvDtls(int invoiceNo)
        {
            EntInvoiceDto invoice = odowDaoFactory.getODBillingDao().getInvoice(invoiceNo);
            return new PermitEntInvoiceDto { InvoiceNo = invoiceNo, InvoiceStatus = invoice == null ? null : invoice.InvoiceStatus };
        }
    }
}
