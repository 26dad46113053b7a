/*
 * Fetches an invoice's details through the invoice DAO from odowDaoFactory in the permit data
 * layer.
 */
using GenUtil.Dto;
using PermitDataLayer.Dao;

namespace GenServiceLayer.service.Impl
{
    public partial class EntInvoiceServiceImpl : EntInvoiceService
    {
        public EntInvoiceDto fetchInvDtls(int invoiceNbr)
        {
            return odowDaoFactory.getEntInvoiceDao().fetchInvDtls(invoiceNbr);
        }
    }
}
