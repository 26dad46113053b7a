using GenUtil.Dto.OO;

namespace PermitServiceLayer.Service
{
    public interface AccountService
    {
        /// <summary>The permit account; null when there is none.</summary>
        ODAccountDto getODAccountDtoByAccountNbr(int accountNbr);
    }
}
