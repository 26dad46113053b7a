using System.Collections.Generic;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;

namespace PermitServiceLayer.Service
{
    public partial interface McsPermitLoadChartService
    {
        /// <summary>The chart rows a new application starts with (as load rows, choices in the language).</summary>
        List<PermitLoadChartValDtoVo> GetPermitLoadChartAutoSelected(string baseJuris, string permitCd, int permitSeqNbr, string languagePref);

        /// <summary>The chart row of the choices (as shown in the language); null when the chart has none.</summary>
        McsPermitLoadChartDto GetMcwPermiLoadChartDtoByCombination(string baseJuris, string permitCd, int permitSeqNbr, string languagePref,
            string loadCategory, string loadSubCategory, string loadType, string equipType);

        /// <summary>The permit type's chart rows, choices in the language.</summary>
        List<McsPermitLoadChartDto> GetPermitLoadCharts(string baseJuris, string permitCd, int permitSeqNbr, string languagePref);
    }
}
