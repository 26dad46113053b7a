/*
 * Hands an edited cart directly to the cart DAO to be stored. Nothing is checked or changed on the
 * way.
 */
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Dto.Enterprise;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    public class CartCommandService : ICartCommandService
    {
        private readonly MvCartDao _MvCartDao;

        public CartCommandService(MvCartDao mvCartDao)
        {
            _MvCartDao = mvCartDao;
        }

        public void updateMvCartDto(MvCartDto dto)
        {
            _MvCartDao.updateMvCartDto(dto);
        }
    }
}
