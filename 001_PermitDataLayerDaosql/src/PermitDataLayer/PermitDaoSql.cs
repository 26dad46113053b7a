using System;
using System.Data;
using System.Linq;
using GenDataLayer.Dao.sql;
using GenUtil.Dto.OO;
using GenUtil.Util.OO;

namespace PermitDataLayer.Dao.sql
{
    public partial class PermitDaoSql : PermitDao
    {
        private const string KEY = " ACCOUNT_NBR = @ACCOUNT_NBR AND PERMIT_CD = @PERMIT_CD AND PERMIT_CCYY = @PERMIT_CCYY"
            + " AND PERMIT_MM = @PERMIT_MM AND SEQ_NBR = @SEQ_NBR";
        private const string COLUMNS = "ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, PERMIT_NBR, PERMIT_STATUS,"
            + " PERMIT_APP_STATUS, PERMIT_ISSUE_TS, PERMIT_EFF_DT, PERMIT_EXP_DT, PERMIT_EXP_DT2, PERMIT_EXP_DT3, ORIGINAL_APPLICATION_F,"
            + " NBR_OF_IDENTICAL_PERMIT, LAST_UPD_USERID, LAST_UPD_TS, PERMIT_STATUS_DT, APP_STATUS_DT, OFFICE_ID";
        private const string EXPIRY = "COALESCE(ODOW.PERMIT_EXP_DT3, ODOW.PERMIT_EXP_DT2, ODOW.PERMIT_EXP_DT)";
        private const string SQL_GET_PERMIT = "SELECT " + COLUMNS + " FROM coo.MCS_PERMIT_ODOW WHERE" + KEY;
        private const string SQL_INSERT_HIST = "INSERT INTO coo.MCS_PERMIT_ODOW_HIST (" + COLUMNS + ", PERMIT_TS) SELECT " + COLUMNS
            + ", @PERMIT_TS FROM coo.MCS_PERMIT_ODOW WHERE" + KEY;
        private const string SQL_UPDATE_PERMIT = "UPDATE coo.MCS_PERMIT_ODOW SET SUP_NBR = @SUP_NBR, PERMIT_STATUS = @PERMIT_STATUS,"
            + " PERMIT_STATUS_DT = @PERMIT_STATUS_DT, PERMIT_APP_STATUS = @PERMIT_APP_STATUS, APP_STATUS_DT = @APP_STATUS_DT,"
            + " OFFICE_ID = @OFFICE_ID, LAST_UPD_USERID = @LAST_UPD_USERID, LAST_UPD_TS = @LAST_UPD_TS WHERE" + KEY;
        private const string SQL_UPDATE_FOR_WORKFLOW = "UPDATE coo.MCS_PERMIT_ODOW SET PERMIT_APP_STATUS = @PERMIT_APP_STATUS,"
            + " APP_STATUS_DT = @APP_STATUS_DT, OFFICE_ID = @OFFICE_ID, LAST_UPD_USERID = @LAST_UPD_USERID, LAST_UPD_TS = @LAST_UPD_TS WHERE" + KEY;
        private const string SQL_GET_EXPIRED =
            "SELECT ODOW.ACCOUNT_NBR, ODOW.PERMIT_CD, ODOW.PERMIT_CCYY, ODOW.PERMIT_MM, ODOW.SEQ_NBR, ODOW.SUP_NBR, ODOW.PERMIT_NBR,"
            + " " + EXPIRY + " AS PERMIT_EXP_DT FROM coo.MCS_PERMIT_ODOW ODOW"
            + " WHERE ODOW.PERMIT_STATUS = 'A' AND " + EXPIRY + " < @PROCESS_DT"
            + " ORDER BY ODOW.ACCOUNT_NBR, ODOW.PERMIT_CD, ODOW.PERMIT_CCYY, ODOW.PERMIT_MM, ODOW.SEQ_NBR";
        private const string SQL_GET_STALE_DATED =
            "SELECT ODOW.ACCOUNT_NBR, ODOW.PERMIT_CD, ODOW.PERMIT_CCYY, ODOW.PERMIT_MM, ODOW.SEQ_NBR, ODOW.SUP_NBR, SUP.APPLICATION_NBR,"
            + " SUP.SUP_TYPE_IND, ODOW.PERMIT_EFF_DT FROM coo.MCS_PERMIT_ODOW ODOW"
            + " INNER JOIN coo.MCS_PERMIT_ODOW_SUP SUP ON SUP.ACCOUNT_NBR = ODOW.ACCOUNT_NBR AND SUP.PERMIT_CD = ODOW.PERMIT_CD"
            + " AND SUP.PERMIT_CCYY = ODOW.PERMIT_CCYY AND SUP.PERMIT_MM = ODOW.PERMIT_MM AND SUP.SEQ_NBR = ODOW.SEQ_NBR AND SUP.SUP_NBR = ODOW.SUP_NBR"
            + " WHERE SUP.SUP_STAT_IND <> '" + ODOWConstants.SupplementStatusCode.CLOSED + "' AND ODOW.PERMIT_EFF_DT < @PROCESS_DT"
            + " AND COALESCE(ODOW.PERMIT_APP_STATUS, '') <> '" + ODOWConstants.PermitSupplementType.STALE_DATED + "'"
            + " ORDER BY ODOW.ACCOUNT_NBR, ODOW.PERMIT_CD, ODOW.PERMIT_CCYY, ODOW.PERMIT_MM, ODOW.SEQ_NBR";
        private const string SQL_GET_RENEWAL_NOTICE =
            "SELECT ODOW.ACCOUNT_NBR, ODOW.PERMIT_CD, ODOW.PERMIT_CCYY, ODOW.PERMIT_MM, ODOW.SEQ_NBR, ODOW.SUP_NBR, ODOW.PERMIT_NBR,"
            + " " + EXPIRY + " AS PERMIT_EXP_DT,"
            + " (SELECT MAX(PT.PERMIT_SEQ_NBR) FROM coo.CD_PERMIT_TYPE PT WHERE PT.PERMIT_CD = ODOW.PERMIT_CD) AS PERMIT_SEQ_NBR"
            + " FROM coo.MCS_PERMIT_ODOW ODOW WHERE ODOW.PERMIT_STATUS = 'A'"
            + " AND EXTRACT(MONTH FROM " + EXPIRY + ") = @MONTH AND EXTRACT(YEAR FROM " + EXPIRY + ") = @YEAR"
            + " AND (@ACCOUNT_NBR = -1 OR ODOW.ACCOUNT_NBR = @ACCOUNT_NBR)"
            + " ORDER BY ODOW.ACCOUNT_NBR, ODOW.PERMIT_CD, ODOW.PERMIT_CCYY, ODOW.PERMIT_MM, ODOW.SEQ_NBR";

        public ODPermitDto getPermitDto(int accountNbr, string permitCd, int permitCcyy, int seqNbr, short permitMm)
        {
            return DaoSupport.query(SQL_GET_PERMIT, reader => new ODPermitDto
            {
                AccountNbr = Convert.ToInt32(reader["ACCOUNT_NBR"]),
                PermitCD = DaoSupport.text(reader, "PERMIT_CD"),
                PermitCCYY = Convert.ToInt16(reader["PERMIT_CCYY"]),
                PermitMm = Convert.ToInt16(reader["PERMIT_MM"]),
                SeqNbr = Convert.ToInt32(reader["SEQ_NBR"]),
                SuppNbr = Convert.ToInt16(reader["SUP_NBR"]),
                PermitNbr = DaoSupport.text(reader, "PERMIT_NBR"),
                PermitStatus = DaoSupport.text(reader, "PERMIT_STATUS"),
                PermitStatusDT = date(reader["PERMIT_STATUS_DT"]),
                PermitAppStatus = DaoSupport.text(reader, "PERMIT_APP_STATUS"),
                AppStatusDate = date(reader["APP_STATUS_DT"]),
                PermitEffDT = reader["PERMIT_EFF_DT"] as DateTime?,
                PermitExpDT = reader["PERMIT_EXP_DT"] as DateTime?,
                OfficeId = DaoSupport.text(reader, "OFFICE_ID"),
                LastUpdUserId = DaoSupport.text(reader, "LAST_UPD_USERID"),
                LastUpdTs = date(reader["LAST_UPD_TS"])
            }, key(accountNbr, permitCd, permitCcyy, seqNbr, permitMm)).FirstOrDefault();
        }

        public void insertPermitODOWHist(ODPermitHistDto dto)
        {
            DaoSupport.execute(SQL_INSERT_HIST, key(dto.AccountNbr, dto.PermitCD, dto.PermitCCYY, dto.SeqNbr, dto.PermitMm, "@PERMIT_TS", dto.PermitTs));
        }

        public void updateMcsPermitOdowDto(ODPermitDto dto)
        {
            DaoSupport.execute(SQL_UPDATE_PERMIT, key(dto.AccountNbr, dto.PermitCD, dto.PermitCCYY, dto.SeqNbr, dto.PermitMm,
                "@SUP_NBR", dto.SuppNbr, "@PERMIT_STATUS", dto.PermitStatus, "@PERMIT_STATUS_DT", dto.PermitStatusDT,
                "@PERMIT_APP_STATUS", dto.PermitAppStatus, "@APP_STATUS_DT", dto.AppStatusDate, "@OFFICE_ID", dto.OfficeId,
                "@LAST_UPD_USERID", dto.LastUpdUserId, "@LAST_UPD_TS", dto.LastUpdTs));
        }

        public void UpdateForWorkflow(int accountNbr, string permitCd, short permitCcyy, int seqNbr, ODPermitDto dto, short permitMm)
        {
            DaoSupport.execute(SQL_UPDATE_FOR_WORKFLOW, key(accountNbr, permitCd, permitCcyy, seqNbr, permitMm,
                "@PERMIT_APP_STATUS", dto.PermitAppStatus, "@APP_STATUS_DT", dto.AppStatusDate, "@OFFICE_ID", dto.OfficeId,
                "@LAST_UPD_USERID", dto.LastUpdUserId, "@LAST_UPD_TS", dto.LastUpdTs));
        }

        public DataSet getExpiredPermitDataSet(DateTime processDate)
        {
            return DaoSupport.dataSet(SQL_GET_EXPIRED, "@PROCESS_DT", processDate.Date);
        }

        public DataSet getStaleDatedPermitDataSet(DateTime processDate)
        {
            return DaoSupport.dataSet(SQL_GET_STALE_DATED, "@PROCESS_DT", processDate.Date);
        }

        public DataSet getRenewalNoticeDataSet(int month, int year, int accountNo)
        {
            return DaoSupport.dataSet(SQL_GET_RENEWAL_NOTICE, "@MONTH", month, "@YEAR", year, "@ACCOUNT_NBR", accountNo);
        }

        /// <summary>
        /// The key parameters followed by the others (name/value pairs).
        /// </summary>
        private static object[] key(int accountNbr, string permitCd, int permitCcyy, int seqNbr, short permitMm, params object[] others)
        {
            return new object[] { "@ACCOUNT_NBR", accountNbr, "@PERMIT_CD", permitCd, "@PERMIT_CCYY", (short)permitCcyy, "@PERMIT_MM", permitMm,
                "@SEQ_NBR", seqNbr }.Concat(others).ToArray();
        }

        private static DateTime date(object value)
        {
            return value == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(value);
        }
    }
}
