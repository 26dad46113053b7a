/*
 * Read-only lookups of carts and their invoice payments, each delegating directly to CartDao,
 * MvCartDao or MvCartInvPayDao.
 */
using System.Collections.Generic;
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class CartQueryService : ICartQueryService
    {
        private readonly CartDao _cartDao;
        private readonly MvCartDao _MvCartDao;
        private readonly MvCartInvPayDao _MvCartInvPayDao;

        public CartQueryService(CartDao cartDao, MvCartDao mvCartDao, MvCartInvPayDao mvCartInvPayDao)
        {
            _cartDao = cartDao;
            _MvCartDao = mvCartDao;
            _MvCartInvPayDao = mvCartInvPayDao;
        }

        public MvCartDto getMvCartDto(int cartId)
        {
            return _MvCartDao.getMvCartDto(cartId);
        }

        public List<MvCartDto> getCartsByCashDrIds(List<int> cashDrIds)
        {
            // cashDrIds must not be null, because List.ToArray is called on it to build the array
            // the DAO takes.
            return _cartDao.getCartsByCashDrIds(cashDrIds.ToArray());
        }

        /// <summary>
        /// Both ids are passed to the DAO unchanged; which rows match is decided there.
        /// </summary>
        public List<MvCartInvPayDto> getMvCartInvPayDtosbyCartIdOrInvId(int cartId, int invId)
        {
            return _MvCartInvPayDao.getMvCartInvPayDtos(cartId, invId);
        }

        public MvInvPayDto getMvInvPayDtoByInvId(int invId)
        {
            // Reads through CartDao rather than MvCartInvPayDao and returns that DAO's single
            // invoice payment for the invoice id.
            return _cartDao.getInvPayByInvId(invId);
        }

        public List<MvInvPayDto> getInvPayDtosGivenCartId(int cartId)
        {
            return _cartDao.getInvPays(cartId);
        }
    }
}
