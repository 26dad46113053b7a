using System.Collections.Generic;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using GenUtil.dto;

namespace PermitServiceLayer.Service
{
    public partial interface McsPermitLoadChartService
    {
        /// <summary>
        /// A load chart with rows of special-permit weights only sends the application to the issuer
        /// (ForwardToIssuerFlag Y) with that reason.
        /// </summary>
        void CheckLoadFordwordToIssuer(SessionContext context, ODSupplementDto supplement, WorkflowParamVo workflowParamVo, List<McsWorkQueueReasonsDto> reasons);
    }
}
