using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao
{
    /// <summary>
    /// The permits' contacts (coo.MCS_PERMIT_CONTACTS).
    /// </summary>
    public interface McsPermitContactsDao
    {
        /// <summary>The contact; null when none.</summary>
        McsPermitContactsDto getMcsPermitContactsDtoByContactUid(int contactUid);
    }
}
