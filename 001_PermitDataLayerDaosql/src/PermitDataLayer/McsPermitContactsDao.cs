using System.Collections.Generic;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao
{
    /// <summary>
    /// The contacts of the permit accounts, coo.MCS_PERMIT_CONTACTS.
    /// </summary>
    public interface McsPermitContactsDao
    {
        List<McsPermitContactsDto> getMcsPermitContactsDtoByAccountUid(int accountNbr, int accountUid);

        McsPermitContactsDto getMcsPermitContactsDtoByContactUid(int contactUid);
    }
}
