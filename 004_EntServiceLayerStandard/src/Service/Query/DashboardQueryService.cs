/*
 * Answers dashboard questions with single SQL statements run through EntDb. It checks whether a
 * service provider has access to a carrier account for one application type, totals the amount
 * still due on invoices, reads the permit account row, and returns a sortable, paged list of
 * licence supplement invoices with their full count. The three access checks share one COUNT query
 * that differs only in APP_TYPE. Both due totals share one SUM query in which a provider CAN of 0
 * lifts the provider filter.
 */
using System;
using System.Data;
using System.Linq;
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Util;

namespace EntServiceLayer.Standard.Service.Query
{
    public class DashboardQueryService : IDashboardQueryService
    {
        private const string SQL_HAS_ACCESS = "SELECT COUNT(*) FROM dbo.MCS_SRVC_PRVDR_ACCESS WHERE SRVC_PRVDR_CAN = @SRVC_PRVDR_CAN AND ACCOUNT_NBR = @CAN AND APP_TYPE = @APP_TYPE";
        /// <summary>
        /// COALESCE turns "no matching invoices" into 0 rather than NULL, so Convert.ToDecimal
        /// always gets a number.
        /// </summary>
        private const string SQL_OUTSTANDING_DUE = "SELECT COALESCE(SUM(INVOICE_AMT_DUE_USD), 0) FROM dbo.MCS_INVOICE WHERE ACCOUNT_NO = @CAN AND PROGRAM_AREA = @APP_TYPE AND (@SRVC_PRVDR_CAN = 0 OR SRVC_PRVDR_CAN = @SRVC_PRVDR_CAN)";
        /// <summary>
        /// The account row comes back only when the account has at least one row in
        /// MCS_PERMIT_ODOW; otherwise the table is empty.
        /// </summary>
        private const string SQL_PERMIT_ACCOUNT = "SELECT ACCOUNT_NBR, AC_STATUS_IND AS AC_STAT_IND FROM dbo.IRP_ACCOUNT WHERE ACCOUNT_NBR = @CAN AND EXISTS (SELECT 1 FROM coo.MCS_PERMIT_ODOW P WHERE P.ACCOUNT_NBR = @CAN)";
        /// <summary>
        /// COUNT(*) OVER () puts the count of all matching rows, taken before ORDER BY and LIMIT
        /// cut the page, on every row. A LIC_ID of 0 matches every licence.
        /// </summary>
        private const string SQL_LIC_SUPPLEMENTS =
            "SELECT LIC_ID, LIC_EXP_CCYY, SUP_NBR, LIC_TYPE, SUP_TYPE_IND, SUP_STAT_IND, INVOICE_AMT_DUE_USD, INVOICE_DT, COUNT(*) OVER () AS RECORDS"
            + " FROM dbo.MCS_INVOICE WHERE ACCOUNT_NO = @CAN AND PROGRAM_AREA = 'LIC' AND (@LIC_ID = 0 OR LIC_ID = @LIC_ID)";
        private static readonly string[] SORT_COLUMNS = { "LIC_ID", "LIC_EXP_CCYY", "SUP_NBR", "LIC_TYPE", "SUP_TYPE_IND", "SUP_STAT_IND", "INVOICE_AMT_DUE_USD", "INVOICE_DT" };

        public bool serviceProviderHasAccess(int srvcProviderCan, int can, int year, int quarter)
        {
            return HasAccess(srvcProviderCan, can, "IFTA");
        }

        public bool serviceProviderHasAccessPermit(int srvcProviderCan, int can)
        {
            return HasAccess(srvcProviderCan, can, "PERMIT");
        }

        public bool serviceProviderHasAccessIRP(int srvcProviderCan, int can)
        {
            return HasAccess(srvcProviderCan, can, "IRP");
        }

        public decimal GetTotalOutstandingDueForIfta(int can, int srvcProviderCan)
        {
            return Convert.ToDecimal(EntDb.Scalar(SQL_OUTSTANDING_DUE, "CAN", can, "APP_TYPE", "IFTA", "SRVC_PRVDR_CAN", srvcProviderCan));
        }

        public decimal GetTotalOutstandingDueForFTAX(int can)
        {
            // A provider CAN of 0 turns the provider filter off, so FTAX totals the account's
            // invoices from every provider.
            return Convert.ToDecimal(EntDb.Scalar(SQL_OUTSTANDING_DUE, "CAN", can, "APP_TYPE", "FTAX", "SRVC_PRVDR_CAN", 0));
        }

        public DataSet getPermitInsuranceDets(int can)
        {
            return EntDb.QueryDataSet(SQL_PERMIT_ACCOUNT, "CAN", can);
        }

        public DataSet getInvoicedLicSuppementInfo(int can, int licId, int page, string sortColumn, SortDirection sortDirection, int pageSize, ref int total)
        {
            // The sort column is spliced into the SQL text, so only names listed in SORT_COLUMNS
            // reach it; any other value sorts by LIC_ID.
            string order = SORT_COLUMNS.Contains(sortColumn) ? sortColumn : "LIC_ID";
            // Pages count from 1: page 3 with a page size of 20 skips 40 rows, and a page of 0 or
            // less is read as page 1.
            DataSet result = EntDb.QueryDataSet(SQL_LIC_SUPPLEMENTS + " ORDER BY " + order + (sortDirection == SortDirection.DESC ? " DESC" : "") + " LIMIT @LIMIT OFFSET @OFFSET",
                "CAN", can, "LIC_ID", licId, "LIMIT", pageSize, "OFFSET", Math.Max(page - 1, 0) * pageSize);
            // The total is read from the first row's RECORDS; a page with no rows gives 0, even
            // when rows exist on earlier pages.
            total = result.Tables[0].Rows.Count == 0 ? 0 : Convert.ToInt32(result.Tables[0].Rows[0]["RECORDS"]);
            return result;
        }

        private static bool HasAccess(int srvcProviderCan, int can, string appType)
        {
            // Access means at least one access row for the provider, the account and the
            // application type.
            return Convert.ToInt32(EntDb.Scalar(SQL_HAS_ACCESS, "SRVC_PRVDR_CAN", srvcProviderCan, "CAN", can, "APP_TYPE", appType)) > 0;
        }
    }
}
