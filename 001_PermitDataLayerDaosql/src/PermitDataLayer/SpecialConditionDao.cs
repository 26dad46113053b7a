using System.Collections.Generic;
using GenUtil.Dto.OO.Vo;

namespace PermitDataLayer.Dao
{
    /// <summary>
    /// The special conditions of the permits (coo.MCS_PERMIT_CONDITION).
    /// </summary>
    public interface SpecialConditionDao
    {
        /// <summary>The conditions that may be loaded into a permit type's definition (LOAD_F Y), by id.</summary>
        List<PermitConditionsDtoVo> getMcsPermitConditionsForLoad();
    }
}
