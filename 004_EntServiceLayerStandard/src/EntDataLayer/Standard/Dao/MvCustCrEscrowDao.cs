using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace EntDataLayer.Standard.Dao
{
    /// <summary>Customers' credit, prepaid and escrow balances (MV_CUST_CR_ESCROW): the newest row of a pay type holds the balance.</summary>
    public class MvCustCrEscrowDao : DaoBase
    {
        private const string SQL_COLUMNS = "CAN, APP_TYPE, ESCROW_PAY_TYPE, ESCROW_STAT_IND, ESCROW_REASON, REFUND_IND, CR_AMT_PREV, CR_AMT_CUR, FIN_TRANS_ID, INVOICE_ID, CART_ID, " +
            "SESSION_NBR, SRVC_TRANS_ID, PRE_PAY_SESSION_ID, TRANS_DT, WORKSTATION_ID, CREATE_TS, CREATE_USERID, LAST_UPD_TS, LAST_UPD_USERID";

        /// <summary>
        /// The newest row of each of the pay types of the customer, when it has the status and one of the
        /// program areas (and, when sessions are given, one of the sessions).
        /// </summary>
        public List<MvCustCrEscrowDto> getMaxAvailableProcessedCustCrEscrowDtoList(int payerCan, List<string> programAreas, List<int> sessionNbrs, List<string> payTypes,
            string statusInd, bool isMaxRow, bool isProcessed)
        {
            return Query<MvCustCrEscrowDto>("SELECT * FROM dbo.MV_CUST_CR_ESCROW e WHERE CAN = @can AND ESCROW_PAY_TYPE = ANY(@payTypes) AND ESCROW_STAT_IND = @statusInd " +
                "AND APP_TYPE = ANY(@programAreas) AND (cardinality(@sessionNbrs) = 0 OR SESSION_NBR = ANY(@sessionNbrs)) " +
                "AND ESCROW_NBR = (SELECT MAX(ESCROW_NBR) FROM dbo.MV_CUST_CR_ESCROW m WHERE m.CAN = e.CAN AND m.ESCROW_PAY_TYPE = e.ESCROW_PAY_TYPE)",
                "can", payerCan, "payTypes", payTypes.ToArray(), "statusInd", statusInd, "programAreas", programAreas.ToArray(), "sessionNbrs", sessionNbrs.ToArray());
        }

        /// <summary>The customer's newest available row with a balance below zero.</summary>
        public MvCustCrEscrowDto getNegativeAvlBalForAudit(int payCan)
        {
            return QueryOne<MvCustCrEscrowDto>("SELECT * FROM dbo.MV_CUST_CR_ESCROW WHERE CAN = @can AND ESCROW_STAT_IND = 'AVL' AND CR_AMT_CUR < 0 ORDER BY ESCROW_NBR DESC", "can", payCan);
        }

        /// <summary>Adds the row as a new one (a new EscrowNbr).</summary>
        public void insertMvCustCrEscrowDto(MvCustCrEscrowDto dto)
        {
            dto.EscrowNbr = (int)Scalar("INSERT INTO dbo.MV_CUST_CR_ESCROW (" + SQL_COLUMNS + ") VALUES (@Can, @AppType, @EscrowPayType, @EscrowStatInd, @EscrowReason, @RefundInd, " +
                "@CrAmtPrev, @CrAmtCur, @FinTransId, @InvoiceId, @CartId, @SessionNbr, @SrvcTransId, @PrePaySessionId, @TransDt, @WorkstationId, @CreateTs, @CreateUserid, @LastUpdTs, @LastUpdUserid) " +
                "RETURNING ESCROW_NBR", dto);
        }

        /// <summary>Sets the row's status and payment; 0 rows when its balance is below the amount.</summary>
        public int updateMvCustCrEscrowDtobyCrAmtCurr(MvCustCrEscrowDto dto, decimal amount)
        {
            return Execute("UPDATE dbo.MV_CUST_CR_ESCROW SET ESCROW_STAT_IND = @EscrowStatInd, APP_TYPE = @AppType, ESCROW_PAY_TYPE = @EscrowPayType, FIN_TRANS_ID = @FinTransId, " +
                "SESSION_NBR = @SessionNbr, SRVC_TRANS_ID = @SrvcTransId, LAST_UPD_TS = @LastUpdTs, LAST_UPD_USERID = @LastUpdUserid WHERE ESCROW_NBR = @EscrowNbr AND CR_AMT_CUR >= @amount",
                dto, "amount", amount);
        }
    }
}
