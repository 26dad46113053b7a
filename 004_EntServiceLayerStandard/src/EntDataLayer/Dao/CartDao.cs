using System.Collections.Generic;
using System.Linq;
using Utility.Standard.Dto.Enterprise;

namespace EntDataLayer.Standard.Dao
{
    /// <summary>dbo.MV_CART with the invoices paid in it (dbo.MV_INV_PAY) and its IFTA and fuel tax fees (dbo.MV_CART_SRVC_FEE).</summary>
    public class CartDao : BasicDao
    {
        public MvCartDto getCart(int cartId)
        {
            return query("SELECT CART_ID, PAYER_CAN FROM dbo.MV_CART WHERE CART_ID = @CART_ID", toCart, "CART_ID", cartId).FirstOrDefault();
        }

        public List<MvCartDto> getCartsByCashDrIds(int[] cashDrIds)
        {
            return query("SELECT DISTINCT c.CART_ID, c.PAYER_CAN FROM dbo.MV_CART c JOIN dbo.MV_INV_PAY i ON i.CART_ID = c.CART_ID"
                         + " JOIN dbo.MV_FIN_PAY p ON p.FIN_TRANS_ID = i.FIN_TRANS_ID WHERE p.CASH_DR_ID = ANY(@CASH_DR_IDS) ORDER BY c.CART_ID",
                toCart, "CASH_DR_IDS", cashDrIds);
        }

        /// <summary>The cart's paid invoices (a row of dbo.MV_INV_PAY is a paid invoice).</summary>
        public List<MvInvPayDto> getInvPays(int cartId)
        {
            return query("SELECT INV_ID, FIN_TRANS_ID FROM dbo.MV_INV_PAY WHERE CART_ID = @CART_ID ORDER BY INV_ID", r => new MvInvPayDto
            {
                InvId = get<int>(r, "INV_ID"),
                FinTransId = get<int>(r, "FIN_TRANS_ID"),
            }, "CART_ID", cartId);
        }

        public List<MvCartSrvcFeeDto> getCartSrvcFees(int cartId)
        {
            return query("SELECT INVOICE_NBR, SRVC_TRANS_FEE_NM, SRVC_TRANS_GL_CD, FEE_M FROM dbo.MV_CART_SRVC_FEE WHERE CART_ID = @CART_ID", r => new MvCartSrvcFeeDto
            {
                InvId = get<int>(r, "INVOICE_NBR"),
                SrvcTransFeeNm = get<string>(r, "SRVC_TRANS_FEE_NM"),
                SrvcTransGlCd = get<string>(r, "SRVC_TRANS_GL_CD"),
                FeeM = get<decimal>(r, "FEE_M"),
            }, "CART_ID", cartId);
        }

        private static MvCartDto toCart(System.Data.IDataRecord r)
        {
            return new MvCartDto { CartId = get<int>(r, "CART_ID"), PayerCan = get<int>(r, "PAYER_CAN") };
        }
    }
}
