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
    }
}
