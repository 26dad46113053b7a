using System.Collections.Generic;
using GenUtil.Dto.OO.Vo;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public class McsPermitLoadChartServiceImpl : McsPermitLoadChartService
    {
        public List<PermitLoadChartValDtoVo> GetPermitLoadChartValDtoVos(string baseJuris, string permitCd, int permitSeqNbr, int loadChartUid, string languagePref)
        {
            return odowDaoFactory.getODLoadDimensionDao().GetPermitLoadChartValDtoVos(baseJuris, permitCd, permitSeqNbr, loadChartUid, languagePref);
        }
    }
}
