using GenUtil.Dto.OO;

namespace PermitServiceLayer.Service
{
    public partial interface AccountService
    {
        /// <summary>The account's history entry uid; null when none.</summary>
        ODAccountHistDto fetchHistAccounts(int accountNbr, int uid);

        /// <summary>The history entry of the account's version accountUid; null when none.</summary>
        ODAccountHistDto fetchHistAccountsByAccUid(int accountNbr, int accountUid);

        /// <summary>
        /// The account as at its history entry before version accountUid, to mark what changed since;
        /// null when the version has no earlier entry.
        /// </summary>
        ODAccountDto getAccountHistDetailForInquiry(int accountNbr, int accountUid);
    }
}
