using Utility.Standard.Dto.Enterprise;

namespace GenServiceLayer.service
{
    public interface CartService
    {
        /// <summary>The cart row of the invoice; null when it is in no cart.</summary>
        MvCartInvPayDto getMvCartInvPayDtobyInvId(int invoiceNbr);
    }
}
