using System.Collections.Generic;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Dto.vo;
using GenUtil.Util;

namespace PermitServiceLayer.Service
{
    public partial interface ODLoadDimensionService
    {
        /// <summary>
        /// Saves the session's supplement's load and dimensions: the record, its load rows (the
        /// special-weight rows in order take the axle groups after the first), the axle groups, the
        /// special-field values and the new comments, and points the supplement at the record.
        /// </summary>
        void insertLoadDimensionNew(SessionContext context, McsPermitOdowLoadDimDto loadDimDto, ODPermitDto permitDto, string ipAddress,
            List<CommentDtoVO> comments, List<PermitLoadChartValDtoVo> loadRows, List<List<PermitAxleWgtDtoVo>> axleGroups,
            List<McsPermitSpecialFieldValueDto> specialFieldValues, bool bridgeFormula, bool hasReducedLoads, bool hasExceptionalLoads,
            bool isBatch, string transLogProgram);

        /// <summary>GEN4341 when a VCE's axles weigh more than the HTA's gross weight while the gross weight is within the HTA (Y).</summary>
        void validateWeightVCE(int totalWeight, AppErrors appErrors, string label, string grossWeightHtaF);
    }
}
