using System.Collections.Generic;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;

namespace PermitDataLayer.Dao
{
    /// <summary>
    /// The supplements' loads and dimensions (coo.MCS_PERMIT_ODOW_LOAD_DIM), the load charts
    /// (coo.MCS_PERMIT_LOAD_CHART_VAL) and the axle weights (coo.MCS_PERMIT_AXLE_WGT).
    /// </summary>
    public partial interface ODLoadDimensionDao
    {
        McsPermitOdowLoadDimDto fetchLoadDimensionRecord(int ldUid);

        List<PermitLoadChartValDtoVo> GetPermitLoadChartValDtoVos(string baseJuris, string permitCd, int permitSeqNbr, int loadChartUid, string languagePref);

        List<PermitAxleWgtDtoVo> getMcsPermitAxleWgtDtos(int axleUid);
    }
}
