using Utility.Standard.Dto.Enterprise;

namespace EntServiceLayer.Standard.Service.IQuery
{
    public interface IEntInvoiceQueryService
    {
        EntInvoiceDto fetchInvDtls(int invoiceNo);
    }
}
