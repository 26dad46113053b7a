using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.IRP;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class IRPCancelPaymentQueryService : DaoBase, IIRPCancelPaymentQueryService
    {
        public SupplementDto getSupplemtDto(int invoiceNo)
        {
            return QueryOne<SupplementDto>("SELECT * FROM dbo.MCS_SUPPLEMENT WHERE INVOICE_NBR = @invoiceNo", "invoiceNo", invoiceNo);
        }
    }
}
