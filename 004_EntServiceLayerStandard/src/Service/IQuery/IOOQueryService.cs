using Utility.Standard.Dto.OO;

namespace EntServiceLayer.Standard.Service.IQuery
{
    public interface IOOQueryService
    {
        ODAccountDto getAccountDto(int can);
        ODSupplementDto getSupplementByInvoiceNo(int invoiceNo);
    }
}
