using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace EntServiceLayer.Standard.Service.IQuery
{
    /// <summary>Enterprise customers (business clients).</summary>
    public interface IEntClientQueryService
    {
        /// <summary>The current business name of the customer.</summary>
        string getEntClientName(int can);

        /// <summary>The current customer record of a CAN with its business and addresses, or null.</summary>
        EntClientDto getEntDetalsByCAN(int can);

        BusinessClientDto getBusinessClientDtoByCan(int can);

        /// <summary>The customers of a TIN, whatever their status.</summary>
        List<EntClientDto> searchTinEntClientDtoWithAllStatus(int tin);

        /// <summary>The active customers of a client type, with their business.</summary>
        List<EntClientDto> entClientDtosbyClientType(string clientType);

        /// <summary>The customer record of a CAN as it was on a date (MM/dd/yyyy), or null.</summary>
        EntClientDto searchEntClientUsingHistory(int can, string effectiveDate);
    }
}
