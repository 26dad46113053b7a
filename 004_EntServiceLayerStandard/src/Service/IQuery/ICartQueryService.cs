using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace EntServiceLayer.Standard.Service.IQuery
{
    /// <summary>Carts of paid invoices.</summary>
    public interface ICartQueryService
    {
        MvCartDto getMvCartDto(int cartId);

        /// <summary>The carts paid in the drawers.</summary>
        List<MvCartDto> getCartsByCashDrIds(List<int> cashDrIds);

        List<MvCartInvPayDto> getMvCartInvPayDtosbyCartIdOrInvId(int cartId, int invId);

        MvInvPayDto getMvInvPayDtoByInvId(int invId);

        /// <summary>The invoices paid in the cart.</summary>
        List<MvInvPayDto> getInvPayDtosGivenCartId(int cartId);
    }
}
