using System.Collections.Generic;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;

namespace PermitDataLayer.Dao
{
    /// <summary>
    /// Saving a supplement's load and dimensions (the record, its load rows and axle weights), and a
    /// permit type's load chart (coo.MCS_PERMIT_LOAD_CHART) with its choices in the user's language.
    /// </summary>
    public partial interface ODLoadDimensionDao
    {
        int insertLoadDimension(McsPermitOdowLoadDimDto dto);

        int nextLoadChartUid();

        void insertLoadChartVal(string baseJuris, string permitCd, int permitSeqNbr, int loadChartUid, int axleUid, PermitLoadChartValDtoVo row);

        int nextAxleUid();

        void insertAxleWgt(int axleUid, int axleNbr, PermitAxleWgtDtoVo axle);

        /// <summary>The chart's rows; with autoSelectedOnly those pre-selected on a new application.</summary>
        List<McsPermitLoadChartDto> getPermitLoadCharts(string baseJuris, string permitCd, int permitSeqNbr, string languagePref, bool autoSelectedOnly);

        McsPermitLoadChartDto getPermitLoadChart(int loadId, string languagePref);
    }
}
