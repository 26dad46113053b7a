using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.BusLayer
{
    /// <summary>A permit type's load chart row by its id (coo.MCS_PERMIT_LOAD_CHART).</summary>
    public class LoadDimensionService
    {
        /// <summary>The row's choices (as shown in the user's language); null when there is no such row.</summary>
        public PermitLoadChartVo GetLoadChartById(int loadId)
        {
            McsPermitLoadChartDto chart = odowDaoFactory.getODLoadDimensionDao().getPermitLoadChart(loadId, UtilSettings.SessionContext.UserLanguagePref);
            return chart == null ? null : new PermitLoadChartVo
            {
                LoadChartVal = new PermitLoadChartValDtoVo
                {
                    LoadId = chart.LoadId, LoadCategory = chart.LoadCategory, LoadSubCategory = chart.LoadSubCategory,
                    ALoadType = chart.LoadType, EquipType = chart.EquipType
                }
            };
        }
    }
}
