using GenUtil.Dto.OO;

namespace PermitServiceLayer.Service
{
    public partial interface AccountService
    {
        /// <summary>The account as at the address version (ACCOUNT_UID) a permit was issued to, from its history when it is not the current one; null when none.</summary>
        ODAccountDto getODAccountDtoByAccountNbrUid(int accountNbr, int accountUid);
    }
}
