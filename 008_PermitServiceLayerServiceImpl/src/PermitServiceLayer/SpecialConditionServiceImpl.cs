using System.Collections.Generic;
using GenUtil.Dto.OO.Vo;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public class SpecialConditionServiceImpl : SpecialConditionService
    {
        public List<PermitConditionsDtoVo> GetMcsPermitConditionsDtosForLoad()
        {
            return odowDaoFactory.getSpecialConditionDao().getMcsPermitConditionsForLoad();
        }
    }
}
