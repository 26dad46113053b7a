/*
 * Looks up the cart row of an invoice by passing the invoice number straight to the cart DAO from
 * GenDaoFactory.
 */
using GenDataLayer.Dao;
using Utility.Standard.Dto.Enterprise;

namespace GenServiceLayer.service.Impl
{
    public class CartServiceImpl : CartService
    {
        public MvCartInvPayDto getMvCartInvPayDtobyInvId(int invoiceNbr)
        {
            return GenDaoFactory.getMvCartDao().getMvCartInvPayDtobyInvId(invoiceNbr);
        }
    }
}
