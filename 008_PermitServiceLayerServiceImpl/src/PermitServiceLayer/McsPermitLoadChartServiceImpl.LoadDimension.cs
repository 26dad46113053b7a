/*
 * Reads a permit type's load chart through the load-dimension DAO. It can return the auto-selected
 * rows turned into load rows for a new application, or the full chart. It can also find one chart
 * row that matches four choices.
 */
using System.Collections.Generic;
using System.Linq;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public partial class McsPermitLoadChartServiceImpl
    {
        public List<PermitLoadChartValDtoVo> GetPermitLoadChartAutoSelected(string baseJuris, string permitCd, int permitSeqNbr, string languagePref)
        {
            // The true flag asks the DAO for the auto-selected rows. Each row becomes a load row
            // with both ALoadType and LoadType set to the chart's load type. Every HTA-only,
            // special and enhanced weight flag is No, and standard weight is Yes. As a result, no
            // auto-selected row can trigger the special-weight forwarding in
            // CheckLoadFordwordToIssuer.
            return odowDaoFactory.getODLoadDimensionDao().getPermitLoadCharts(baseJuris, permitCd, permitSeqNbr, languagePref, true)
                .Select(chart => new PermitLoadChartValDtoVo
                {
                    LoadId = chart.LoadId, LoadCategory = chart.LoadCategory, LoadSubCategory = chart.LoadSubCategory, ALoadType = chart.LoadType,
                    LoadType = chart.LoadType, EquipType = chart.EquipType, AuthorizingLoadDescE = chart.AuthorizingLoadDescE,
                    AuthorizingLoadDescF = chart.AuthorizingLoadDescF, OtherLdCat = "", WidthHtaOnly = Constants.NO, HeightHtaOnly = Constants.NO,
                    LengthHtaOnly = Constants.NO, WeightHtaOnly = Constants.NO, WeightStdOnly = Constants.YES, WeightSpcOnly = Constants.NO,
                    WeightEnhOnly = Constants.NO, SpcWgtNbr = ""
                }).ToList();
        }

        public McsPermitLoadChartDto GetMcwPermiLoadChartDtoByCombination(string baseJuris, string permitCd, int permitSeqNbr, string languagePref,
            string loadCategory, string loadSubCategory, string loadType, string equipType)
        {
            // The inputs are trimmed and null becomes "", but the chart values are passed to
            // StringUtil.equalsIgnoreCase as stored. For example, a null loadSubCategory is
            // compared as "". The first row matching all four choices wins, so a later duplicate
            // is never returned. If nothing matches, the result is null.
            return GetPermitLoadCharts(baseJuris, permitCd, permitSeqNbr, languagePref).FirstOrDefault(chart =>
                StringUtil.equalsIgnoreCase(chart.LoadCategory, (loadCategory ?? "").Trim()) && StringUtil.equalsIgnoreCase(chart.LoadSubCategory, (loadSubCategory ?? "").Trim())
                && StringUtil.equalsIgnoreCase(chart.LoadType, (loadType ?? "").Trim()) && StringUtil.equalsIgnoreCase(chart.EquipType, (equipType ?? "").Trim()));
        }

        public List<McsPermitLoadChartDto> GetPermitLoadCharts(string baseJuris, string permitCd, int permitSeqNbr, string languagePref)
        {
            // This is the same DAO query with the flag false, where GetPermitLoadChartAutoSelected
            // passes true.
            return odowDaoFactory.getODLoadDimensionDao().getPermitLoadCharts(baseJuris, permitCd, permitSeqNbr, languagePref, false);
        }
    }
}
