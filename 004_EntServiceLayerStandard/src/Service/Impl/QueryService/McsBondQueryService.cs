/*
 * Reads an account's bonds from MCS_BOND: the newest bond, mapped column by column through
 * SqlHelper into a McsBondDto, and whether the account holds any bond with status 'A', counted
 * through EntDb.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EntDataLayer.Common;
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class McsBondQueryService : IMcsBondQueryService
    {
        // Dates read as timestamps: Npgsql gives a DATE column as DateOnly.
        private const string SQL_LATEST_BOND =
            "SELECT BOND_UID, ACCOUNT_NBR, LICENSE_TYPE, BOND_TYPE, LOC_NBR, BOND_STATUS, CAST(BOND_STATUS_DT AS TIMESTAMP) AS BOND_STATUS_DT,"
            + " BOND_AMT, BOND_REASON, CAST(BOND_EFF_DT AS TIMESTAMP) AS BOND_EFF_DT, CAST(BOND_EXP_DT AS TIMESTAMP) AS BOND_EXP_DT, BOND_NBR,"
            + " BANK_NAME, CAST(BOND_PRD_FROM_DT AS TIMESTAMP) AS BOND_PRD_FROM_DT, CAST(BOND_PRD_TO_DT AS TIMESTAMP) AS BOND_PRD_TO_DT"
            + " FROM dbo.MCS_BOND WHERE ACCOUNT_NBR = @ACCOUNT_NBR ORDER BY BOND_UID DESC LIMIT 1";

        public McsBondDto getMcsBondDtoByCan(int can)
        {
            // A null date column becomes a null property through the as DateTime? cast, and an
            // account with no bond gives null.
            return SqlHelper.Query(SQL_LATEST_BOND, new Dictionary<string, object> { ["ACCOUNT_NBR"] = can }, r => new McsBondDto
            {
                BondUid = r.GetInt("BOND_UID"),
                Can = r.GetInt("ACCOUNT_NBR"),
                LicenseType = r.GetString("LICENSE_TYPE"),
                BondType = r.GetString("BOND_TYPE"),
                LocNbr = r.GetString("LOC_NBR"),
                BondStatus = r.GetString("BOND_STATUS"),
                BondStatusDt = r["BOND_STATUS_DT"] as DateTime?,
                BondAmt = Convert.ToDecimal(r["BOND_AMT"]),
                BondReason = r.GetString("BOND_REASON"),
                BondEffDt = r["BOND_EFF_DT"] as DateTime?,
                BondExpDt = r["BOND_EXP_DT"] as DateTime?,
                BondNbr = r.GetString("BOND_NBR"),
                BankName = r.GetString("BANK_NAME"),
                BondPrdFromDt = r["BOND_PRD_FROM_DT"] as DateTime?,
                BondPrdToDt = r["BOND_PRD_TO_DT"] as DateTime?,
            }).FirstOrDefault();
        }

        public bool chkForCustomerUpdate(int can)
        {
            // Counts the account's bonds with status 'A' and returns true for one or more.
            // Convert.ToInt32 takes the count, which PostgreSQL returns as a bigint.
            return Convert.ToInt32(EntDb.Scalar("SELECT COUNT(*) FROM dbo.MCS_BOND WHERE ACCOUNT_NBR = @CAN AND BOND_STATUS = 'A'", "CAN", can)) > 0;
        }
    }
}
