using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;

namespace EntDataLayer.Standard.Dao
{
    /// <summary>Bank deposits (MV_DEPOSIT) of the drawers of a business day, with their pay types, denominations and drawers.</summary>
    public class MvDepositDao : DaoBase
    {
        private const string SQL_RECONCILED_DRAWERS =
            "SELECT d.CASH_DR_ID, d.USER_ID, d.LOC_ID, r.RECON_ID AS RECONCILE_ID, r.RECON_DT, r.BANK_CODE, r.START_FL_AMT, r.START_FL_AMT_USD, r.PAY_REC_AMT, r.PAY_REC_AMT_USD,"
            + " COALESCE(r.DEP_ID, 0) AS DEP_ID FROM dbo.MV_CASH_DR d"
            + " JOIN dbo.MV_CD_RECON r ON r.RECON_ID = (SELECT MAX(x.RECON_ID) FROM dbo.MV_CD_RECON x WHERE x.CASH_DR_ID = d.CASH_DR_ID AND x.TXN_TYPE = @txnType)"
            + " WHERE d.LOC_ID = @locId AND d.BUS_DT = @busDt AND (CASE WHEN @depId = 0 THEN d.DR_STAT = @drStat AND r.DEP_ID IS NULL ELSE r.DEP_ID = @depId END)"
            + " ORDER BY d.CASH_DR_ID";

        public MvDepositDto getMvDepositDto(int depId)
        {
            return QueryOne<MvDepositDto>("SELECT * FROM dbo.MV_DEPOSIT WHERE DEP_ID = @depId", "depId", depId);
        }

        /// <summary>The location's deposits that were made (not discarded), latest first.</summary>
        public List<MvDepositDto> getMadeDeposits(string locId)
        {
            return Query<MvDepositDto>("SELECT * FROM dbo.MV_DEPOSIT WHERE LOC_ID = @locId AND DEP_STAT_IND = 'A' ORDER BY DEP_ID DESC", "locId", locId);
        }

        /// <summary>The drawers of the location's business day in the statuses (none: any); with depId, only those deposited in it.</summary>
        public List<CashDrawerInqVO> getDrawersOfDay(DateTime busDt, string locId, string[] drStats, int depId)
        {
            return Query<CashDrawerInqVO>("SELECT d.CASH_DR_ID, d.USER_ID, d.DR_STAT, d.LAST_UPD_TS FROM dbo.MV_CASH_DR d WHERE d.LOC_ID = @locId AND d.BUS_DT = @busDt"
                + " AND (cardinality(@drStats) = 0 OR d.DR_STAT = ANY(@drStats))"
                + " AND (@depId = 0 OR EXISTS (SELECT 1 FROM dbo.MV_CD_RECON r WHERE r.CASH_DR_ID = d.CASH_DR_ID AND r.DEP_ID = @depId)) ORDER BY d.CASH_DR_ID",
                "locId", locId, "busDt", busDt.Date, "drStats", drStats, "depId", depId);
        }

        /// <summary>The drawers of the business day in status drStat with their latest count of txnType that is not deposited; with depId, those deposited in it.</summary>
        public List<ReconcileCashDrawerVO> getReconciledDrawers(string txnType, string drStat, string locId, DateTime busDt, int depId)
        {
            return Query<ReconcileCashDrawerVO>(SQL_RECONCILED_DRAWERS, "txnType", txnType, "drStat", drStat, "locId", locId, "busDt", busDt.Date, "depId", depId);
        }

        /// <summary>The amounts counted by pay type of a count.</summary>
        public List<MvCdReconPayTypeDto> getCountedAmounts(int reconId)
        {
            return Query<MvCdReconPayTypeDto>("SELECT PAY_TYPE, CURRENCY_TYPE, AMT FROM dbo.MV_CD_RECON_PAY_TYPE WHERE RECON_ID = @reconId", "reconId", reconId);
        }

        /// <summary>The payments of the pay types taken in the drawer cashDrId, the drawers of the counts reconIds or of the deposit depId.</summary>
        public List<CheckDetailVO> getPayments(string[] payTypes, int cashDrId, int[] reconIds, int depId)
        {
            return Query<CheckDetailVO>("SELECT m.PAY_TYPE, m.PAY_REF_NBR, m.PAY_AMT, p.CASH_DR_ID FROM dbo.MV_FIN_PAY p JOIN dbo.MV_FIN_PAY_METHOD m ON m.FIN_TRANS_ID = p.FIN_TRANS_ID"
                + " WHERE m.PAY_TYPE = ANY(@payTypes) AND (@cashDrId > 0 AND p.CASH_DR_ID = @cashDrId OR p.CASH_DR_ID IN (SELECT CASH_DR_ID FROM dbo.MV_CD_RECON"
                + " WHERE RECON_ID = ANY(@reconIds) OR (@depId > 0 AND DEP_ID = @depId))) ORDER BY m.FIN_PAY_METHOD_ID",
                "payTypes", payTypes, "cashDrId", cashDrId, "reconIds", reconIds, "depId", depId);
        }

        /// <summary>A new deposit (its DEP_STAT_SEQ_NBR the next of the location); sets and returns its id.</summary>
        public int insertDeposit(MvDepositDto deposit, string userId)
        {
            deposit.DepId = Convert.ToInt32(Scalar("INSERT INTO dbo.MV_DEPOSIT (LOC_ID, DEP_STAT_SEQ_NBR, BUS_DT, DEPOSIT_DT, SABHRS_ACCOUNTING_DT, END_FL_AMT_CAD, US_END_FL_AMT, DEP_STAT_IND, LAST_UPD_USERID)"
                + " SELECT @LocId, COUNT(*) + 1, @BusDt, @DepositDt, @SabhrsAccountingDt, @EndFlAmtCad, @USEndFlAmt, 'A', @userId FROM dbo.MV_DEPOSIT WHERE LOC_ID = @LocId RETURNING DEP_ID",
                deposit, "userId", userId));
            return deposit.DepId;
        }

        /// <summary>The deposit's dates and floats as adjusted.</summary>
        public void updateDeposit(MvDepositDto deposit, string userId)
        {
            Execute("UPDATE dbo.MV_DEPOSIT SET DEPOSIT_DT = @DepositDt, SABHRS_ACCOUNTING_DT = @SabhrsAccountingDt, END_FL_AMT_CAD = @EndFlAmtCad, US_END_FL_AMT = @USEndFlAmt,"
                + " LAST_UPD_USERID = @userId, LAST_UPD_TS = CURRENT_TIMESTAMP WHERE DEP_ID = @DepId", deposit, "userId", userId);
        }

        /// <summary>The deposit discarded: its drawers' counts are free for another deposit and the drawers reconciled again.</summary>
        public void discardDeposit(int depId, string userId)
        {
            Execute("UPDATE dbo.MV_DEPOSIT SET DEP_STAT_IND = 'D', LAST_UPD_USERID = @userId, LAST_UPD_TS = CURRENT_TIMESTAMP WHERE DEP_ID = @depId", "depId", depId, "userId", userId);
            Execute("UPDATE dbo.MV_CASH_DR SET DR_STAT = 'R', LAST_UPD_USERID = @userId, LAST_UPD_TS = CURRENT_TIMESTAMP WHERE CASH_DR_ID IN (SELECT CASH_DR_ID FROM dbo.MV_CD_RECON WHERE DEP_ID = @depId)",
                "depId", depId, "userId", userId);
            Execute("UPDATE dbo.MV_CD_RECON SET DEP_ID = NULL WHERE DEP_ID = @depId", "depId", depId);
        }

        /// <summary>The drawer's count goes into the deposit and the drawer is closed.</summary>
        public void depositDrawer(int depId, int reconId, string userId)
        {
            Execute("UPDATE dbo.MV_CD_RECON SET DEP_ID = @depId WHERE RECON_ID = @reconId", "depId", depId, "reconId", reconId);
            Execute("UPDATE dbo.MV_CASH_DR SET DR_STAT = 'C', LAST_UPD_USERID = @userId, LAST_UPD_TS = CURRENT_TIMESTAMP WHERE CASH_DR_ID = (SELECT CASH_DR_ID FROM dbo.MV_CD_RECON WHERE RECON_ID = @reconId)",
                "reconId", reconId, "userId", userId);
        }

        public void addComment(int cashDrId, int reconId, string commentTxt, string userId)
        {
            Execute("INSERT INTO dbo.MV_CD_COMMENT (CASH_DR_ID, RECON_ID, COMMENT_TXT, LAST_UPD_USERID) VALUES (@cashDrId, @reconId, @commentTxt, @userId)",
                "cashDrId", cashDrId, "reconId", reconId, "commentTxt", commentTxt, "userId", userId);
        }

        /// <summary>The deposit's pay types and bills replaced by these.</summary>
        public void saveAmounts(int depId, List<MvDepositPayTypeDto> payTypes, List<MvDepoDenominationDto> denominations)
        {
            Execute("DELETE FROM dbo.MV_DEPOSIT_PAY_TYPE WHERE DEP_ID = @depId", "depId", depId);
            Execute("DELETE FROM dbo.MV_DEPO_DENOMINATION WHERE DEP_ID = @depId", "depId", depId);
            foreach (MvDepositPayTypeDto payType in payTypes)
                Execute("INSERT INTO dbo.MV_DEPOSIT_PAY_TYPE (DEP_ID, PAY_TYPE, CURR_TYPE, TOTAL_DEPOSIT_AMT_CAD, TOTAL_DEPOSIT_AMT_USD, TOTAL_RECON_AMT_CAD, TOTAL_RECON_AMT_USD)"
                    + " VALUES (@depId, @PayType, @CurrType, @TotalDepositAmtCad, @TotalDepositAmtUsd, @TotalReconAmtCad, @TotalReconAmtUsd)", payType, "depId", depId);
            foreach (MvDepoDenominationDto denomination in denominations)
                Execute("INSERT INTO dbo.MV_DEPO_DENOMINATION (DEP_ID, CURR_TYPE, BILL_COIN, BILL_CNT) VALUES (@depId, @CurrType, @BillCoin, @BillCnt)", denomination, "depId", depId);
        }
    }
}
