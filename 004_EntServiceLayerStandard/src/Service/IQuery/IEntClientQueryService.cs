using Utility.Standard.Dto.Enterprise;

namespace EntServiceLayer.Standard.Service.IQuery
{
    /// <summary>Enterprise customers (business clients).</summary>
    public interface IEntClientQueryService
    {
        /// <summary>The current business name of the customer.</summary>
        string getEntClientName(int can);

        /// <summary>The current customer record of a CAN with its business, or null.</summary>
        EntClientDto getEntDetalsByCAN(int can);

        /// <summary>The customer record of a CAN as it was on a date (MM/dd/yyyy), or null.</summary>
        EntClientDto searchEntClientUsingHistory(int can, string effectiveDate);
    }
}
