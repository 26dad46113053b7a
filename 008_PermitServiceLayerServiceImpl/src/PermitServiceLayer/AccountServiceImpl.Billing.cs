/*
 * Returns the current account when its AccountUID matches the asked version, else falls back to
 * the history row for that version, also when no current account exists.
 */
using GenUtil.Dto.OO;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public partial class AccountServiceImpl
    {
        public ODAccountDto getODAccountDtoByAccountNbrUid(int accountNbr, int accountUid)
        {
            ODAccountDto account = odowDaoFactory.getODAccountDao().getODAccountDtoByAccountNbr(accountNbr);
            return account != null && account.AccountUID == accountUid ? account : odowDaoFactory.getODAccountDao().getHistODAccountDto(accountNbr, accountUid);
        }
    }
}
