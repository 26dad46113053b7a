/*
 * Lists an account's permit addresses, either the current ones or those as at an account history
 * entry's address set, by passing through to the address DAO.
 */
using System.Collections.Generic;
using GenUtil.Dto.OO;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public partial class McsPermitAddrServiceImpl : McsPermitAddrService
    {
        public List<McsPermitAddrDto> getMcsPermitAddrDtosByAccountNbr(int accountNbr)
        {
            return odowDaoFactory.getMcsPermitAddrDao().getMcsPermitAddrDtosByAccountNbr(accountNbr);
        }

        public List<McsPermitAddrDto> getAddressDetail(int accountNbr, int permitClientAddrUid)
        {
            // The address set is chosen by the DAO from permitClientAddrUid. No selection happens
            // here.
            return odowDaoFactory.getMcsPermitAddrDao().getAddressDetail(accountNbr, permitClientAddrUid);
        }
    }
}
