using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao
{
    /// <summary>
    /// The permit (O/O) accounts, coo.MCS_PERMIT_ACCOUNT, and their business clients, dbo.MCS_BUS_CLIENT.
    /// </summary>
    public interface ODAccountDao
    {
        ODAccountDto getODAccountDtoByAccountNbr(int accountNbr);

        /// <summary>The account with its current business client (the newest UID1 of the CAN); null when none.</summary>
        ODAccountDto getAccountDetailsByAccountNbr(int accountNbr);

        /// <summary>
        /// The account as kept in its history (coo.MCS_PERMIT_ACCOUNT_HIST) at version accountUid; null when none.
        /// </summary>
        ODAccountDto getHistODAccountDto(int accountNbr, int accountUid);

        /// <summary>The newest history version of the account older than accountUid; null when none.</summary>
        ODAccountDto getPreviousHistODAccountDto(int accountNbr, int accountUid);

        /// <summary>The history entry histUid of the account; null when none.</summary>
        ODAccountHistDto getODAccountHistDto(int accountNbr, int histUid);

        /// <summary>The newest history entry of the account's version accountUid; null when none.</summary>
        ODAccountHistDto getODAccountHistDtoByAccountUid(int accountNbr, int accountUid);
    }
}
