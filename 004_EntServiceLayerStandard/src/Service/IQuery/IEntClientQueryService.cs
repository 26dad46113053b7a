using System.Collections.Generic;
using System.Data;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.FTAX;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Util;

namespace EntServiceLayer.Standard.Service.IQuery
{
    /// <summary>The Enterprise clients (customers): lookups and the checks of the customer pages.</summary>
    public interface IEntClientQueryService
    {
        /// <summary>The current business name of the customer.</summary>
        string getEntClientName(int can);

        /// <summary>The current customer record of a CAN with its business data, addresses and bad cheques, or null.</summary>
        EntClientDto getEntDetalsByCAN(int can);

        BusinessClientDto getBusinessClientDtoByCan(int can);

        /// <summary>The customers of a TIN, whatever their status.</summary>
        List<EntClientDto> searchTinEntClientDtoWithAllStatus(int tin);

        /// <summary>The active customers of a client type, with their business.</summary>
        List<EntClientDto> entClientDtosbyClientType(string clientType);

        /// <summary>The customer record of a CAN as it was on a date (MM/dd/yyyy), or null.</summary>
        EntClientDto searchEntClientUsingHistory(int can, string effectiveDate);

        EntClientDto getEntClientDto(int can);
        IfClientDto getCANAccountIFTA(int can);
        FtClientDto getCANAccountFTAX(int can);
        /// <summary>The clients matching every filter given (0 or "" leaves a filter out); the legal name matches its start.</summary>
        List<EntClientDto> getClientsDetByMultiFields(int can, int tin, int usdot, string nsc, string dbaName, string legalName);
        /// <summary>The clients with this TIN; none for TIN 0 (no TIN).</summary>
        List<EntClientDto> searchTinEntClientDto(int tin);
        EntClientDto getEntClientDtoFromParentRIN(int parentRin);
        /// <summary>Checks the search criteria and keeps the searched TIN in the session context.</summary>
        AppErrors ValidateCustomerSearchPage(EntClientDto client, SessionContext context);
        /// <summary>Checks a client before it is saved; validate turns false when it has errors.</summary>
        AppErrors ValidateCustomerDetails(SessionContext context, EntClientDto client, ref bool validate, bool isException, bool isSelfRegistration);
        /// <summary>One page of the inquiry grid: CAN, PARENT_RIN, TIN, NSC, BUS_NAME, CLIENT_APP_TYPE, CLIENT_TYPE, CLIENT_STATUS.</summary>
        DataSet getDsClientDtoFor(int can, int tin, int usdot, int parentRin, string nsc, string legalName, string clientType, int page, string sortColumn, SortDirection sortDirection, int blockSize, out int records, string dbaName, string lastName, bool history);
    }
}
