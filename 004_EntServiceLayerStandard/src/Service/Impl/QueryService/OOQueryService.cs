/*
 * Reads O/O data with single SQL queries through DaoBase: accounts and service providers from the
 * coo schema, supplements from dbo.
 */
using System.Collections.Generic;
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.OO;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    /// <summary>O/O accounts (a customer's account number is its CAN), their service providers and supplements.</summary>
    public class OOQueryService : DaoBase, IOOQueryService
    {
        /// <summary>
        /// Gives the same result as getAccountDto, which it calls.
        /// </summary>
        public ODAccountDto getAccount(int can)
        {
            return getAccountDto(can);
        }

        public ODAccountDto getAccountDto(int can)
        {
            // Only ACCOUNT_NBR and PREPAID_THRESHOLD are selected, so the other ODAccountDto
            // fields keep their defaults.
            return QueryOne<ODAccountDto>("SELECT ACCOUNT_NBR, PREPAID_THRESHOLD FROM coo.MCS_OD_ACCOUNT WHERE ACCOUNT_NBR = @can", "can", can);
        }

        public ODSupplementDto getSupplementByInvoiceNo(int invoiceNo)
        {
            return QueryOne<ODSupplementDto>("SELECT * FROM dbo.MCS_OD_SUPPLEMENT WHERE INVOICE_NBR = @invoiceNo", "invoiceNo", invoiceNo);
        }

        public List<McsPermitSrvcProviderDto> getMcsPermitSrvcProviderDtosByAccountNbr(int accountNbr)
        {
            // Each provider row carries only its SRVC_PRVDR_ID, and the rows are sorted in
            // ascending order.
            return Query<McsPermitSrvcProviderDto>("SELECT SRVC_PRVDR_ID FROM coo.MCS_PERMIT_SRVC_PROVIDER WHERE ACCOUNT_NBR = @accountNbr ORDER BY SRVC_PRVDR_ID",
                "accountNbr", accountNbr);
        }
    }
}
