using GenUtil.Dto.OO;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public class AccountServiceImpl : AccountService
    {
        public ODAccountDto getODAccountDtoByAccountNbr(int accountNbr)
        {
            return odowDaoFactory.getODAccountDao().getODAccountDtoByAccountNbr(accountNbr);
        }
    }
}
