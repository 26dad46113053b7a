using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace EntDataLayer.Standard.Dao
{
    /// <summary>Payments (dbo.MV_FIN_PAY), their pay types (dbo.MV_FIN_PAY_METHOD) and the credit invoices used (dbo.MV_CUST_CR_ESCROW).</summary>
    public class MvFinPayDao : DaoBase
    {
        private const string SQL_METHODS =
            "SELECT m.FIN_TRANS_ID, m.PAY_TYPE, t.PAY_TYPE_DESC AS PAYMENT_TYPE, m.PAY_REF_NBR, m.PAY_AMT FROM dbo.MV_FIN_PAY_METHOD m JOIN dbo.CD_PAY_TYPE t ON t.PAY_TYPE = m.PAY_TYPE";

        public MvFinPayDto getMvFinPayDtoByPayRefId(string payRefId)
        {
            return QueryOne<MvFinPayDto>("SELECT * FROM dbo.MV_FIN_PAY WHERE PAY_REF_ID = @payRefId ORDER BY FIN_TRANS_ID DESC", "payRefId", payRefId);
        }

        /// <summary>Sets the new row's FinTransId.</summary>
        public void insertMvFinPayDto(MvFinPayDto dto)
        {
            dto.FinTransId = (int)Scalar("INSERT INTO dbo.MV_FIN_PAY (PAY_REF_ID, PAY_CAN, ESCROW_NBR, CASH_DR_ID, SESSION_NBR, SRVC_TRANS_ID, LAST_UPD_USERID) " +
                "VALUES (@PayRefId, @PayCan, @EscrowNbr, @CashDrId, @SessionNbr, @SrvcTransId, @LastUpdUserid) RETURNING FIN_TRANS_ID", dto);
        }

        public void updateMvFinPayDto(MvFinPayDto dto)
        {
            Execute("UPDATE dbo.MV_FIN_PAY SET ESCROW_NBR = @EscrowNbr, LAST_UPD_USERID = @LastUpdUserid, LAST_UPD_TS = CURRENT_TIMESTAMP WHERE FIN_TRANS_ID = @FinTransId", dto);
        }

        /// <summary>The payment with the day it was taken (FinPayDt), or null.</summary>
        public MvFinPayDto getFinPay(int finTransId)
        {
            return QueryOne<MvFinPayDto>("SELECT FIN_TRANS_ID, CASH_DR_ID, PAY_DT AS FIN_PAY_DT FROM dbo.MV_FIN_PAY WHERE FIN_TRANS_ID = @finTransId", "finTransId", finTransId);
        }

        /// <summary>The pay types of the payment in their order, with their descriptions (PaymentType).</summary>
        public List<MvFinPayMethodDto> getMethods(int finTransId)
        {
            return Query<MvFinPayMethodDto>(SQL_METHODS + " WHERE m.FIN_TRANS_ID = @finTransId ORDER BY t.PRIORITY_ORDER", "finTransId", finTransId);
        }

        /// <summary>The pay types of all the payments of the cart's invoices.</summary>
        public List<MvFinPayMethodDto> getCartMethods(int cartId)
        {
            return Query<MvFinPayMethodDto>(SQL_METHODS + " WHERE m.FIN_TRANS_ID IN (SELECT FIN_TRANS_ID FROM dbo.MV_INV_PAY WHERE CART_ID = @cartId) ORDER BY m.FIN_TRANS_ID, t.PRIORITY_ORDER",
                "cartId", cartId);
        }

        /// <summary>The customer's credit before and after the invoice used it, latest first.</summary>
        public List<MvCustCrEscrowDto> getEscrows(int invoiceNo)
        {
            return Query<MvCustCrEscrowDto>("SELECT CR_AMT_PREV, CR_AMT_CUR FROM dbo.MV_CUST_CR_ESCROW WHERE INVOICE_ID = @invoiceNo ORDER BY ESCROW_NBR DESC", "invoiceNo", invoiceNo);
        }
    }
}
