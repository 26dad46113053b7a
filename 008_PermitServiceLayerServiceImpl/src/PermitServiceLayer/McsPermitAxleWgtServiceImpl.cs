using System.Collections.Generic;
using GenUtil.Dto.OO.Vo;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public partial class McsPermitAxleWgtServiceImpl : McsPermitAxleWgtService
    {
        public List<PermitAxleWgtDtoVo> getMcsPermitAxleWgtDtos(int axleUid)
        {
            return odowDaoFactory.getODLoadDimensionDao().getMcsPermitAxleWgtDtos(axleUid);
        }
    }
}
