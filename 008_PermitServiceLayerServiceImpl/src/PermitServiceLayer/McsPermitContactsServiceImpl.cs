/*
 * Implements the contact lookups by forwarding both calls to the contacts DAO. The arguments go
 * unchanged, and the results come back just as the DAO returns them.
 */
using System.Collections.Generic;
using GenUtil.Dto.OO;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public class McsPermitContactsServiceImpl : McsPermitContactsService
    {
        public List<McsPermitContactsDto> getMcsPermitContactsDtoByAccountUid(int accountNbr, int accountUid)
        {
            return odowDaoFactory.getMcsPermitContactsDao().getMcsPermitContactsDtoByAccountUid(accountNbr, accountUid);
        }

        public McsPermitContactsDto getMcsPermitContactsDtoByContactUid(int contactUid)
        {
            // Whatever the DAO returns for an unknown contact uid is passed back unchanged.
            return odowDaoFactory.getMcsPermitContactsDao().getMcsPermitContactsDtoByContactUid(contactUid);
        }
    }
}
