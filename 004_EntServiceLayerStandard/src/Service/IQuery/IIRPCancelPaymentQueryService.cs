using Utility.Standard.Dto.IRP;

namespace EntServiceLayer.Standard.Service.IQuery
{
    /// <summary>IRP supplements of payments that may be cancelled.</summary>
    public interface IIRPCancelPaymentQueryService
    {
        /// <summary>The supplement of the invoice, or null.</summary>
        SupplementDto getSupplemtDto(int invoiceNo);
    }
}
