/*
 * Lists an account's service providers, either the current ones or those as at a history entry's
 * reporting uid, by forwarding to the service provider DAO.
 */
using System.Collections.Generic;
using GenUtil.Dto.OO;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public class McsPermitSrvcProviderServiceImpl : McsPermitSrvcProviderService
    {
        public List<McsPermitSrvcProviderDto> getMcsPermitSrvcProviderDtosByAccountNbr(int accountNbr)
        {
            return odowDaoFactory.getMcsPermitSrvcProviderDao().getMcsPermitSrvcProviderDtosByAccountNbr(accountNbr);
        }

        public List<McsPermitSrvcProviderDto> getMcsPermitSrvcProviderDtosByReportUid(int accountNbr, int permitReportUid)
        {
            // Both the account number and the report uid go to the DAO, and no filtering happens
            // here.
            return odowDaoFactory.getMcsPermitSrvcProviderDao().getMcsPermitSrvcProviderDtosByReportUid(accountNbr, permitReportUid);
        }
    }
}
