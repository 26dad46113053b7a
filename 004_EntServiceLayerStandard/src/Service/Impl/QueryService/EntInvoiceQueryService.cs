/*
 * Hands invoice reads straight to EntInvoiceDao: invoice details by number and the fee rows of an
 * invoice id.
 */
using System.Collections.Generic;
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class EntInvoiceQueryService : IEntInvoiceQueryService
    {
        private readonly EntInvoiceDao _EntInvoiceDao;

        public EntInvoiceQueryService(EntInvoiceDao entInvoiceDao)
        {
            _EntInvoiceDao = entInvoiceDao;
        }

        public EntInvoiceDto fetchInvDtls(int invoiceNo)
        {
            // Always passes an empty string as the DAO's second argument.
            return _EntInvoiceDao.fetchInvDtls(invoiceNo, "");
        }

        public List<MvSrvcTransFeeDto> getMvSrvcTransFeeDtoByInvId(int invId)
        {
            return _EntInvoiceDao.getFees(invId);
        }
    }
}
