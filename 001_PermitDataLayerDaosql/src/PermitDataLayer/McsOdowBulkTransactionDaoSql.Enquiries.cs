/*
 * Lists, as an untyped DataSet, the supplements that one source supplement takes along in bulk,
 * each paired with its permit's issue time. It sits beside the typed lookups the same class runs
 * on coo.MCS_ODOW_BULK_TRANSACTION.
 */
using System.Data;
using GenDataLayer.Dao.sql;

namespace PermitDataLayer.Dao.sql
{
    public partial class McsOdowBulkTransactionDaoSql
    {
        /// <summary>The supplements the source supplement takes along, with their permits' issue times.</summary>
        private const string SQL_GET_BULK_PERMITS_BY_SOURCE =
            "SELECT S.ACCOUNT_NBR, S.PERMIT_CD, S.PERMIT_CCYY, S.PERMIT_MM, S.SEQ_NBR, S.SUP_NBR, S.APPLICATION_NBR, S.PERMIT_NBR,"
            + " B.LAST_UPD_USERID, P.PERMIT_ISSUE_TS, S.SUP_STAT_IND FROM coo.MCS_ODOW_BULK_TRANSACTION B"
            + " JOIN coo.MCS_PERMIT_ODOW_SUP S ON S.ACCOUNT_NBR = B.ACCOUNT_NBR AND S.PERMIT_CD = B.PERMIT_CD AND S.PERMIT_CCYY = B.PERMIT_CCYY"
            + " AND S.PERMIT_MM = B.PERMIT_MM AND S.SEQ_NBR = B.SEQ_NBR AND S.SUP_NBR = B.SUP_NBR"
            + " LEFT JOIN coo.MCS_PERMIT_ODOW P ON P.ACCOUNT_NBR = S.ACCOUNT_NBR AND P.PERMIT_CD = S.PERMIT_CD AND P.PERMIT_CCYY = S.PERMIT_CCYY"
            + " AND P.PERMIT_MM = S.PERMIT_MM AND P.SEQ_NBR = S.SEQ_NBR"
            + " WHERE B.SRC_ACCOUNT_NBR = @SRC_ACCOUNT_NBR AND B.SRC_PERMIT_CD = @SRC_PERMIT_CD AND B.SRC_PERMIT_CCYY = @SRC_PERMIT_CCYY"
            + " AND B.SRC_PERMIT_MM = @SRC_PERMIT_MM AND B.SRC_SEQ_NBR = @SRC_SEQ_NBR AND B.SRC_SUP_NBR = @SRC_SUP_NBR ORDER BY S.APPLICATION_NBR";

        /// <summary>
        /// The inner join keeps only bulk rows whose destination supplement exists. The left join
        /// leaves PERMIT_ISSUE_TS null when the permit has no row, and it matches the permit on
        /// five key parts, without SUP_NBR. The user id comes from the bulk row, not the
        /// supplement. The year is narrowed to short, so 2024 goes in as 2024.
        /// </summary>
        public DataSet getBulkTransactionBySource(int accountNbr, string permitCd, int permitCcyy, int seqNbr, short permitMm, short supNbr)
        {
            return DaoSupport.dataSet(SQL_GET_BULK_PERMITS_BY_SOURCE, "@SRC_ACCOUNT_NBR", accountNbr, "@SRC_PERMIT_CD", permitCd,
                "@SRC_PERMIT_CCYY", (short)permitCcyy, "@SRC_PERMIT_MM", permitMm, "@SRC_SEQ_NBR", seqNbr, "@SRC_SUP_NBR", supNbr);
        }
    }
}
