using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.IRP;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class IRPCancelPaymentQueryService : DaoBase, IIRPCancelPaymentQueryService
    {
        /// <summary>The IRP supplement of the invoice (its number also as InvoiceNbrInd, its payment date as PaymentD), or null.</summary>
        public SupplementDto getSupplemtDto(int invoiceNo)
        {
            return QueryOne<SupplementDto>("SELECT s.*, s.INVOICE_NBR AS INVOICE_NBR_IND, s.PAYMENT_DT AS PAYMENT_D FROM dbo.MCS_SUPPLEMENT s WHERE s.INVOICE_NBR = @invoiceNo",
                "invoiceNo", invoiceNo);
        }
    }
}
