using System.Collections.Generic;
using GenUtil.Dto.vo;

namespace GenServiceLayer.service
{
    public interface CommentService
    {
        /// <summary>The supplement's comments of the type, oldest first.</summary>
        List<CommentDtoVO> getCommentVOList(int accountNbr, int permitCcyy, int seqNbr, int supNbr, string permitNbr, string permitCd, string commentType, int permitMm);
    }
}
