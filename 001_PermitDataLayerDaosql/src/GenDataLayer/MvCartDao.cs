using Utility.Standard.Dto.Enterprise;

namespace GenDataLayer.Dao
{
    /// <summary>Enterprise carts (dbo.MV_CART) and the invoices in them (dbo.MV_CART_INV_PAY).</summary>
    public interface MvCartDao
    {
        /// <summary>The cart row of the invoice; null when it is in no cart.</summary>
        MvCartInvPayDto getMvCartInvPayDtobyInvId(int invoiceNbr);

        /// <summary>Opens a cart for the payer with the invoice and its amount due; gives the cart id.</summary>
        int addToNewCart(int payerCan, int invoiceNbr, decimal amountCad);
    }
}
