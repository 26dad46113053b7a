using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.OO;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    /// <summary>O/O accounts and supplements.</summary>
    public class OOQueryService : DaoBase, IOOQueryService
    {
        public ODAccountDto getAccountDto(int can)
        {
            return QueryOne<ODAccountDto>("SELECT * FROM dbo.MCS_OD_ACCOUNT WHERE CAN = @can", "can", can);
        }

        public ODSupplementDto getSupplementByInvoiceNo(int invoiceNo)
        {
            return QueryOne<ODSupplementDto>("SELECT * FROM dbo.MCS_OD_SUPPLEMENT WHERE INVOICE_NBR = @invoiceNo", "invoiceNo", invoiceNo);
        }
    }
}
