using Utility.Standard.Dto.IRP;

namespace EntServiceLayer.Standard.Service.IQuery
{
    public interface IIRPQueryService
    {
        /// <summary>The IRP account of a customer, or null.</summary>
        AccountDto getAccountDto(int can);
    }
}
