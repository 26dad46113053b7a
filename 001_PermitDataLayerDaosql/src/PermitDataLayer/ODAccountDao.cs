using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao
{
    /// <summary>
    /// The permit (O/O) accounts, coo.MCS_PERMIT_ACCOUNT.
    /// </summary>
    public interface ODAccountDao
    {
        ODAccountDto getODAccountDtoByAccountNbr(int accountNbr);
    }
}
