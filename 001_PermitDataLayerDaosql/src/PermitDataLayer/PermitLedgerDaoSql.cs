/*
 * Builds the four ledger report data sets from the permit payment table, all with one shared
 * period and office filter. Every public method passes through lines, which turns calendar dates
 * into a half-open timestamp range and normalizes the office id before DaoSupport fills the
 * DataSet.
 */
using System;
using System.Data;
using GenDataLayer.Dao.sql;

namespace PermitDataLayer.Dao.sql
{
    public class PermitLedgerDaoSql : PermitLedgerDao
    {
        private const string WHERE_PERIOD_OFFICE =
            "WHERE P.PAYMENT_TS >= @FROM_DT AND P.PAYMENT_TS < @TO_DT AND (@OFFICE_ID = '' OR P.OFFICE_ID = @OFFICE_ID) ";
        private const string SQL_DAILY_DETAIL =
            "SELECT P.PAYMENT_TS, P.OFFICE_ID, P.ACCOUNT_NBR, P.PERMIT_CD, P.PERMIT_NBR, P.PAYMENT_TYPE, P.GL_CD, P.PAYMENT_AMT, P.LAST_UPD_USERID "
            + "FROM coo.MCS_PERMIT_ODOW_PAYMENT P " + WHERE_PERIOD_OFFICE + "ORDER BY P.OFFICE_ID, P.PAYMENT_TS";
        private const string SQL_DAILY_SUMMARY =
            "SELECT CAST(P.PAYMENT_TS AS DATE) AS PAYMENT_DT, P.OFFICE_ID, P.PAYMENT_TYPE, COUNT(*) AS PAYMENTS, SUM(P.PAYMENT_AMT) AS TOTAL_AMT "
            + "FROM coo.MCS_PERMIT_ODOW_PAYMENT P " + WHERE_PERIOD_OFFICE
            + "GROUP BY CAST(P.PAYMENT_TS AS DATE), P.OFFICE_ID, P.PAYMENT_TYPE ORDER BY 1, 2, 3";
        private const string SQL_DAILY_LEDGER =
            "SELECT P.OFFICE_ID, P.GL_CD, COUNT(*) AS PAYMENTS, SUM(P.PAYMENT_AMT) AS TOTAL_AMT "
            + "FROM coo.MCS_PERMIT_ODOW_PAYMENT P " + WHERE_PERIOD_OFFICE + "GROUP BY P.OFFICE_ID, P.GL_CD ORDER BY 1, 2";
        /// <summary>
        /// The inner join keeps only payments whose office is a location of OFF_TYPE W, so offices
        /// with no location row drop out.
        /// </summary>
        private const string SQL_WEB_SUMMARY =
            "SELECT CAST(P.PAYMENT_TS AS DATE) AS PAYMENT_DT, P.OFFICE_ID, COUNT(*) AS PAYMENTS, SUM(P.PAYMENT_AMT) AS TOTAL_AMT "
            + "FROM coo.MCS_PERMIT_ODOW_PAYMENT P INNER JOIN dbo.CD_LOCATION L ON L.LOC_ID = P.OFFICE_ID AND L.OFF_TYPE = 'W' "
            + WHERE_PERIOD_OFFICE + "GROUP BY CAST(P.PAYMENT_TS AS DATE), P.OFFICE_ID ORDER BY 1, 2";

        public DataSet getDailyDetail(DateTime paymentDate, string officeId)
        {
            return lines(SQL_DAILY_DETAIL, paymentDate, paymentDate, officeId);
        }

        public DataSet getDailySummary(DateTime fromDate, DateTime toDate, string officeId)
        {
            return lines(SQL_DAILY_SUMMARY, fromDate, toDate, officeId);
        }

        public DataSet getDailyLedger(DateTime paymentDate, string officeId)
        {
            return lines(SQL_DAILY_LEDGER, paymentDate, paymentDate, officeId);
        }

        public DataSet getWebSummary(DateTime fromDate, DateTime toDate, string officeId)
        {
            return lines(SQL_WEB_SUMMARY, fromDate, toDate, officeId);
        }

        private static DataSet lines(string sql, DateTime fromDate, DateTime toDate, string officeId)
        {
            // The range runs from the start of fromDate up to, but not including, the start of the
            // day after toDate, so any time within toDate counts. For a one-day report fromDate
            // equals toDate, giving [day 00:00, next day 00:00). A null office id becomes empty,
            // which means all offices.
            return DaoSupport.dataSet(sql, "@FROM_DT", fromDate.Date, "@TO_DT", toDate.Date.AddDays(1), "@OFFICE_ID", officeId ?? string.Empty);
        }
    }
}
