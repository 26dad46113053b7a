/*
 * Saves a motor-carrier bond row with plain SQL over its own Npgsql connection. A bond with
 * BondUid 0 is inserted and gets its new BOND_UID from RETURNING. Any other BondUid updates the
 * row that matches both that uid and the bond's account. Either way the saved uid is returned, and
 * an update that matches no row throws.
 */
using System;
using System.Collections.Generic;
using EntDataLayer.Common;
using EntServiceLayer.Standard.Service.ICommand;
using Npgsql;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    public class McsBondCommandService : IMcsBondCommandService
    {
        /// <summary>
        /// LAST_UPD_TS is set by the database clock rather than by a parameter, and the new key
        /// comes back through RETURNING.
        /// </summary>
        private const string SQL_INSERT =
            "INSERT INTO dbo.MCS_BOND (ACCOUNT_NBR, LICENSE_TYPE, BOND_TYPE, LOC_NBR, BOND_STATUS, BOND_STATUS_DT, BOND_AMT, BOND_REASON, BOND_EFF_DT,"
            + " BOND_EXP_DT, BOND_NBR, BANK_NAME, BOND_PRD_FROM_DT, BOND_PRD_TO_DT, LAST_UPD_USERID, LAST_UPD_TS)"
            + " VALUES (@ACCOUNT_NBR, @LICENSE_TYPE, @BOND_TYPE, @LOC_NBR, @BOND_STATUS, @BOND_STATUS_DT, @BOND_AMT, @BOND_REASON, @BOND_EFF_DT,"
            + " @BOND_EXP_DT, @BOND_NBR, @BANK_NAME, @BOND_PRD_FROM_DT, @BOND_PRD_TO_DT, @LAST_UPD_USERID, CURRENT_TIMESTAMP) RETURNING BOND_UID";
        /// <summary>
        /// Because ACCOUNT_NBR is part of the WHERE clause, a uid that belongs to another account
        /// matches nothing. ACCOUNT_NBR itself is never changed.
        /// </summary>
        private const string SQL_UPDATE =
            "UPDATE dbo.MCS_BOND SET LICENSE_TYPE = @LICENSE_TYPE, BOND_TYPE = @BOND_TYPE, LOC_NBR = @LOC_NBR, BOND_STATUS = @BOND_STATUS,"
            + " BOND_STATUS_DT = @BOND_STATUS_DT, BOND_AMT = @BOND_AMT, BOND_REASON = @BOND_REASON, BOND_EFF_DT = @BOND_EFF_DT, BOND_EXP_DT = @BOND_EXP_DT,"
            + " BOND_NBR = @BOND_NBR, BANK_NAME = @BANK_NAME, BOND_PRD_FROM_DT = @BOND_PRD_FROM_DT, BOND_PRD_TO_DT = @BOND_PRD_TO_DT,"
            + " LAST_UPD_USERID = @LAST_UPD_USERID, LAST_UPD_TS = CURRENT_TIMESTAMP"
            + " WHERE BOND_UID = @BOND_UID AND ACCOUNT_NBR = @ACCOUNT_NBR RETURNING BOND_UID";

        public int saveMcsBondDto(McsBondDto bond, SessionContext sessionContext)
        {
            // One parameter set serves both statements, keyed by the SQL parameter names. The user
            // id always comes from the session.
            Dictionary<string, object> parameters = new Dictionary<string, object>
            {
                ["BOND_UID"] = bond.BondUid,
                ["ACCOUNT_NBR"] = bond.Can,
                ["LICENSE_TYPE"] = bond.LicenseType,
                ["BOND_TYPE"] = bond.BondType,
                ["LOC_NBR"] = bond.LocNbr,
                ["BOND_STATUS"] = bond.BondStatus,
                ["BOND_STATUS_DT"] = bond.BondStatusDt,
                ["BOND_AMT"] = bond.BondAmt,
                ["BOND_REASON"] = bond.BondReason,
                ["BOND_EFF_DT"] = bond.BondEffDt,
                ["BOND_EXP_DT"] = bond.BondExpDt,
                ["BOND_NBR"] = bond.BondNbr,
                ["BANK_NAME"] = bond.BankName,
                ["BOND_PRD_FROM_DT"] = bond.BondPrdFromDt,
                ["BOND_PRD_TO_DT"] = bond.BondPrdToDt,
                ["LAST_UPD_USERID"] = sessionContext.UserId,
            };
            // The command runs on its own connection with no transaction (null), so each save
            // commits by itself.
            using (NpgsqlConnection connection = SqlHelper.Open())
            using (NpgsqlCommand command = SqlHelper.Command(connection, null, bond.BondUid == 0 ? SQL_INSERT : SQL_UPDATE, parameters))
            {
                // When RETURNING yields no row, ExecuteScalar gives null. For example, an update
                // of bond 12 that does not match account 500 throws "No bond 12 of account 500".
                object uid = command.ExecuteScalar();
                if (uid == null)
                    throw new InvalidOperationException("No bond " + bond.BondUid + " of account " + bond.Can);
                return Convert.ToInt32(uid);
            }
        }
    }
}
