using System.Collections.Generic;
using GenUtil.Dto.OO;
using GenUtil.Dto.vo;
using GenUtil.Util;

namespace PermitServiceLayer.Service
{
    public partial interface WebProcessingService
    {
        /// <summary>The supplement's web-processing row; a new one when it has none.</summary>
        PermitWebProcessDto getMcsPermitWebProcessDto(int accountNbr, string permitCd, short permitCcyy, int seqNbr, short supNbr, short permitMm);

        /// <summary>Writes the session's supplement's web-processing row.</summary>
        void updateMcsPermitWebProcessDto(SessionContext context, PermitWebProcessDto webProcess, List<CommentDtoVO> comments);
    }
}
