/*
 * Declares the permit contact lookups: an account's contacts, by number and uid, or one contact by
 * its uid.
 */
using System.Collections.Generic;
using GenUtil.Dto.OO;

namespace PermitServiceLayer.Service
{
    public interface McsPermitContactsService
    {
        List<McsPermitContactsDto> getMcsPermitContactsDtoByAccountUid(int accountNbr, int accountUid);

        McsPermitContactsDto getMcsPermitContactsDtoByContactUid(int contactUid);
    }
}
