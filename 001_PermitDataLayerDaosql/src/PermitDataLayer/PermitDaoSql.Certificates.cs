/*
 * Builds the certificate search from a fixed statement plus a caller-given sort column, keeping
 * only supplements whose SUP_NBR is the highest for their permit key.
 */
using System.Data;
using System.Web.UI.WebControls;
using GenDataLayer.Dao.sql;

namespace PermitDataLayer.Dao.sql
{
    public partial class PermitDaoSql
    {
        /// <summary>
        /// The LEFT JOIN keeps supplements with no permit row, giving them PERMIT_STATUS ''; each
        /// '' parameter turns its filter off, and 'U' skips the check for a certificate path while
        /// any other value requires one. An empty permitCodes array matches no row.
        /// </summary>
        private const string SQL_GET_CERTIFICATES =
            "SELECT S.ACCOUNT_NBR, S.PERMIT_CD, S.PERMIT_CCYY, S.PERMIT_MM, S.SEQ_NBR, S.SUP_NBR, S.APPLICATION_NBR, S.PERMIT_NBR, "
            + "COALESCE(P.PERMIT_STATUS, '') AS PERMIT_STATUS, COALESCE(S.REFS_AN_PERMIT_NBR, '') AS REFS_AN_PERMIT_NBR, "
            + "COALESCE(S.TOW_TRUCK_CERTIFICATE_PATH, '') AS TOW_TRUCK_CERTIFICATE_PATH, COALESCE(S.QUEUE_ID, 0) AS QUEUE_ID, "
            + "P.LAST_UPD_USERID, P.PERMIT_ISSUE_TS, S.SUP_STAT_IND "
            + "FROM coo.MCS_PERMIT_ODOW_SUP S LEFT JOIN coo.MCS_PERMIT_ODOW P ON P.ACCOUNT_NBR = S.ACCOUNT_NBR AND P.PERMIT_CD = S.PERMIT_CD "
            + "AND P.PERMIT_CCYY = S.PERMIT_CCYY AND P.PERMIT_MM = S.PERMIT_MM AND P.SEQ_NBR = S.SEQ_NBR "
            + "WHERE S.ACCOUNT_NBR = @ACCOUNT_NBR AND S.PERMIT_CD = ANY (@PERMIT_CDS) "
            + "AND (@PERMIT_NBR = '' OR S.PERMIT_NBR = @PERMIT_NBR) AND (@REFS_AN_PERMIT_NBR = '' OR S.REFS_AN_PERMIT_NBR = @REFS_AN_PERMIT_NBR) "
            + "AND (@PERMIT_STATUS = '' OR P.PERMIT_STATUS = @PERMIT_STATUS) "
            + "AND (@UPLOAD_OR_VALIDATE = 'U' OR COALESCE(S.TOW_TRUCK_CERTIFICATE_PATH, '') <> '') "
            + "AND S.SUP_NBR = (SELECT MAX(L.SUP_NBR) FROM coo.MCS_PERMIT_ODOW_SUP L WHERE L.ACCOUNT_NBR = S.ACCOUNT_NBR AND L.PERMIT_CD = S.PERMIT_CD "
            + "AND L.PERMIT_CCYY = S.PERMIT_CCYY AND L.PERMIT_MM = S.PERMIT_MM AND L.SEQ_NBR = S.SEQ_NBR) "
            + "ORDER BY S.";

        public DataSet getCertificateRecords(int accountNbr, string permitNbr, string annualPermitNbr, string permitStatus, string uploadOrValidate,
            string[] permitCodes, string sortOrder, SortDirection sortDirection)
        {
            // Nulls become '' so their filters are skipped; sortOrder must name a column of the
            // supplement table, e.g. PERMIT_NBR with Descending gives ORDER BY S.PERMIT_NBR DESC.
            return DaoSupport.dataSet(SQL_GET_CERTIFICATES + sortOrder + (sortDirection == SortDirection.Descending ? " DESC" : ""),
                "@ACCOUNT_NBR", accountNbr, "@PERMIT_CDS", permitCodes, "@PERMIT_NBR", permitNbr ?? "", "@REFS_AN_PERMIT_NBR", annualPermitNbr ?? "",
                "@PERMIT_STATUS", permitStatus ?? "", "@UPLOAD_OR_VALIDATE", uploadOrValidate);
        }
    }
}
