/*
 * Hands the request for loadable special conditions straight to the special condition DAO, with no
 * filtering of its own.
 */
using System.Collections.Generic;
using GenUtil.Dto.OO.Vo;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public partial class SpecialConditionServiceImpl
    {
        public List<PermitConditionsDtoVo> GetMcsPermitConditionsDtosForLoad()
        {
            return odowDaoFactory.getSpecialConditionDao().getMcsPermitConditionsForLoad();
        }
    }
}
