using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.IQuery;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class CartQueryService : ICartQueryService
    {
        private readonly CartDao _dao;

        public CartQueryService(CartDao dao)
        {
            _dao = dao;
        }

        public MvCartDto getMvCartDto(int cartId)
        {
            return _dao.getCart(cartId);
        }

        public List<MvCartDto> getCartsByCashDrIds(List<int> cashDrIds)
        {
            return _dao.getCartsByCashDrIds(cashDrIds.ToArray());
        }
    }
}
