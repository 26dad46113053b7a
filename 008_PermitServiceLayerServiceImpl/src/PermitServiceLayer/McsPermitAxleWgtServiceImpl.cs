using System.Collections.Generic;
using System.Linq;
using GenUtil.Dto.OO.Vo;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public class McsPermitAxleWgtServiceImpl : McsPermitAxleWgtService
    {
        public List<PermitAxleWgtDtoVo> getMcsPermitAxleWgtDtos(int axleUid)
        {
            return odowDaoFactory.getODLoadDimensionDao().getMcsPermitAxleWgtDtos(axleUid);
        }

        /// <summary>
        /// "loadType|loadCategory|" and then, per axle in order, its equipment type, number of tires,
        /// weight requested (kg) and spacing to the next axle (m), as "type,tires,weight,spacing"
        /// joined by ";" (a value not entered is -1).
        /// </summary>
        public string GetAxlesDescription(List<PermitAxleWgtDtoVo> axles, string loadType, string loadCategory)
        {
            return (loadType ?? string.Empty).Trim() + "|" + (loadCategory ?? string.Empty).Trim() + "|"
                + string.Join(";", axles.Select(axle => (axle.EquipType ?? string.Empty).Trim() + "," + axle.NbrOfTires + "," + axle.ReqWgtPerAxle + "," + axle.InterAxleSpacing.ToString(System.Globalization.CultureInfo.InvariantCulture)));
        }
    }
}
