/*
 * Holds the SQL text of the supplement queries and turns a supplement row into an ODSupplementDto.
 * The single-table queries start with SUPPLEMENT_COLUMNS, so their rows carry exactly the columns
 * rsToDto reads. Each query takes its values as @-named parameters.
 * SQL_GET_LIST_SUPPLEMENT_DTO_BY_APP_NUMBERS is instead a string.Format template whose parameter
 * list is built per call. rsToDto reads only the reader's current row, so it is called after each
 * Read that returns true.
 */
using System;
using System.Data.Common;
using GenUtil.Dto.OO;
using GenUtil.Util.OO;

namespace PermitDataLayer.Dao.sql
{
    /// <summary>
    /// The SQL of ODSupplementDaoSql and the mapping of its rows.
    /// </summary>
    public partial class ODSupplementDaoSql
    {
        /// <summary>
        /// One logger for the class, created once when the type is first used and shared by every
        /// instance.
        /// </summary>
        private static readonly AppLogger logger = new AppLogger(typeof(ODSupplementDaoSql));

        /// <summary>
        /// The columns rsToDto maps.
        /// </summary>
        private const string SUPPLEMENT_COLUMNS =
            "SELECT SUP.ACCOUNT_NBR, SUP.PERMIT_CD, SUP.PERMIT_CCYY, SUP.PERMIT_MM, SUP.SEQ_NBR, SUP.SUP_NBR,"
            + " SUP.APPLICATION_NBR, SUP.PERMIT_NBR, SUP.SUP_TYPE_IND, SUP.SUP_STAT_IND, SUP.SRVC_PROVIDER_CAN,"
            + " SUP.CREATE_USERID, SUP.CREATE_TS"
            + " FROM coo.MCS_PERMIT_ODOW_SUP SUP";

        /// <summary>
        /// The closed (issued) supplements of a permit number, oldest first.
        /// </summary>
        private const string SQL_GET_ISSUED_VCE_DTO_BY_VCE_NBR = SUPPLEMENT_COLUMNS
            + " WHERE SUP.PERMIT_NBR = @PERMIT_NBR AND SUP.SUP_STAT_IND = '" + ODOWConstants.SupplementStatusCode.CLOSED + "'"
            + " ORDER BY SUP.SUP_NBR";

        /// <summary>
        /// The supplements of one application in any state, ordered by permit sequence and then by
        /// supplement number, so each permit's rows stay together: for example (seq 1, sup 0), (seq
        /// 1, sup 1), (seq 2, sup 0).
        /// </summary>
        private const string SQL_GET_SUPPLEMENT_DTO_BY_APPLNBR = SUPPLEMENT_COLUMNS
            + " WHERE SUP.APPLICATION_NBR = @APPLICATION_NBR"
            + " ORDER BY SUP.SEQ_NBR, SUP.SUP_NBR";

        /// <summary>
        /// The permits (their current rows) that the application's supplements belong to.
        /// </summary>
        private const string SQL_GET_PERMIT_DTO_FOR_BULK_TRANSACTION_BY_APP_NBR =
            "SELECT ODOW.ACCOUNT_NBR, SUP.APPLICATION_NBR, ODOW.LAST_UPD_USERID, ODOW.PERMIT_CCYY, ODOW.PERMIT_CD,"
            + " ODOW.PERMIT_ISSUE_TS, ODOW.PERMIT_MM, ODOW.PERMIT_NBR, ODOW.SEQ_NBR, ODOW.SUP_NBR"
            + " FROM coo.MCS_PERMIT_ODOW_SUP SUP"
            + " INNER JOIN coo.MCS_PERMIT_ODOW ODOW ON ODOW.ACCOUNT_NBR = SUP.ACCOUNT_NBR AND ODOW.PERMIT_CD = SUP.PERMIT_CD"
            + " AND ODOW.PERMIT_CCYY = SUP.PERMIT_CCYY AND ODOW.PERMIT_MM = SUP.PERMIT_MM AND ODOW.SEQ_NBR = SUP.SEQ_NBR"
            + " WHERE SUP.APPLICATION_NBR = @APPLICATION_NBR"
            + " ORDER BY ODOW.SEQ_NBR, SUP.SUP_NBR";

        /// <summary>
        /// The status of each supplement of the applications: a string.Format template whose {0} is
        /// the list of parameters @APPLICATION_NBR_0, @APPLICATION_NBR_1 ... The permit's values come
        /// from its current row when that row is of the supplement, else from the supplement's latest
        /// history row. The permit type is the name of the permit code's latest version.
        /// </summary>
        private const string SQL_GET_LIST_SUPPLEMENT_DTO_BY_APP_NUMBERS =
            "SELECT SUP.APPLICATION_NBR AS APPLICATION_NO, SUP.ACCOUNT_NBR, SUP.PERMIT_CD, SUP.SRVC_PROVIDER_CAN,"
            + " SUP.CREATE_USERID, SUP.CREATE_TS AS SUBMISSION_DATE,"
            + " COALESCE(ODOW.PERMIT_NBR, HIST.PERMIT_NBR, SUP.PERMIT_NBR) AS PERMIT_NO,"
            + " PT.PERMIT_NAME AS PERMIT_TYPE,"
            + " COALESCE(ODOW.PERMIT_APP_STATUS, HIST.PERMIT_APP_STATUS) AS APPLICATION_STATUS,"
            + " COALESCE(ODOW.PERMIT_STATUS, HIST.PERMIT_STATUS) AS PERMIT_VCE_STATUS,"
            + " COALESCE(ODOW.PERMIT_ISSUE_TS, HIST.PERMIT_ISSUE_TS) AS ISSUED_DATE,"
            + " COALESCE(ODOW.PERMIT_EFF_DT, HIST.PERMIT_EFF_DT) AS START_DATE,"
            + " COALESCE(ODOW.PERMIT_EXP_DT3, ODOW.PERMIT_EXP_DT2, ODOW.PERMIT_EXP_DT,"
            + " HIST.PERMIT_EXP_DT3, HIST.PERMIT_EXP_DT2, HIST.PERMIT_EXP_DT) AS END_DATE"
            + " FROM coo.MCS_PERMIT_ODOW_SUP SUP"
            + " LEFT JOIN coo.CD_PERMIT_TYPE PT ON PT.PERMIT_CD = SUP.PERMIT_CD"
            + " AND PT.PERMIT_SEQ_NBR = (SELECT MAX(PERMIT_SEQ_NBR) FROM coo.CD_PERMIT_TYPE WHERE PERMIT_CD = SUP.PERMIT_CD)"
            + " LEFT JOIN coo.MCS_PERMIT_ODOW ODOW ON ODOW.ACCOUNT_NBR = SUP.ACCOUNT_NBR AND ODOW.PERMIT_CD = SUP.PERMIT_CD"
            + " AND ODOW.PERMIT_CCYY = SUP.PERMIT_CCYY AND ODOW.PERMIT_MM = SUP.PERMIT_MM AND ODOW.SEQ_NBR = SUP.SEQ_NBR"
            + " AND ODOW.SUP_NBR = SUP.SUP_NBR"
            + " LEFT JOIN coo.MCS_PERMIT_ODOW_HIST HIST ON HIST.ACCOUNT_NBR = SUP.ACCOUNT_NBR AND HIST.PERMIT_CD = SUP.PERMIT_CD"
            + " AND HIST.PERMIT_CCYY = SUP.PERMIT_CCYY AND HIST.PERMIT_MM = SUP.PERMIT_MM AND HIST.SEQ_NBR = SUP.SEQ_NBR"
            + " AND HIST.SUP_NBR = SUP.SUP_NBR"
            + " AND HIST.PERMIT_TS = (SELECT MAX(HIST1.PERMIT_TS) FROM coo.MCS_PERMIT_ODOW_HIST HIST1"
            + " WHERE HIST1.ACCOUNT_NBR = SUP.ACCOUNT_NBR AND HIST1.PERMIT_CD = SUP.PERMIT_CD AND HIST1.PERMIT_CCYY = SUP.PERMIT_CCYY"
            + " AND HIST1.PERMIT_MM = SUP.PERMIT_MM AND HIST1.SEQ_NBR = SUP.SEQ_NBR AND HIST1.SUP_NBR = SUP.SUP_NBR)"
            + " WHERE SUP.APPLICATION_NBR IN ({0})"
            + " ORDER BY SUP.APPLICATION_NBR, SUP.SEQ_NBR, SUP.SUP_NBR";

        /// <summary>
        /// The supplements of one type of a permit, in order.
        /// </summary>
        private const string SQL_FETCH_TOTAL_SUPPLEMENT = SUPPLEMENT_COLUMNS
            + " WHERE SUP.ACCOUNT_NBR = @ACCOUNT_NBR_IN AND SUP.PERMIT_CD = @PERMIT_CD AND SUP.PERMIT_CCYY = @PERMIT_CCYY"
            + " AND SUP.SEQ_NBR = @SEQ_NBR AND SUP.SUP_TYPE_IND = @SUP_TYPE_IND AND SUP.PERMIT_MM = @PERMIT_MM"
            + " ORDER BY SUP.SUP_NBR";

        /// <summary>
        /// The supplements of a permit before SUP_NBR, the latest first.
        /// </summary>
        private const string SQL_FETCH_PREV_SUPPLEMENT = SUPPLEMENT_DETAIL_COLUMNS
            + " WHERE SUP.ACCOUNT_NBR = @ACCOUNT_NBR AND SUP.PERMIT_CD = @PERMIT_CD AND SUP.PERMIT_CCYY = @PERMIT_CCYY"
            + " AND SUP.SEQ_NBR = @SEQ_NBR AND SUP.PERMIT_MM = @PERMIT_MM AND SUP.SUP_NBR < @SUP_NBR"
            + " ORDER BY SUP.SUP_NBR DESC";

        /// <summary>
        /// The supplement of the reader's current row (the columns of SUPPLEMENT_COLUMNS).
        /// </summary>
        private ODSupplementDto rsToDto(DbDataReader dbReader)
        {
            // Reads columns by the names SUPPLEMENT_COLUMNS gives them, so a query whose rows lack
            // any of these columns fails here.
            ODSupplementDto odSupplementDto = new ODSupplementDto();
            // Number columns are read without a DBNull check, so a NULL account, year, month,
            // sequence or application number throws InvalidCastException instead of giving 0.
            odSupplementDto.AccountNbr = Convert.ToInt32(dbReader["ACCOUNT_NBR"]);
            // A NULL code reads as an empty string, not null, because Convert.ToString turns
            // DBNull into an empty string.
            odSupplementDto.PermitCode = Convert.ToString(dbReader["PERMIT_CD"]);
            // Year and month are kept as short, and the value must fit in 16 bits. A year of 2024
            // fits, but a value above 32767 throws OverflowException.
            odSupplementDto.PermitYear = Convert.ToInt16(dbReader["PERMIT_CCYY"]);
            odSupplementDto.PermitMm = Convert.ToInt16(dbReader["PERMIT_MM"]);
            odSupplementDto.SupplimentSeqNbr = Convert.ToInt32(dbReader["SEQ_NBR"]);
            // The supplement number is a short as well, so the same 16-bit range holds.
            odSupplementDto.SuppNbr = Convert.ToInt16(dbReader["SUP_NBR"]);
            odSupplementDto.ApplicationNbr = Convert.ToInt32(dbReader["APPLICATION_NBR"]);
            // The DBNull check maps a missing permit number to null rather than an empty string.
            // Callers can therefore tell "not yet numbered" by testing for null.
            odSupplementDto.PermitNbr = dbReader["PERMIT_NBR"] == DBNull.Value ? null : Convert.ToString(dbReader["PERMIT_NBR"]);
            odSupplementDto.SuppTypeInd = dbReader["SUP_TYPE_IND"] == DBNull.Value ? null : Convert.ToString(dbReader["SUP_TYPE_IND"]);
            // The status is read without a DBNull check, so a NULL status becomes an empty string.
            odSupplementDto.SuppStateInd = Convert.ToString(dbReader["SUP_STAT_IND"]);
            // The (int?) cast gives both branches one type, so that a NULL provider stays null
            // instead of becoming 0.
            odSupplementDto.SrvcProviderCan = dbReader["SRVC_PROVIDER_CAN"] == DBNull.Value ? (int?)null : Convert.ToInt32(dbReader["SRVC_PROVIDER_CAN"]);
            odSupplementDto.CreateUserId = dbReader["CREATE_USERID"] == DBNull.Value ? null : Convert.ToString(dbReader["CREATE_USERID"]);
            // The creation time must not be NULL, because Convert.ToDateTime throws on DBNull.
            odSupplementDto.CreateTS = Convert.ToDateTime(dbReader["CREATE_TS"]);
            return odSupplementDto;
        }
    }
}
