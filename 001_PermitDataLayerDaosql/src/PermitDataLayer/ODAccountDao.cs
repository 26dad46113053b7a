using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao
{
    /// <summary>
    /// The permit accounts (their business clients, dbo.MCS_BUS_CLIENT).
    /// </summary>
    public interface ODAccountDao
    {
        /// <summary>The account with its current business client (the newest UID1 of the CAN); null when none.</summary>
        ODAccountDto getAccountDetailsByAccountNbr(int accountNbr);
    }
}
