/*
 * Reads permit accounts from the live table and from coo.MCS_PERMIT_ACCOUNT_HIST, plus the newest
 * business client of an account number. One column list serves both the live and the history
 * account queries, so read maps both to the same dto. readHist maps a shorter history query that
 * reads only the address-set and report uids. Every lookup keeps the first row or gives null, and
 * the history queries that can match several rows sort so that the first row is the newest.
 */
using System;
using System.Data.Common;
using System.Linq;
using GenDataLayer.Dao.sql;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao.sql
{
    public class ODAccountDaoSql : ODAccountDao
    {
        /// <summary>
        /// Shared by the live and history account queries so that read can map rows of either
        /// table.
        /// </summary>
        private const string ACCOUNT_COLUMNS =
            "ACCOUNT_NBR, ACCOUNT_UID, SRVC_LOCATION, COURIER_N, COURIER_ACCT_NBR, COURIER_PH, COURIER_PH_EXT, EXEMPTION_TYPE, VIOLATION_F,"
            + " PREPAID_THRESHOLD, AC_STATUS_IND, CRED_LANG_PREF, EMAIL_IND, NSF_F, BAD_CHECK_LAST_DT, LAST_UPD_USERID, LAST_UPD_TS, OFFICE_ID";
        private const string SQL_GET_ACCOUNT =
            "SELECT " + ACCOUNT_COLUMNS + " FROM coo.MCS_PERMIT_ACCOUNT WHERE ACCOUNT_NBR = @ACCOUNT_NBR";
        /// <summary>
        /// Finds the client by CAN using the account number as given. Sorting on UID1, descending,
        /// with LIMIT 1 keeps only the newest client row, so UIDs 3 and 9 give 9.
        /// </summary>
        private const string SQL_GET_ACCOUNT_CLIENT =
            "SELECT BC.CAN, BC.BUS_NAME, BC.EMAIL_ID FROM dbo.MCS_BUS_CLIENT BC WHERE BC.CAN = @CAN ORDER BY BC.UID1 DESC LIMIT 1";
        /// <summary>
        /// One version can have several history entries; this keeps the one with the highest
        /// HIST_UID.
        /// </summary>
        private const string SQL_GET_HIST_ACCOUNT_BY_UID =
            "SELECT " + ACCOUNT_COLUMNS + " FROM coo.MCS_PERMIT_ACCOUNT_HIST WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND ACCOUNT_UID = @ACCOUNT_UID"
            + " ORDER BY HIST_UID DESC LIMIT 1";
        private const string SQL_GET_PREVIOUS_HIST_ACCOUNT =
            "SELECT " + ACCOUNT_COLUMNS + " FROM coo.MCS_PERMIT_ACCOUNT_HIST WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND ACCOUNT_UID < @ACCOUNT_UID"
            + " ORDER BY ACCOUNT_UID DESC, HIST_UID DESC LIMIT 1";
        /// <summary>
        /// Despite its name, this is a whole SELECT ... FROM clause, which the two history queries
        /// extend with their WHERE.
        /// </summary>
        private const string HIST_COLUMNS = "SELECT ACCOUNT_NBR, ACCOUNT_UID, PERMIT_CLIENT_ADDR_UID, PERMIT_REPORT_UID FROM coo.MCS_PERMIT_ACCOUNT_HIST";
        private const string SQL_GET_HIST = HIST_COLUMNS + " WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND HIST_UID = @HIST_UID";
        private const string SQL_GET_HIST_BY_ACCOUNT_UID = HIST_COLUMNS + " WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND ACCOUNT_UID = @ACCOUNT_UID"
            + " ORDER BY HIST_UID DESC LIMIT 1";

        public ODAccountDto getODAccountDtoByAccountNbr(int accountNbr)
        {
            return DaoSupport.query(SQL_GET_ACCOUNT, read, "@ACCOUNT_NBR", accountNbr).FirstOrDefault();
        }

        public ODAccountDto getHistODAccountDto(int accountNbr, int accountUid)
        {
            return DaoSupport.query(SQL_GET_HIST_ACCOUNT_BY_UID, read, "@ACCOUNT_NBR", accountNbr, "@ACCOUNT_UID", accountUid).FirstOrDefault();
        }

        public ODAccountDto getPreviousHistODAccountDto(int accountNbr, int accountUid)
        {
            return DaoSupport.query(SQL_GET_PREVIOUS_HIST_ACCOUNT, read, "@ACCOUNT_NBR", accountNbr, "@ACCOUNT_UID", accountUid).FirstOrDefault();
        }

        public ODAccountHistDto getODAccountHistDto(int accountNbr, int histUid)
        {
            return DaoSupport.query(SQL_GET_HIST, readHist, "@ACCOUNT_NBR", accountNbr, "@HIST_UID", histUid).FirstOrDefault();
        }

        public ODAccountHistDto getODAccountHistDtoByAccountUid(int accountNbr, int accountUid)
        {
            return DaoSupport.query(SQL_GET_HIST_BY_ACCOUNT_UID, readHist, "@ACCOUNT_NBR", accountNbr, "@ACCOUNT_UID", accountUid).FirstOrDefault();
        }

        /// <summary>
        /// Fills only the account number and the client's name and email, reading CAN back as the
        /// account number. All other account fields stay at their defaults.
        /// </summary>
        public ODAccountDto getAccountDetailsByAccountNbr(int accountNbr)
        {
            return DaoSupport.query(SQL_GET_ACCOUNT_CLIENT, reader => new ODAccountDto
            {
                AccountNbr = Convert.ToInt32(reader["CAN"]),
                ODBusClientDto = new ODBusClientDto
                {
                    BussName = DaoSupport.text(reader, "BUS_NAME"),
                    emailId = DaoSupport.text(reader, "EMAIL_ID")
                }
            }, "@CAN", accountNbr).FirstOrDefault();
        }

        /// <summary>
        /// Text fields default to empty strings, except VIOLATION_F, which defaults to N.
        /// BAD_CHECK_LAST_DT maps a null to DateTime.MinValue, while PREPAID_THRESHOLD and
        /// LAST_UPD_TS are converted with no null check.
        /// </summary>
        private static ODAccountDto read(DbDataReader reader)
        {
            return new ODAccountDto
            {
                AccountNbr = Convert.ToInt32(reader["ACCOUNT_NBR"]),
                AccountUID = Convert.ToInt32(reader["ACCOUNT_UID"]),
                ServiceLocation = DaoSupport.text(reader, "SRVC_LOCATION") ?? "",
                CourierN = DaoSupport.text(reader, "COURIER_N") ?? "",
                CourierAcctNbr = DaoSupport.text(reader, "COURIER_ACCT_NBR") ?? "",
                CourierPh = DaoSupport.text(reader, "COURIER_PH") ?? "",
                CourierPhExt = DaoSupport.text(reader, "COURIER_PH_EXT") ?? "",
                ExemptionType = DaoSupport.text(reader, "EXEMPTION_TYPE") ?? "",
                ViolationF = DaoSupport.text(reader, "VIOLATION_F") ?? "N",
                PrepaidThreshold = Convert.ToDecimal(reader["PREPAID_THRESHOLD"]),
                AcStatusInd = DaoSupport.text(reader, "AC_STATUS_IND") ?? "",
                CredLangPref = DaoSupport.text(reader, "CRED_LANG_PREF") ?? "",
                EmailInd = DaoSupport.text(reader, "EMAIL_IND") ?? "",
                NsfF = DaoSupport.text(reader, "NSF_F") ?? "",
                BadCheckLastDt = reader["BAD_CHECK_LAST_DT"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(reader["BAD_CHECK_LAST_DT"]),
                LastUpdUserId = DaoSupport.text(reader, "LAST_UPD_USERID") ?? "",
                LastUpdTs = Convert.ToDateTime(reader["LAST_UPD_TS"]),
                OfficeId = DaoSupport.text(reader, "OFFICE_ID") ?? ""
            };
        }

        /// <summary>
        /// ACCOUNT_UID lands in PermitClientUID. All four columns are converted with no null check,
        /// so each must be set in the row.
        /// </summary>
        private static ODAccountHistDto readHist(DbDataReader reader)
        {
            return new ODAccountHistDto
            {
                AccountNbr = Convert.ToInt32(reader["ACCOUNT_NBR"]),
                PermitClientUID = Convert.ToInt32(reader["ACCOUNT_UID"]),
                PermitClientAddrUID = Convert.ToInt32(reader["PERMIT_CLIENT_ADDR_UID"]),
                PermitReportUID = Convert.ToInt32(reader["PERMIT_REPORT_UID"])
            };
        }
    }
}
