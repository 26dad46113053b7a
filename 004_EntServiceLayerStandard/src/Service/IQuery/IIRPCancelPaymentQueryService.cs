using Utility.Standard.Dto.IRP;

namespace EntServiceLayer.Standard.Service.IQuery
{
    public interface IIRPCancelPaymentQueryService
    {
        SupplementDto getSupplemtDto(int invoiceNo);
    }
}
