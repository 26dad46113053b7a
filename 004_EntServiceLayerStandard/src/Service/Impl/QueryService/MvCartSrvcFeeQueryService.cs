/*
 * Returns the service fees of one cart by handing the cart id to CartDao.getCartSrvcFees.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.IQuery;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class MvCartSrvcFeeQueryService : IMvCartSrvcFeeQueryService
    {
        private readonly CartDao _dao;

        public MvCartSrvcFeeQueryService(CartDao dao)
        {
            _dao = dao;
        }

        public List<MvCartSrvcFeeDto> getMvCartSrvcFeesBycartIds(int cartId)
        {
            return _dao.getCartSrvcFees(cartId);
        }
    }
}
