using GenUtil.Dto.OO;

namespace PermitServiceLayer.Service
{
    public interface McsPermitContactsService
    {
        /// <summary>The contact; null when none.</summary>
        McsPermitContactsDto getMcsPermitContactsDtoByContactUid(int contactUid);
    }
}
