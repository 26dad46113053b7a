using System;
using System.Collections.Generic;
using System.Linq;
using Utility.Standard.Dto.Enterprise;

namespace EntDataLayer.Standard.Dao
{
    /// <summary>Payments (dbo.MV_FIN_PAY), their pay types (dbo.MV_FIN_PAY_METHOD) and the credit invoices used (dbo.MV_CUST_CR_ESCROW).</summary>
    public class MvFinPayDao : BasicDao
    {
        private const string SQL_METHODS =
            "SELECT m.PAY_TYPE, t.PAY_TYPE_DESC, m.PAY_REF_NBR, m.AMT FROM dbo.MV_FIN_PAY_METHOD m JOIN dbo.CD_PAY_TYPE t ON t.PAY_TYPE = m.PAY_TYPE";

        public MvFinPayDto getFinPay(int finTransId)
        {
            return query("SELECT FIN_TRANS_ID, CASH_DR_ID, PAY_DT FROM dbo.MV_FIN_PAY WHERE FIN_TRANS_ID = @FIN_TRANS_ID", r => new MvFinPayDto
            {
                FinTransId = get<int>(r, "FIN_TRANS_ID"),
                CashDrId = get<int>(r, "CASH_DR_ID"),
                FinPayDt = get<DateTime>(r, "PAY_DT"),
            }, "FIN_TRANS_ID", finTransId).FirstOrDefault();
        }

        public List<MvFinPayMethodDto> getMethods(int finTransId)
        {
            return query(SQL_METHODS + " WHERE m.FIN_TRANS_ID = @FIN_TRANS_ID ORDER BY t.PRIORITY_ORDER", toMethod, "FIN_TRANS_ID", finTransId);
        }

        public List<MvFinPayMethodDto> getCartMethods(int cartId)
        {
            return query(SQL_METHODS + " WHERE m.FIN_TRANS_ID IN (SELECT FIN_TRANS_ID FROM dbo.MV_INV_PAY WHERE CART_ID = @CART_ID) ORDER BY m.FIN_TRANS_ID, t.PRIORITY_ORDER",
                toMethod, "CART_ID", cartId);
        }

        public List<MvCustCrEscrowDto> getEscrows(int invId)
        {
            return query("SELECT CR_AMT_PREV, CR_AMT_CUR FROM dbo.MV_CUST_CR_ESCROW WHERE INV_ID = @INV_ID ORDER BY ESCROW_ID DESC", r => new MvCustCrEscrowDto
            {
                CrAmtPrev = get<decimal>(r, "CR_AMT_PREV"),
                CrAmtCur = get<decimal>(r, "CR_AMT_CUR"),
            }, "INV_ID", invId);
        }

        private static MvFinPayMethodDto toMethod(System.Data.IDataRecord r)
        {
            return new MvFinPayMethodDto
            {
                PayType = get<string>(r, "PAY_TYPE"),
                PaymentType = get<string>(r, "PAY_TYPE_DESC"),
                PayRefNbr = get<string>(r, "PAY_REF_NBR"),
                PayAmt = get<decimal>(r, "AMT"),
            };
        }
    }
}
