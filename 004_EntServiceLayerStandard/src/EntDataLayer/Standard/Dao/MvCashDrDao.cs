/*
 * Reads cash drawers and the invoices paid in them, mapping records with toDto or inline lambdas
 * through the query, fill and scalar helpers. The two paged searches append orderAndBlock to a
 * fixed query, so the sort column comes only from a whitelist. Their COUNT(*) OVER () column gives
 * the page and the full match count in one round trip; takeTotal reads that count and strips the
 * column.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace EntDataLayer.Standard.Dao
{
    /// <summary>dbo.MV_CASH_DR, with the latest count of each drawer and the vehicles of the invoices paid in it.</summary>
    public class MvCashDrDao : BasicDao
    {
        /// <summary>
        /// Has no WHERE, so callers append one; BUS_DT is cast so it reaches toDto as a timestamp
        /// for get&lt;DateTime&gt;.
        /// </summary>
        private const string SQL_COLUMNS = "SELECT CASH_DR_ID, USER_ID, LOC_ID, CAST(BUS_DT AS TIMESTAMP) AS BUS_DT, DR_STAT FROM dbo.MV_CASH_DR";

        /// <summary>
        /// A correlated MAX keeps only each drawer's highest RECON_ID count; the inner join drops
        /// drawers with no count.
        /// </summary>
        private const string SQL_WITH_LATEST_RECON =
            "SELECT d.CASH_DR_ID, d.LOC_ID, d.USER_ID, r.RECON_ID, r.RECON_DT, r.BANK_CODE, r.START_FL_AMT, r.START_FL_AMT_USD, r.PAY_REC_AMT, r.PAY_REC_AMT_USD"
            + " FROM dbo.MV_CASH_DR d JOIN dbo.MV_CD_RECON r ON r.RECON_ID = (SELECT MAX(x.RECON_ID) FROM dbo.MV_CD_RECON x WHERE x.CASH_DR_ID = d.CASH_DR_ID)"
            + " WHERE d.LOC_ID = @LOC_ID AND d.DR_STAT = @DR_STAT ORDER BY d.CASH_DR_ID";

        /// <summary>
        /// A drawer id of 0 or below, or a blank user or location, switches that filter off; the
        /// date range always applies. COUNT(*) OVER () is computed before LIMIT, so each row
        /// carries the full match count.
        /// </summary>
        private const string SQL_SEARCH =
            "SELECT CASH_DR_ID, USER_ID, CAST(BUS_DT AS TIMESTAMP) AS BUS_DT, LOC_ID, COUNT(*) OVER () AS TOTAL_ROWS FROM dbo.MV_CASH_DR"
            + " WHERE (@CASH_DR_ID <= 0 OR CASH_DR_ID = @CASH_DR_ID) AND (@USER_ID = '' OR USER_ID = @USER_ID)"
            + " AND BUS_DT BETWEEN @FROM_DT AND @TO_DT AND (@LOC_ID = '' OR LOC_ID = @LOC_ID)";

        /// <summary>
        /// The LEFT JOIN keeps invoices without a vehicle, and an invoice with several vehicles
        /// gives one row per vehicle. The aliases match VEHICLE_SORT_COLUMNS.
        /// </summary>
        private const string SQL_VEHICLES =
            "SELECT p.CASH_DR_ID, p.PAY_CAN AS Payer_CAN, i.SUP_NBR, i.INV_ID AS INV_NBR, p.PAY_DT, p.PAY_NAME, i.TRANSACTION_DESC,"
            + " v.TRANSACTION_KEY, v.VEH_DESC, v.VIN, i.AMT AS TRANSACTION_TOTAL, d.USER_ID AS CASH_DR_USER, COUNT(*) OVER () AS TOTAL_ROWS"
            + " FROM dbo.MV_FIN_PAY p JOIN dbo.MV_CASH_DR d ON d.CASH_DR_ID = p.CASH_DR_ID"
            + " JOIN dbo.MV_INV_PAY i ON i.FIN_TRANS_ID = p.FIN_TRANS_ID LEFT JOIN dbo.MV_INV_VEH v ON v.INVOICE_NBR = i.INV_ID"
            + " WHERE p.CASH_DR_ID = ANY(@CASH_DR_IDS)";

        /// <summary>
        /// The only names orderAndBlock may put into SQL; the first is the fallback sort and the
        /// tie-breaker.
        /// </summary>
        private static readonly string[] SEARCH_SORT_COLUMNS = { "CASH_DR_ID", "USER_ID", "BUS_DT", "LOC_ID" };

        private static readonly string[] VEHICLE_SORT_COLUMNS = { "CASH_DR_ID", "Payer_CAN", "SUP_NBR", "INV_NBR", "PAY_DT", "PAY_NAME", "TRANSACTION_DESC", "TRANSACTION_KEY", "VEH_DESC", "VIN", "TRANSACTION_TOTAL", "CASH_DR_USER" };

        public MvCashDrDto getMvCashDrDto(int cashDrId)
        {
            return query(SQL_COLUMNS + " WHERE CASH_DR_ID = @CASH_DR_ID", toDto, "CASH_DR_ID", cashDrId).FirstOrDefault();
        }

        /// <summary>The user's drawers of the location in the status opened on busDt or before; a blank user: every drawer of the business day, a blank status: any.</summary>
        public List<MvCashDrDto> searchByUserIdLocIdBusDtStatus(string userId, DateTime busDt, string locId, string drStat)
        {
            // A given userId matches that user's drawers on or before busDt; a blank one falls to
            // BUS_DT = @BUS_DT, only drawers of that exact day. A blank drStat drops the status
            // filter.
            return query(SQL_COLUMNS + " WHERE (USER_ID = @USER_ID OR (@USER_ID = '' AND BUS_DT = @BUS_DT)) AND LOC_ID = @LOC_ID AND (@DR_STAT = '' OR DR_STAT = @DR_STAT) AND BUS_DT <= @BUS_DT ORDER BY CASH_DR_ID",
                toDto, "USER_ID", userId, "LOC_ID", locId, "DR_STAT", drStat, "BUS_DT", busDt.Date);
        }

        public List<MvUserDto> getUsersByLocId(string locId)
        {
            return query("SELECT USER_ID FROM dbo.MV_USER WHERE LOC_ID = @LOC_ID ORDER BY USER_ID", r => new MvUserDto { UserId = get<string>(r, "USER_ID") }, "LOC_ID", locId);
        }

        public List<MvSABHRSGlDistDto> getSabhrsGlDists(int finTransId)
        {
            return query("SELECT GL_CD, SRVC_FEE_TYPE, GL_AMT FROM dbo.MV_SABHRS_GL_DIST WHERE FIN_TRANS_ID = @FIN_TRANS_ID", r => new MvSABHRSGlDistDto
            {
                GlCd = get<string>(r, "GL_CD"),
                SrvcFeeType = get<string>(r, "SRVC_FEE_TYPE"),
                GlAmt = get<decimal>(r, "GL_AMT"),
            }, "FIN_TRANS_ID", finTransId);
        }

        /// <summary>
        /// The invoices paid in the drawer (cashDrId above 0) or in the drawers of the business dates,
        /// of the program area (blank: any): drawer, user, payment date, payer, invoice, area, description, amount.
        /// </summary>
        public DataSet searchTransactions(int cashDrId, DateTime fromDt, DateTime toDt, string programArea)
        {
            // A positive cashDrId selects that drawer and ignores the dates; 0 or below selects
            // drawers whose business date lies in fromDt..toDt inclusive. A null programArea
            // becomes empty and turns the area filter off; invoices without an MCS_INVOICE row get
            // an empty area and appear only then.
            return fill("SELECT d.CASH_DR_ID, d.USER_ID, p.PAY_DT, p.PAY_NAME, i.INV_ID, COALESCE(m.PROGRAM_AREA, '') AS PROGRAM_AREA, i.TRANSACTION_DESC, i.AMT"
                        + " FROM dbo.MV_FIN_PAY p JOIN dbo.MV_CASH_DR d ON d.CASH_DR_ID = p.CASH_DR_ID JOIN dbo.MV_INV_PAY i ON i.FIN_TRANS_ID = p.FIN_TRANS_ID"
                        + " LEFT JOIN dbo.MCS_INVOICE m ON m.INVOICE_NO = i.INV_ID"
                        + " WHERE (@CASH_DR_ID > 0 AND d.CASH_DR_ID = @CASH_DR_ID OR @CASH_DR_ID <= 0 AND d.BUS_DT BETWEEN @FROM_DT AND @TO_DT)"
                        + " AND (@PROGRAM_AREA = '' OR m.PROGRAM_AREA = @PROGRAM_AREA) ORDER BY d.CASH_DR_ID, i.INV_ID",
                "CASH_DR_ID", cashDrId, "FROM_DT", fromDt.Date, "TO_DT", toDt.Date, "PROGRAM_AREA", programArea ?? string.Empty);
        }

        public int countByLocIdStatus(string locId, string drStat)
        {
            return Convert.ToInt32(scalar("SELECT COUNT(*) FROM dbo.MV_CASH_DR WHERE LOC_ID = @LOC_ID AND DR_STAT = @DR_STAT", "LOC_ID", locId, "DR_STAT", drStat));
        }

        public List<ReconcileCashDrawerVO> searchWithLatestRecon(string locId, string drStat)
        {
            return query(SQL_WITH_LATEST_RECON, r => new ReconcileCashDrawerVO
            {
                CashDrId = get<int>(r, "CASH_DR_ID"),
                LocId = get<string>(r, "LOC_ID"),
                UserId = get<string>(r, "USER_ID"),
                ReconcileId = get<int>(r, "RECON_ID"),
                ReconDt = get<DateTime>(r, "RECON_DT"),
                BankCode = get<string>(r, "BANK_CODE"),
                StartFlAmt = get<decimal>(r, "START_FL_AMT"),
                StartFlAmtUsd = get<decimal>(r, "START_FL_AMT_USD"),
                PayRecAmt = get<decimal>(r, "PAY_REC_AMT"),
                PayRecAmtUsd = get<decimal>(r, "PAY_REC_AMT_USD"),
            }, "LOC_ID", locId, "DR_STAT", drStat);
        }

        public DataSet searchByCashDrIdUserId(int cashDrId, string userId, DateTime fromDt, DateTime toDt, string officeId, int currentBlock, string sortExpression, SortDirection sortDirection, int blockSize, ref int totalCount)
        {
            // A toDt of MinValue becomes the last possible date, leaving the range open; null user
            // or office become empty, switching those filters off. Example: cashDrId 0, no user,
            // toDt MinValue gives every drawer from fromDt on.
            DataSet dataSet = fill(SQL_SEARCH + orderAndBlock(SEARCH_SORT_COLUMNS, sortExpression, sortDirection, currentBlock, blockSize),
                "CASH_DR_ID", cashDrId, "USER_ID", userId ?? string.Empty, "FROM_DT", fromDt.Date,
                "TO_DT", toDt == DateTime.MinValue ? DateTime.MaxValue.Date : toDt.Date, "LOC_ID", officeId ?? string.Empty);
            totalCount = takeTotal(dataSet);
            return dataSet;
        }

        public DataSet searchVehicles(int[] cashDrIds, int currentBlock, string sortExpression, SortDirection sortDirection, int blockSize, ref int totalCount)
        {
            // An empty cashDrIds array matches no row under = ANY, so the total is 0.
            DataSet dataSet = fill(SQL_VEHICLES + orderAndBlock(VEHICLE_SORT_COLUMNS, sortExpression, sortDirection, currentBlock, blockSize), "CASH_DR_IDS", cashDrIds);
            totalCount = takeTotal(dataSet);
            return dataSet;
        }

        /// <summary>ORDER BY one of the allowed columns (else the first), then LIMIT and OFFSET of the block (-1: all rows).</summary>
        private static string orderAndBlock(string[] allowed, string sortExpression, SortDirection sortDirection, int currentBlock, int blockSize)
        {
            // The sort expression is only compared case-insensitively against the whitelist, never
            // spliced in; an unmatched value falls back to the first column.
            string column = allowed.FirstOrDefault(c => StringUtil.equalsIgnoreCase(c, sortExpression)) ?? allowed[0];
            // The first column as a second key keeps equal values in a fixed order across pages;
            // any direction but Descending sorts ascending.
            string sql = " ORDER BY " + column + (sortDirection == SortDirection.Descending ? " DESC" : " ASC") + ", " + allowed[0];
            // Example: block 3 of size 20 gives LIMIT 20 OFFSET 40, rows 41 to 60; a block or size
            // of 0 or below returns every row.
            if (currentBlock > 0 && blockSize > 0)
                sql += " LIMIT " + blockSize + " OFFSET " + (currentBlock - 1) * blockSize;
            return sql;
        }

        /// <summary>The TOTAL_ROWS column's value, then the column is dropped.</summary>
        private static int takeTotal(DataSet dataSet)
        {
            DataTable table = dataSet.Tables[0];
            // Every row repeats the same total, so the first serves; a page past the last row has
            // no rows and gives 0.
            int total = table.Rows.Count == 0 ? 0 : Convert.ToInt32(table.Rows[0]["TOTAL_ROWS"]);
            // Remove throws when the column is absent, so both paged queries must select
            // TOTAL_ROWS.
            table.Columns.Remove("TOTAL_ROWS");
            return total;
        }

        private static MvCashDrDto toDto(IDataRecord r)
        {
            return new MvCashDrDto
            {
                CashDrId = get<int>(r, "CASH_DR_ID"),
                UserId = get<string>(r, "USER_ID"),
                LocId = get<string>(r, "LOC_ID"),
                BusDt = get<DateTime>(r, "BUS_DT"),
                DrStat = get<string>(r, "DR_STAT"),
            };
        }
    }
}
