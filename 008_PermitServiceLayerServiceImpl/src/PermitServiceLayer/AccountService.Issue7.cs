using GenUtil.Dto.OO;

namespace PermitServiceLayer.Service
{
    public partial interface AccountService
    {
        /// <summary>The account as at the address version (ACCOUNT_UID) a permit was issued to; null when it is not that version.</summary>
        ODAccountDto getODAccountDtoByAccountNbrUid(int accountNbr, int accountUid);
    }
}
