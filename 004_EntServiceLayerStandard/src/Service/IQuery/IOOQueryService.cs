using System.Collections.Generic;
using Utility.Standard.Dto.OO;

namespace EntServiceLayer.Standard.Service.IQuery
{
    /// <summary>Permit (O/O) accounts and supplements.</summary>
    public interface IOOQueryService
    {
        /// <summary>The permit account of a customer, or null.</summary>
        ODAccountDto getAccount(int can);

        /// <summary>The permit account of a customer, or null (as getAccount).</summary>
        ODAccountDto getAccountDto(int can);

        ODSupplementDto getSupplementByInvoiceNo(int invoiceNo);

        List<McsPermitSrvcProviderDto> getMcsPermitSrvcProviderDtosByAccountNbr(int accountNbr);
    }
}
