using System.Collections.Generic;
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class CartQueryService : ICartQueryService
    {
        private readonly MvCartDao _MvCartDao;
        private readonly MvCartInvPayDao _MvCartInvPayDao;

        public CartQueryService(MvCartDao mvCartDao, MvCartInvPayDao mvCartInvPayDao)
        {
            _MvCartDao = mvCartDao;
            _MvCartInvPayDao = mvCartInvPayDao;
        }

        public MvCartDto getMvCartDto(int cartId)
        {
            return _MvCartDao.getMvCartDto(cartId);
        }

        public List<MvCartInvPayDto> getMvCartInvPayDtosbyCartIdOrInvId(int cartId, int invId)
        {
            return _MvCartInvPayDao.getMvCartInvPayDtos(cartId, invId);
        }
    }
}
