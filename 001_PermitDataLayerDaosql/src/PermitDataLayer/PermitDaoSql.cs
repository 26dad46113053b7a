/*
 * Reads and writes the permit rows of coo.MCS_PERMIT_ODOW and copies them into
 * coo.MCS_PERMIT_ODOW_HIST, running each statement through DaoSupport with alternating parameter
 * names and values. A permit row is identified by five columns (account, code, year, month,
 * sequence), built by key; SUP_NBR is a stored column naming its current supplement, not part of
 * that key. Writes map the dto with parameters, where an unset date (DateTime.MinValue) becomes
 * NULL. Reads map rows back with read, where NULL becomes DateTime.MinValue, 0, "" or "N". The
 * batch queries for expired, stale-dated and renewal permits return DataSets ordered by the permit
 * key.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using GenDataLayer.Dao.sql;
using GenUtil.Dto.OO;
using GenUtil.Util.OO;

namespace PermitDataLayer.Dao.sql
{
    public partial class PermitDaoSql : PermitDao
    {
        /// <summary>
        /// Starts with a space because it is appended straight after WHERE; SUP_NBR is left out, so
        /// it matches a permit's row whatever its current supplement.
        /// </summary>
        private const string KEY = " ACCOUNT_NBR = @ACCOUNT_NBR AND PERMIT_CD = @PERMIT_CD AND PERMIT_CCYY = @PERMIT_CCYY"
            + " AND PERMIT_MM = @PERMIT_MM AND SEQ_NBR = @SEQ_NBR";
        /// <summary>The columns a history row copies (coo.MCS_PERMIT_ODOW_HIST).</summary>
        private const string HIST_COLUMNS = "ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, PERMIT_NBR, PERMIT_STATUS,"
            + " PERMIT_APP_STATUS, PERMIT_ISSUE_TS, PERMIT_EFF_DT, PERMIT_EXP_DT, PERMIT_EXP_DT2, PERMIT_EXP_DT3, ORIGINAL_APPLICATION_F,"
            + " NBR_OF_IDENTICAL_PERMIT, LAST_UPD_USERID, LAST_UPD_TS, PERMIT_STATUS_DT, APP_STATUS_DT, OFFICE_ID";
        /// <summary>
        /// The latest expiry that is set: DT3 when not null, else DT2, else DT; e.g. DT3 null and
        /// DT2 set gives DT2.
        /// </summary>
        private const string EXPIRY = "COALESCE(ODOW.PERMIT_EXP_DT3, ODOW.PERMIT_EXP_DT2, ODOW.PERMIT_EXP_DT)";
        /// <summary>
        /// The trailing space lets a WHERE clause follow; read takes each of these columns by name,
        /// so removing one makes read fail for every query built on this text.
        /// </summary>
        private const string SELECT_PERMIT =
            "SELECT ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, PERMIT_NBR, PERMIT_STATUS, PERMIT_APP_STATUS,"
            + " APP_STATUS_DT, PERMIT_EFF_DT, PERMIT_EXP_DT, PERMIT_EFF_DT2, PERMIT_EXP_DT2, ORIGINAL_APPLICATION_F, NBR_OF_IDENTICAL_PERMIT,"
            + " EXEMPTION_CD, MAILING_ADDR_UID, SRVC_PRVDR_MAILING_ADDR_F, SRVC_LOCATION, CONTACT_UID, BILINGUAL_F, FARM_PLT_VEH_F,"
            + " EVALUATION_ONLY_F, WEEKEND_TRAVEL_F, PERMIT_STATUS_DT, OFFICE_ID, LAST_UPD_USERID, LAST_UPD_TS, PERMIT_EXP_DT3 FROM coo.MCS_PERMIT_ODOW ";
        private const string SQL_GET_PERMIT = SELECT_PERMIT
            + "WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND PERMIT_CD = @PERMIT_CD AND PERMIT_CCYY = @PERMIT_CCYY AND SEQ_NBR = @SEQ_NBR AND PERMIT_MM = @PERMIT_MM";
        /// <summary>The account's permit of the code that took effect last, other than the one in hand.</summary>
        private const string SQL_GET_PREV_PERMIT_MAX_EFF_DT = SELECT_PERMIT
            + "WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND PERMIT_CD = @PERMIT_CD AND NOT (SEQ_NBR = @SEQ_NBR AND SUP_NBR = @SUP_NBR)"
            + " ORDER BY PERMIT_EFF_DT DESC LIMIT 1";
        /// <summary>
        /// Several rows of the account may carry the permit number; the one that took effect last
        /// is returned.
        /// </summary>
        private const string SQL_GET_PERMIT_BY_PERMIT_NBR = SELECT_PERMIT
            + "WHERE PERMIT_NBR = @PERMIT_NBR AND ACCOUNT_NBR = @ACCOUNT_NBR ORDER BY PERMIT_EFF_DT DESC LIMIT 1";
        /// <summary>
        /// LAST_UPD_TS comes from the database clock; PERMIT_STATUS_DT, OFFICE_ID, LAST_UPD_USERID,
        /// PERMIT_ISSUE_TS and PERMIT_EXP_DT3 get no value from this insert.
        /// </summary>
        private const string SQL_INSERT_PERMIT =
            "INSERT INTO coo.MCS_PERMIT_ODOW (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, PERMIT_NBR, PERMIT_STATUS,"
            + " PERMIT_APP_STATUS, APP_STATUS_DT, PERMIT_EFF_DT, PERMIT_EXP_DT, PERMIT_EFF_DT2, PERMIT_EXP_DT2, ORIGINAL_APPLICATION_F,"
            + " NBR_OF_IDENTICAL_PERMIT, EXEMPTION_CD, MAILING_ADDR_UID, SRVC_PRVDR_MAILING_ADDR_F, SRVC_LOCATION, CONTACT_UID, BILINGUAL_F,"
            + " FARM_PLT_VEH_F, EVALUATION_ONLY_F, WEEKEND_TRAVEL_F, LAST_UPD_TS) VALUES (@ACCOUNT_NBR, @PERMIT_CD, @PERMIT_CCYY, @PERMIT_MM,"
            + " @SEQ_NBR, @SUP_NBR, @PERMIT_NBR, @PERMIT_STATUS, @PERMIT_APP_STATUS, @APP_STATUS_DT, @PERMIT_EFF_DT, @PERMIT_EXP_DT,"
            + " @PERMIT_EFF_DT2, @PERMIT_EXP_DT2, @ORIGINAL_APPLICATION_F, @NBR_OF_IDENTICAL_PERMIT, @EXEMPTION_CD, @MAILING_ADDR_UID,"
            + " @SRVC_PRVDR_MAILING_ADDR_F, @SRVC_LOCATION, @CONTACT_UID, @BILINGUAL_F, @FARM_PLT_VEH_F, @EVALUATION_ONLY_F, @WEEKEND_TRAVEL_F,"
            + " CURRENT_TIMESTAMP)";
        /// <summary>
        /// Stores the permit's details; the status date, office and last-update user are kept when
        /// the dto leaves them unset, the last update is now when it does.
        /// </summary>
        private const string SQL_UPDATE_PERMIT =
            "UPDATE coo.MCS_PERMIT_ODOW SET SUP_NBR = @SUP_NBR, PERMIT_NBR = @PERMIT_NBR, PERMIT_STATUS = @PERMIT_STATUS,"
            + " PERMIT_APP_STATUS = @PERMIT_APP_STATUS, APP_STATUS_DT = @APP_STATUS_DT, PERMIT_EFF_DT = @PERMIT_EFF_DT,"
            + " PERMIT_EXP_DT = @PERMIT_EXP_DT, PERMIT_EFF_DT2 = @PERMIT_EFF_DT2, PERMIT_EXP_DT2 = @PERMIT_EXP_DT2,"
            + " ORIGINAL_APPLICATION_F = @ORIGINAL_APPLICATION_F, NBR_OF_IDENTICAL_PERMIT = @NBR_OF_IDENTICAL_PERMIT,"
            + " EXEMPTION_CD = @EXEMPTION_CD, MAILING_ADDR_UID = @MAILING_ADDR_UID, SRVC_PRVDR_MAILING_ADDR_F = @SRVC_PRVDR_MAILING_ADDR_F,"
            + " SRVC_LOCATION = @SRVC_LOCATION, CONTACT_UID = @CONTACT_UID, BILINGUAL_F = @BILINGUAL_F, FARM_PLT_VEH_F = @FARM_PLT_VEH_F,"
            + " EVALUATION_ONLY_F = @EVALUATION_ONLY_F, WEEKEND_TRAVEL_F = @WEEKEND_TRAVEL_F,"
            + " PERMIT_STATUS_DT = COALESCE(@PERMIT_STATUS_DT, PERMIT_STATUS_DT), OFFICE_ID = COALESCE(@OFFICE_ID, OFFICE_ID),"
            + " LAST_UPD_USERID = COALESCE(@LAST_UPD_USERID, LAST_UPD_USERID), LAST_UPD_TS = COALESCE(@LAST_UPD_TS, CURRENT_TIMESTAMP)"
            + " WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND PERMIT_CD = @PERMIT_CD AND PERMIT_CCYY = @PERMIT_CCYY AND PERMIT_MM = @PERMIT_MM AND SEQ_NBR = @SEQ_NBR";
        /// <summary>
        /// Copies the stored row, not the dto, so only the key and PERMIT_TS come from the caller;
        /// when no row has the key nothing is inserted.
        /// </summary>
        private const string SQL_INSERT_HIST = "INSERT INTO coo.MCS_PERMIT_ODOW_HIST (" + HIST_COLUMNS + ", PERMIT_TS) SELECT " + HIST_COLUMNS
            + ", @PERMIT_TS FROM coo.MCS_PERMIT_ODOW WHERE" + KEY;
        /// <summary>
        /// Unlike SQL_UPDATE_PERMIT, each of these columns is overwritten with the value given,
        /// null included.
        /// </summary>
        private const string SQL_UPDATE_FOR_WORKFLOW = "UPDATE coo.MCS_PERMIT_ODOW SET PERMIT_APP_STATUS = @PERMIT_APP_STATUS,"
            + " APP_STATUS_DT = @APP_STATUS_DT, OFFICE_ID = @OFFICE_ID, LAST_UPD_USERID = @LAST_UPD_USERID, LAST_UPD_TS = @LAST_UPD_TS WHERE" + KEY;
        /// <summary>The permits of the code the account bought that took effect in the period.</summary>
        private const string SQL_GET_NBR_OF_PERMITS_PURCHASED =
            "SELECT COALESCE(SUM(COALESCE(NBR_OF_IDENTICAL_PERMIT, 1)), 0) FROM coo.MCS_PERMIT_ODOW"
            + " WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND PERMIT_CD = @PERMIT_CD AND PERMIT_EFF_DT >= @FROM_DT AND PERMIT_EFF_DT < @TO_DT";
        /// <summary>The account's active (status A) permits of the code issued in the period.</summary>
        private const string SQL_GET_NBR_OF_ACTIVE_PERMITS =
            "SELECT COUNT(*) FROM coo.MCS_PERMIT_ODOW WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND PERMIT_CD = @PERMIT_CD"
            + " AND PERMIT_STATUS = 'A' AND PERMIT_ISSUE_TS >= @FROM_DT AND PERMIT_ISSUE_TS < @TO_DT";
        /// <summary>
        /// Only active permits whose latest expiry falls strictly before the process day.
        /// </summary>
        private const string SQL_GET_EXPIRED =
            "SELECT ODOW.ACCOUNT_NBR, ODOW.PERMIT_CD, ODOW.PERMIT_CCYY, ODOW.PERMIT_MM, ODOW.SEQ_NBR, ODOW.SUP_NBR, ODOW.PERMIT_NBR,"
            + " " + EXPIRY + " AS PERMIT_EXP_DT FROM coo.MCS_PERMIT_ODOW ODOW"
            + " WHERE ODOW.PERMIT_STATUS = 'A' AND " + EXPIRY + " < @PROCESS_DT"
            + " ORDER BY ODOW.ACCOUNT_NBR, ODOW.PERMIT_CD, ODOW.PERMIT_CCYY, ODOW.PERMIT_MM, ODOW.SEQ_NBR";
        /// <summary>
        /// Joins only the supplement the permit row names in SUP_NBR; rows already marked
        /// stale-dated are skipped, and COALESCE keeps rows whose application status is null. The
        /// ODOWConstants values must be constants because they are built into this const string.
        /// </summary>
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

        /// <summary>
        /// EXISTS yields each permit once even when the application holds several of its
        /// supplements, and only SUP_NBR is selected.
        /// </summary>
        private const string SQL_GET_PERMITS_BY_REQUEST_NBR =
            "SELECT ODOW.SUP_NBR FROM coo.MCS_PERMIT_ODOW ODOW WHERE EXISTS (SELECT 1 FROM coo.MCS_PERMIT_ODOW_SUP SUP"
            + " WHERE SUP.APPLICATION_NBR = @APPLICATION_NBR AND SUP.ACCOUNT_NBR = ODOW.ACCOUNT_NBR AND SUP.PERMIT_CD = ODOW.PERMIT_CD"
            + " AND SUP.PERMIT_CCYY = ODOW.PERMIT_CCYY AND SUP.PERMIT_MM = ODOW.PERMIT_MM AND SUP.SEQ_NBR = ODOW.SEQ_NBR)";

        public ODPermitDto getPermitDto(int accountNbr, string permitCd, int permitCcyy, int seqNbr, short permitMm)
        {
            // key narrows the year to short; FirstOrDefault gives null when no row matches.
            return DaoSupport.query(SQL_GET_PERMIT, read, key(accountNbr, permitCd, permitCcyy, seqNbr, permitMm)).FirstOrDefault();
        }

        public ODPermitDto getPrevPermitDtoMaxEffDT(int accountNbr, string permitCd, int seqNbr, short supNbr)
        {
            // Only the row with both this sequence and this supplement is excluded: with seqNbr 3
            // and supNbr 2, a row of sequence 3 and supplement 1 can still be returned. Null when
            // the account has no other permit of the code.
            return DaoSupport.query(SQL_GET_PREV_PERMIT_MAX_EFF_DT, read, "@ACCOUNT_NBR", accountNbr, "@PERMIT_CD", permitCd, "@SEQ_NBR", seqNbr,
                "@SUP_NBR", supNbr).FirstOrDefault();
        }

        public ODPermitDto getPermitDtoByAnnualPermitNbr(string permitNbr, int accountNbr)
        {
            return DaoSupport.query(SQL_GET_PERMIT_BY_PERMIT_NBR, read, "@PERMIT_NBR", permitNbr, "@ACCOUNT_NBR", accountNbr).FirstOrDefault();
        }

        public void insertPermit(ODPermitDto permitDto)
        {
            // parameters supplies every placeholder of the insert, with unset dates as NULL.
            DaoSupport.execute(SQL_INSERT_PERMIT, parameters(permitDto));
        }

        public void updateMcsPermitOdowDto(ODPermitDto permitDto)
        {
            // The four extra pairs feed the COALESCE columns: an unset status date or last update
            // (MinValue) and a null office or user become NULL, so the stored value is kept, or
            // the last update becomes the current time.
            DaoSupport.execute(SQL_UPDATE_PERMIT, parameters(permitDto).Concat(new object[]
            {
                "@PERMIT_STATUS_DT", timestamp(permitDto.PermitStatusDT), "@OFFICE_ID", permitDto.OfficeId,
                "@LAST_UPD_USERID", permitDto.LastUpdUserId, "@LAST_UPD_TS", timestamp(permitDto.LastUpdTs)
            }).ToArray());
        }

        public void insertPermitODOWHist(ODPermitHistDto dto)
        {
            // PERMIT_TS is appended to the key pairs and keeps its time of day; SUP_NBR is copied
            // from the stored row.
            DaoSupport.execute(SQL_INSERT_HIST, key(dto.AccountNbr, dto.PermitCD, dto.PermitCCYY, dto.SeqNbr, dto.PermitMm, "@PERMIT_TS", dto.PermitTs));
        }

        public void UpdateForWorkflow(int accountNbr, string permitCd, short permitCcyy, int seqNbr, ODPermitDto dto, short permitMm)
        {
            // The dates are passed as they are, without the MinValue-to-NULL mapping that
            // parameters applies.
            DaoSupport.execute(SQL_UPDATE_FOR_WORKFLOW, key(accountNbr, permitCd, permitCcyy, seqNbr, permitMm,
                "@PERMIT_APP_STATUS", dto.PermitAppStatus, "@APP_STATUS_DT", dto.AppStatusDate, "@OFFICE_ID", dto.OfficeId,
                "@LAST_UPD_USERID", dto.LastUpdUserId, "@LAST_UPD_TS", dto.LastUpdTs));
        }

        public short getPreviousNbrOfPermitPurchased(string permitCd, int accountNbr, DateTime fromDate, DateTime toDate)
        {
            // fromDate is inclusive and toDate exclusive; a null NBR_OF_IDENTICAL_PERMIT counts as
            // 1 and no rows give 0, e.g. rows with 2, null and 3 give 6. Convert.ToInt16 throws
            // OverflowException above 32767.
            return Convert.ToInt16(DaoSupport.scalar(SQL_GET_NBR_OF_PERMITS_PURCHASED, "@ACCOUNT_NBR", accountNbr, "@PERMIT_CD", permitCd,
                "@FROM_DT", fromDate, "@TO_DT", toDate));
        }

        public short getNbrOfActivePermitsCreatedInPrev12Months(string permitCd, int accountNbr, DateTime fromDate, DateTime toDate)
        {
            // Counts rows, not NBR_OF_IDENTICAL_PERMIT, of status A issued from fromDate up to but
            // not including toDate.
            return Convert.ToInt16(DaoSupport.scalar(SQL_GET_NBR_OF_ACTIVE_PERMITS, "@ACCOUNT_NBR", accountNbr, "@PERMIT_CD", permitCd,
                "@FROM_DT", fromDate, "@TO_DT", toDate));
        }

        public List<ODPermitDto> getPermitDtoListByRequestNbr(int applNbr)
        {
            // Each dto carries only SuppNbr; its other fields keep their defaults.
            return DaoSupport.query(SQL_GET_PERMITS_BY_REQUEST_NBR,
                reader => new ODPermitDto { SuppNbr = Convert.ToInt16(reader["SUP_NBR"]) }, "@APPLICATION_NBR", applNbr);
        }

        public DataSet getExpiredPermitDataSet(DateTime processDate)
        {
            // The process date loses its time, so a permit whose expiry is that very day is not
            // yet listed.
            return DaoSupport.dataSet(SQL_GET_EXPIRED, "@PROCESS_DT", processDate.Date);
        }

        public DataSet getStaleDatedPermitDataSet(DateTime processDate)
        {
            // Likewise only permits effective before the process day are listed.
            return DaoSupport.dataSet(SQL_GET_STALE_DATED, "@PROCESS_DT", processDate.Date);
        }

        public DataSet getRenewalNoticeDataSet(int month, int year, int accountNo)
        {
            // month runs 1 to 12 as EXTRACT returns it; pass -1 as accountNo for all accounts.
            return DaoSupport.dataSet(SQL_GET_RENEWAL_NOTICE, "@MONTH", month, "@YEAR", year, "@ACCOUNT_NBR", accountNo);
        }

        /// <summary>
        /// The key parameters followed by the others (name/value pairs).
        /// </summary>
        private static object[] key(int accountNbr, string permitCd, int permitCcyy, int seqNbr, short permitMm, params object[] others)
        {
            // Builds the five key pairs, narrowing the year to short, then appends the others,
            // e.g. "@PERMIT_TS" and its value for the history copy.
            return new object[] { "@ACCOUNT_NBR", accountNbr, "@PERMIT_CD", permitCd, "@PERMIT_CCYY", (short)permitCcyy, "@PERMIT_MM", permitMm,
                "@SEQ_NBR", seqNbr }.Concat(others).ToArray();
        }

        private static object[] parameters(ODPermitDto dto)
        {
            // Every date goes through date(value), which drops the time and maps MinValue to NULL;
            // texts, numbers and flags pass unchanged.
            return new object[]
            {
                "@ACCOUNT_NBR", dto.AccountNbr, "@PERMIT_CD", dto.PermitCD, "@PERMIT_CCYY", dto.PermitCCYY, "@PERMIT_MM", dto.PermitMm,
                "@SEQ_NBR", dto.SeqNbr, "@SUP_NBR", dto.SuppNbr, "@PERMIT_NBR", dto.PermitNbr, "@PERMIT_STATUS", dto.PermitStatus,
                "@PERMIT_APP_STATUS", dto.PermitAppStatus, "@APP_STATUS_DT", date(dto.AppStatusDate), "@PERMIT_EFF_DT", date(dto.PermitEffDT),
                "@PERMIT_EXP_DT", date(dto.PermitExpDT), "@PERMIT_EFF_DT2", date(dto.PermitEffDt2), "@PERMIT_EXP_DT2", date(dto.PermitExpDt2),
                "@ORIGINAL_APPLICATION_F", dto.OriginalApplicationF, "@NBR_OF_IDENTICAL_PERMIT", dto.IdenticalPermits,
                "@EXEMPTION_CD", dto.ExemptionCode, "@MAILING_ADDR_UID", dto.MailingAddrUid, "@SRVC_PRVDR_MAILING_ADDR_F", dto.SrvcProviderMailingAddF,
                "@SRVC_LOCATION", dto.SrvcLocation, "@CONTACT_UID", dto.ContactUid, "@BILINGUAL_F", dto.BilingualF,
                "@FARM_PLT_VEH_F", dto.FarmPltVehF, "@EVALUATION_ONLY_F", dto.EvaluationOnlyF, "@WEEKEND_TRAVEL_F", dto.WeekendTravelF
            };
        }

        /// <summary>DateTime.MinValue (unset) is stored as NULL.</summary>
        private static object date(DateTime value)
        {
            // E.g. a value at 14:05 is stored as midnight of its day.
            return value == DateTime.MinValue ? (object)null : value.Date;
        }

        /// <summary>DateTime.MinValue (unset) is passed as NULL; other values with their time.</summary>
        private static object timestamp(DateTime value)
        {
            // Used for the COALESCE parameters of the update, where NULL keeps the stored value.
            return value == DateTime.MinValue ? (object)null : value;
        }

        private static DateTime date(DbDataReader reader, string column)
        {
            // The reverse of date(value): NULL reads as MinValue, so an unset date survives a read
            // and a later write as NULL.
            return reader[column] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(reader[column]);
        }

        private static ODPermitDto read(DbDataReader reader)
        {
            // Nullable columns get defaults: status texts and exemption "", flags "N", the uids
            // and identical-permit count 0, dates MinValue; the other texts come as
            // DaoSupport.text returns them. getPermitHistDtos shares this mapper, so the history
            // table must provide every column named here.
            return new ODPermitDto
            {
                AccountNbr = Convert.ToInt32(reader["ACCOUNT_NBR"]),
                PermitCD = DaoSupport.text(reader, "PERMIT_CD"),
                PermitCCYY = Convert.ToInt16(reader["PERMIT_CCYY"]),
                PermitMm = Convert.ToInt16(reader["PERMIT_MM"]),
                SeqNbr = Convert.ToInt32(reader["SEQ_NBR"]),
                SuppNbr = Convert.ToInt16(reader["SUP_NBR"]),
                PermitNbr = DaoSupport.text(reader, "PERMIT_NBR"),
                PermitStatus = DaoSupport.text(reader, "PERMIT_STATUS") ?? "",
                PermitStatusDT = date(reader, "PERMIT_STATUS_DT"),
                PermitAppStatus = DaoSupport.text(reader, "PERMIT_APP_STATUS") ?? "",
                AppStatusDate = date(reader, "APP_STATUS_DT"),
                PermitEffDT = date(reader, "PERMIT_EFF_DT"),
                PermitExpDT = date(reader, "PERMIT_EXP_DT"),
                PermitEffDt2 = date(reader, "PERMIT_EFF_DT2"),
                PermitExpDt2 = date(reader, "PERMIT_EXP_DT2"),
                OriginalApplicationF = DaoSupport.text(reader, "ORIGINAL_APPLICATION_F"),
                IdenticalPermits = reader["NBR_OF_IDENTICAL_PERMIT"] == DBNull.Value ? 0 : Convert.ToInt32(reader["NBR_OF_IDENTICAL_PERMIT"]),
                ExemptionCode = DaoSupport.text(reader, "EXEMPTION_CD") ?? "",
                MailingAddrUid = reader["MAILING_ADDR_UID"] == DBNull.Value ? 0 : Convert.ToInt32(reader["MAILING_ADDR_UID"]),
                SrvcProviderMailingAddF = DaoSupport.text(reader, "SRVC_PRVDR_MAILING_ADDR_F") ?? "N",
                SrvcLocation = DaoSupport.text(reader, "SRVC_LOCATION"),
                ContactUid = reader["CONTACT_UID"] == DBNull.Value ? 0 : Convert.ToInt32(reader["CONTACT_UID"]),
                BilingualF = DaoSupport.text(reader, "BILINGUAL_F") ?? "N",
                FarmPltVehF = DaoSupport.text(reader, "FARM_PLT_VEH_F") ?? "N",
                EvaluationOnlyF = DaoSupport.text(reader, "EVALUATION_ONLY_F") ?? "N",
                WeekendTravelF = DaoSupport.text(reader, "WEEKEND_TRAVEL_F") ?? "N",
                OfficeId = DaoSupport.text(reader, "OFFICE_ID"),
                LastUpdUserId = DaoSupport.text(reader, "LAST_UPD_USERID"),
                LastUpdTs = date(reader, "LAST_UPD_TS"),
                PermitExpDt3 = date(reader, "PERMIT_EXP_DT3")
            };
        }
    }
}
