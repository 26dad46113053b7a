/*
 * Returns the pilot vehicle drivers of an account by passing the account number to the pilot DAO.
 */
using System.Collections.Generic;
using GenUtil.Dto.OO;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public class PermitPilotServiceImpl : PermitPilotService
    {
        public List<McsPermitPilotDriverDto> getDriversByAccount(int accountNbr)
        {
            return odowDaoFactory.getPermitPilotDao().getDriversByAccount(accountNbr);
        }
    }
}
