using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace EntDataLayer.Standard.Dao
{
    /// <summary>The invoices of carts (MV_CART_INV_PAY).</summary>
    public class MvCartInvPayDao : DaoBase
    {
        private const string SQL_SELECT = "SELECT CART_ID, INVOICE_NBR AS INV_ID, PRIORITY_ID, CART_PAY_AMT_CAD, CART_PAY_AMT_USD FROM dbo.MV_CART_INV_PAY ";

        /// <summary>The invoice's first cart.</summary>
        public MvCartInvPayDto getMvCartInvPayDtobyInvId(int invId)
        {
            return QueryOne<MvCartInvPayDto>(SQL_SELECT + "WHERE INVOICE_NBR = @invId ORDER BY CART_ID", "invId", invId);
        }

        /// <summary>The invoice's newest cart.</summary>
        public MvCartInvPayDto getMvCartInvPayDtobyInvIdAndMaxCartId(int invId)
        {
            return QueryOne<MvCartInvPayDto>(SQL_SELECT + "WHERE INVOICE_NBR = @invId ORDER BY CART_ID DESC", "invId", invId);
        }

        /// <summary>The invoices of the cart, or the carts of the invoice.</summary>
        public List<MvCartInvPayDto> getMvCartInvPayDtos(int cartId, int invId)
        {
            return Query<MvCartInvPayDto>(SQL_SELECT + "WHERE CART_ID = @cartId OR INVOICE_NBR = @invId", "cartId", cartId, "invId", invId);
        }
    }
}
