/*
 * Three read-only lookups that hand the account number and a history key to the account DAO and
 * return its result as is; fetchHistAccounts keys by history entry uid, the other two by account
 * version uid.
 */
using GenUtil.Dto.OO;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public partial class AccountServiceImpl
    {
        public ODAccountHistDto fetchHistAccounts(int accountNbr, int uid)
        {
            return odowDaoFactory.getODAccountDao().getODAccountHistDto(accountNbr, uid);
        }

        public ODAccountHistDto fetchHistAccountsByAccUid(int accountNbr, int accountUid)
        {
            return odowDaoFactory.getODAccountDao().getODAccountHistDtoByAccountUid(accountNbr, accountUid);
        }

        public ODAccountDto getAccountHistDetailForInquiry(int accountNbr, int accountUid)
        {
            return odowDaoFactory.getODAccountDao().getPreviousHistODAccountDto(accountNbr, accountUid);
        }
    }
}
