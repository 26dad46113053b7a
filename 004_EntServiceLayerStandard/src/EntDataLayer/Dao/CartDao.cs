using System.Collections.Generic;
using System.Linq;
using Utility.Standard.Dto.Enterprise;

namespace EntDataLayer.Standard.Dao
{
    /// <summary>The carts (dbo.MV_CART) paid in drawers, the invoices paid in a cart (dbo.MV_INV_PAY) and its IFTA and fuel tax fees (dbo.MV_CART_SRVC_FEE).</summary>
    public class CartDao : BasicDao
    {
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

        /// <summary>The payment of the invoice (the first, when paid in parts), or null.</summary>
        public MvInvPayDto getInvPayByInvId(int invId)
        {
            return query("SELECT INV_ID, FIN_TRANS_ID FROM dbo.MV_INV_PAY WHERE INV_ID = @INV_ID ORDER BY FIN_TRANS_ID", r => new MvInvPayDto
            {
                InvId = get<int>(r, "INV_ID"),
                FinTransId = get<int>(r, "FIN_TRANS_ID"),
            }, "INV_ID", invId).FirstOrDefault();
        }

        public List<MvCartSrvcFeeDto> getCartSrvcFees(int cartId)
        {
            return query("SELECT INV_ID, SRVC_TRANS_ID, SRVC_TRANS_FEE_NM, SRVC_TRANS_GL_CD, FEE_M FROM dbo.MV_CART_SRVC_FEE WHERE CART_ID = @CART_ID", r => new MvCartSrvcFeeDto
            {
                InvId = get<int>(r, "INV_ID"),
                SrvcTransId = get<long>(r, "SRVC_TRANS_ID"),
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
