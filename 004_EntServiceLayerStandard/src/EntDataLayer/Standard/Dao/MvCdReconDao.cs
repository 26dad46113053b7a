/*
 * Reads and writes drawer counts in dbo.MV_CD_RECON with their pay-type amounts, bill and coin
 * counts and comments. Reads fetch a count, a drawer's latest or first count, live payment totals
 * of a count's drawer, or a count's stored detail. insertRecon writes a whole count on one
 * transaction: the new row copies the float of the drawer's latest count plus the change, and its
 * returned RECON_ID keys every child row, so the header must be inserted first; an optional drawer
 * status change goes on the same transaction.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;

namespace EntDataLayer.Standard.Dao
{
    /// <summary>
    /// The counts of a drawer (dbo.MV_CD_RECON: TXN_TYPE I opened, M float changed, H held) with
    /// their pay types, denominations and comments; each count carries the drawer's float.
    /// </summary>
    public class MvCdReconDao : BasicDao
    {
        /// <summary>
        /// INSERT ... SELECT copies the drawer's highest RECON_ID row, adding the changes to its
        /// floats: a float of 200 with change -50 gives 150. A drawer with no count yet gives no
        /// source row, so nothing is inserted and RETURNING yields nothing.
        /// </summary>
        private const string SQL_INSERT_RECON =
            "INSERT INTO dbo.MV_CD_RECON (CASH_DR_ID, TXN_TYPE, BANK_CODE, START_FL_AMT_USD, START_FL_AMT, PAY_REC_AMT_USD, PAY_REC_AMT, CHEQUE_DTL_PATH, LAST_UPD_USERID)"
            + " SELECT CASH_DR_ID, @TXN_TYPE, @BANK_CODE, START_FL_AMT_USD + @FLOAT_CHANGE_USD, START_FL_AMT + @FLOAT_CHANGE, @PAY_REC_AMT_USD, @PAY_REC_AMT, @CHEQUE_DTL_PATH, @USER_ID"
            + " FROM dbo.MV_CD_RECON WHERE RECON_ID = (SELECT MAX(RECON_ID) FROM dbo.MV_CD_RECON WHERE CASH_DR_ID = @CASH_DR_ID) RETURNING RECON_ID";

        private const string SQL_INSERT_PAY_TYPE =
            "INSERT INTO dbo.MV_CD_RECON_PAY_TYPE (RECON_ID, PAY_TYPE, CURRENCY_TYPE, TOT_SYS_AMT, AMT, ADJ_AMT, ADJ_REASON, DENOMINATION_COUNT)"
            + " VALUES (@RECON_ID, @PAY_TYPE, @CURRENCY_TYPE, @TOT_SYS_AMT, @AMT, @ADJ_AMT, @ADJ_REASON, @DENOMINATION_COUNT)";

        private const string SQL_INSERT_DEN =
            "INSERT INTO dbo.MV_DEN (RECON_ID, CURRENCY_TYPE, BILL_COIN, BILL_AMT, DEN_TOTAL) VALUES (@RECON_ID, @CURRENCY_TYPE, @BILL_COIN, @BILL_AMT, @DEN_TOTAL)";

        /// <summary>
        /// Comments carry both the drawer and the count, so getComments by drawer sees those of
        /// every count.
        /// </summary>
        private const string SQL_INSERT_COMMENT =
            "INSERT INTO dbo.MV_CD_COMMENT (CASH_DR_ID, RECON_ID, COMMENT_TXT, LAST_UPD_USERID) VALUES (@CASH_DR_ID, @RECON_ID, @COMMENT_TXT, @USER_ID)";

        /// <summary>
        /// Sums every payment method row of the count's drawer by pay type, whichever count it
        /// falls under; pay types without a CD_PAY_TYPE row drop out of the inner join, and an
        /// unknown RECON_ID gives no rows.
        /// </summary>
        private const string SQL_SYSTEM_TOTALS =
            "SELECT m.PAY_TYPE, t.PAY_TYPE_DESC, t.CURRENCY_TYPE, SUM(m.PAY_AMT) AS TOT_SYS_AMT"
            + " FROM dbo.MV_FIN_PAY p JOIN dbo.MV_FIN_PAY_METHOD m ON m.FIN_TRANS_ID = p.FIN_TRANS_ID JOIN dbo.CD_PAY_TYPE t ON t.PAY_TYPE = m.PAY_TYPE"
            + " WHERE p.CASH_DR_ID = (SELECT CASH_DR_ID FROM dbo.MV_CD_RECON WHERE RECON_ID = @RECON_ID)"
            + " GROUP BY m.PAY_TYPE, t.PAY_TYPE_DESC, t.CURRENCY_TYPE";

        /// <summary>
        /// Unlike SQL_SYSTEM_TOTALS this reads the saved TOT_SYS_AMT, not live payments, in the pay
        /// types' PRIORITY_ORDER.
        /// </summary>
        private const string SQL_PAY_TYPES =
            "SELECT r.PAY_TYPE, t.PAY_TYPE_DESC, r.CURRENCY_TYPE, r.TOT_SYS_AMT, r.AMT, r.ADJ_AMT, r.ADJ_REASON, r.DENOMINATION_COUNT"
            + " FROM dbo.MV_CD_RECON_PAY_TYPE r JOIN dbo.CD_PAY_TYPE t ON t.PAY_TYPE = r.PAY_TYPE WHERE r.RECON_ID = @RECON_ID ORDER BY t.PRIORITY_ORDER";

        public MvCdReconDto getMaxReconDto(int cashDrId)
        {
            // DEP_ID is null until a deposit takes the count, so it maps to a null int?; CashDrId
            // comes from the argument. A drawer without counts gives the default.
            return query("SELECT RECON_ID, DEP_ID FROM dbo.MV_CD_RECON WHERE RECON_ID = (SELECT MAX(RECON_ID) FROM dbo.MV_CD_RECON WHERE CASH_DR_ID = @CASH_DR_ID)",
                r => new MvCdReconDto { ReconId = get<int>(r, "RECON_ID"), CashDrId = cashDrId, DepId = r["DEP_ID"] == DBNull.Value ? (int?)null : get<int>(r, "DEP_ID") }, "CASH_DR_ID", cashDrId).FirstOrDefault();
        }

        /// <summary>A count with its drawer: bank, float (the amounts without Usd are CAD), amounts counted and its date.</summary>
        public ReconcileCashDrawerVO getRecon(int reconId)
        {
            // The count row holds one float, so the start and end floats get the same value.
            return query("SELECT r.RECON_ID, r.CASH_DR_ID, d.LOC_ID, d.USER_ID, r.RECON_DT, r.BANK_CODE, r.START_FL_AMT, r.START_FL_AMT_USD, r.PAY_REC_AMT, r.PAY_REC_AMT_USD, r.DEP_ID"
                         + " FROM dbo.MV_CD_RECON r JOIN dbo.MV_CASH_DR d ON d.CASH_DR_ID = r.CASH_DR_ID WHERE r.RECON_ID = @RECON_ID", r => new ReconcileCashDrawerVO
            {
                ReconcileId = get<int>(r, "RECON_ID"),
                CashDrId = get<int>(r, "CASH_DR_ID"),
                LocId = get<string>(r, "LOC_ID"),
                UserId = get<string>(r, "USER_ID"),
                ReconDt = get<DateTime>(r, "RECON_DT"),
                BankCode = get<string>(r, "BANK_CODE"),
                StartFlAmt = get<decimal>(r, "START_FL_AMT"),
                StartFlAmtUsd = get<decimal>(r, "START_FL_AMT_USD"),
                EndFlAmt = get<decimal>(r, "START_FL_AMT"),
                EndFlAmtUsd = get<decimal>(r, "START_FL_AMT_USD"),
                PayRecAmt = get<decimal>(r, "PAY_REC_AMT"),
                PayRecAmtUsd = get<decimal>(r, "PAY_REC_AMT_USD"),
                DepId = get<int>(r, "DEP_ID"),
            }, "RECON_ID", reconId).FirstOrDefault();
        }

        /// <summary>The float of the drawer's first count (when it was opened): USD, or CAD.</summary>
        public decimal getStartFloat(int cashDrId, bool usd)
        {
            // ORDER BY RECON_ID LIMIT 1 takes the lowest id, the first count; the column is one of
            // two fixed names chosen by usd. A null from scalar becomes 0.
            return Convert.ToDecimal(scalar("SELECT " + (usd ? "START_FL_AMT_USD" : "START_FL_AMT") + " FROM dbo.MV_CD_RECON WHERE CASH_DR_ID = @CASH_DR_ID ORDER BY RECON_ID LIMIT 1", "CASH_DR_ID", cashDrId) ?? 0m);
        }

        public List<DenominationVo> getDenominations(int reconId, string currencyType)
        {
            // Only rows of the given currency, USD or CAD as insertRecon writes them.
            return query("SELECT BILL_COIN, BILL_AMT, DEN_TOTAL FROM dbo.MV_DEN WHERE RECON_ID = @RECON_ID AND CURRENCY_TYPE = @CURRENCY_TYPE", r => new DenominationVo
            {
                billCoin = get<string>(r, "BILL_COIN"),
                billAmt = get<int>(r, "BILL_AMT"),
                denTotal = get<decimal>(r, "DEN_TOTAL"),
            }, "RECON_ID", reconId, "CURRENCY_TYPE", currencyType);
        }

        public List<CommentDtoVO> getComments(int cashDrId)
        {
            return query("SELECT COMMENT_ID, COMMENT_TXT, LAST_UPD_USERID, LAST_UPD_TS FROM dbo.MV_CD_COMMENT WHERE CASH_DR_ID = @CASH_DR_ID ORDER BY COMMENT_ID", r => new CommentDtoVO
            {
                CommentNbr = get<int>(r, "COMMENT_ID"),
                CommentTxt = get<string>(r, "COMMENT_TXT"),
                LastUpdUserid = get<string>(r, "LAST_UPD_USERID"),
                LastUpdTs = get<DateTime>(r, "LAST_UPD_TS"),
            }, "CASH_DR_ID", cashDrId);
        }

        /// <summary>The drawer's payments of the pay types, one by one.</summary>
        public List<CheckDetailVO> getPaymentsOfPayTypes(int cashDrId, string[] payTypes)
        {
            // One row per payment method entry, unsummed, in entry order; an empty payTypes array
            // gives no rows.
            return query("SELECT m.PAY_TYPE, m.PAY_REF_NBR, m.PAY_AMT FROM dbo.MV_FIN_PAY p JOIN dbo.MV_FIN_PAY_METHOD m ON m.FIN_TRANS_ID = p.FIN_TRANS_ID"
                         + " WHERE p.CASH_DR_ID = @CASH_DR_ID AND m.PAY_TYPE = ANY(@PAY_TYPES) ORDER BY m.FIN_PAY_METHOD_ID", r => new CheckDetailVO
            {
                PayType = get<string>(r, "PAY_TYPE"),
                PayRefNbr = get<string>(r, "PAY_REF_NBR"),
                PayAmt = get<decimal>(r, "PAY_AMT"),
                CashDrId = cashDrId,
            }, "CASH_DR_ID", cashDrId, "PAY_TYPES", payTypes);
        }

        /// <summary>The float of the count in USD, or in CAD.</summary>
        public decimal getFloatAmt(int reconId, bool usd)
        {
            return Convert.ToDecimal(scalar("SELECT " + (usd ? "START_FL_AMT_USD" : "START_FL_AMT") + " FROM dbo.MV_CD_RECON WHERE RECON_ID = @RECON_ID", "RECON_ID", reconId) ?? 0m);
        }

        /// <summary>The payments taken in the drawer of the count, summed by pay type.</summary>
        public List<MvCdReconPayTypeDto> getSystemTotals(int reconId)
        {
            return query(SQL_SYSTEM_TOTALS, r => new MvCdReconPayTypeDto
            {
                PayType = get<string>(r, "PAY_TYPE"),
                PayTypeDesc = get<string>(r, "PAY_TYPE_DESC"),
                CurrencyType = get<string>(r, "CURRENCY_TYPE"),
                TotSysAmt = get<decimal>(r, "TOT_SYS_AMT"),
            }, "RECON_ID", reconId);
        }

        public List<MvCdReconPayTypeDto> getPayTypes(int reconId)
        {
            return query(SQL_PAY_TYPES, r => new MvCdReconPayTypeDto
            {
                PayType = get<string>(r, "PAY_TYPE"),
                PayTypeDesc = get<string>(r, "PAY_TYPE_DESC"),
                CurrencyType = get<string>(r, "CURRENCY_TYPE"),
                TotSysAmt = get<decimal>(r, "TOT_SYS_AMT"),
                Amt = get<decimal>(r, "AMT"),
                AdjAmt = get<decimal>(r, "ADJ_AMT"),
                AdjReason = get<string>(r, "ADJ_REASON"),
                DenominationCount = get<string>(r, "DENOMINATION_COUNT"),
            }, "RECON_ID", reconId);
        }

        /// <summary>
        /// A new count of the drawer that carries its float forward, changed by floatChange (USD,
        /// CAD), with the pay types, denominations and comments; drStat, when given, becomes the
        /// drawer's status. Returns the count's id.
        /// </summary>
        public int insertRecon(int cashDrId, string txnType, string bankCode, decimal floatChangeUsd, decimal floatChangeCad, string checkDetailFilePath, string userId,
            List<MvCdReconPayTypeDto> payTypes, List<DenominationVo> denominationsUsd, List<DenominationVo> denominationsCad, List<CommentDtoVO> comments, string drStat)
        {
            // Captured and set inside the lambda, so the id is known only after inTransaction
            // returns.
            int reconId = 0;
            // Every statement below gets this one transaction object, so the count, its children
            // and the status change are written together.
            inTransaction(transaction =>
            {
                // The received amounts are the counted Amt summed per currency; other codes count
                // in neither. Example: USD 30 and 20 with CAD 100 give 50 and 100. The returned
                // RECON_ID keys the child rows.
                reconId = Convert.ToInt32(scalar(transaction, SQL_INSERT_RECON, "CASH_DR_ID", cashDrId, "TXN_TYPE", txnType, "BANK_CODE", bankCode,
                    "FLOAT_CHANGE_USD", floatChangeUsd, "FLOAT_CHANGE", floatChangeCad,
                    "PAY_REC_AMT_USD", payTypes.Where(p => p.CurrencyType == "USD").Sum(p => p.Amt),
                    "PAY_REC_AMT", payTypes.Where(p => p.CurrencyType == "CAD").Sum(p => p.Amt),
                    "CHEQUE_DTL_PATH", checkDetailFilePath, "USER_ID", userId));
                // Each pay type is written as given, zero amounts included.
                foreach (MvCdReconPayTypeDto payType in payTypes)
                    execute(transaction, SQL_INSERT_PAY_TYPE, "RECON_ID", reconId, "PAY_TYPE", payType.PayType, "CURRENCY_TYPE", payType.CurrencyType,
                        "TOT_SYS_AMT", payType.TotSysAmt, "AMT", payType.Amt, "ADJ_AMT", payType.AdjAmt, "ADJ_REASON", payType.AdjReason, "DENOMINATION_COUNT", payType.DenominationCount);
                // Denominations with a zero BILL_AMT are skipped; the currency code comes from
                // which list holds the row, not from the row.
                foreach (DenominationVo den in denominationsUsd.Where(d => d.billAmt != 0))
                    execute(transaction, SQL_INSERT_DEN, "RECON_ID", reconId, "CURRENCY_TYPE", "USD", "BILL_COIN", den.billCoin, "BILL_AMT", den.billAmt, "DEN_TOTAL", den.denTotal);
                foreach (DenominationVo den in denominationsCad.Where(d => d.billAmt != 0))
                    execute(transaction, SQL_INSERT_DEN, "RECON_ID", reconId, "CURRENCY_TYPE", "CAD", "BILL_COIN", den.billCoin, "BILL_AMT", den.billAmt, "DEN_TOTAL", den.denTotal);
                // Each comment is stored under the current userId, tied to both the drawer and
                // this count.
                foreach (CommentDtoVO comment in comments)
                    execute(transaction, SQL_INSERT_COMMENT, "CASH_DR_ID", cashDrId, "RECON_ID", reconId, "COMMENT_TXT", comment.CommentTxt, "USER_ID", userId);
                // A null drStat leaves the drawer's status alone; an empty string is still
                // written.
                if (drStat != null)
                    execute(transaction, "UPDATE dbo.MV_CASH_DR SET DR_STAT = @DR_STAT, LAST_UPD_USERID = @USER_ID, LAST_UPD_TS = CURRENT_TIMESTAMP WHERE CASH_DR_ID = @CASH_DR_ID",
                        "DR_STAT", drStat, "USER_ID", userId, "CASH_DR_ID", cashDrId);
            });
            return reconId;
        }
    }
}
