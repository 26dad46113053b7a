using Utility.Standard.Dto.Enterprise;

namespace EntServiceLayer.Standard.Service.IQuery
{
    /// <summary>Enterprise permit supplements.</summary>
    public interface IPermitSuppQueryService
    {
        /// <summary>The supplement of the invoice, or null.</summary>
        PermitSuppDto getPermitDto(int invoiceNo);
    }
}
