using System.Collections.Generic;
using GenUtil.Dto.OO.Vo;

namespace PermitServiceLayer.Service
{
    public interface McsPermitLoadChartService
    {
        /// <summary>The rows of the load chart, the load types in the language ("E"/"F").</summary>
        List<PermitLoadChartValDtoVo> GetPermitLoadChartValDtoVos(string baseJuris, string permitCd, int permitSeqNbr, int loadChartUid, string languagePref);
    }
}
