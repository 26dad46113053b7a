using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace EntServiceLayer.Standard.Service.IQuery
{
    public interface ICartQueryService
    {
        MvCartDto getMvCartDto(int cartId);
        List<MvCartInvPayDto> getMvCartInvPayDtosbyCartIdOrInvId(int cartId, int invId);
    }
}
