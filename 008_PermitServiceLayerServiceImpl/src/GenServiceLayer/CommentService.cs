using System;
using System.Collections.Generic;
using GenUtil.Dto.vo;

namespace GenServiceLayer.service
{
    public interface CommentService
    {
        /// <summary>The supplement's comments of the type, oldest first.</summary>
        List<CommentDtoVO> getCommentVOList(int accountNbr, int permitCcyy, int seqNbr, int supNbr, string permitNbr, string permitCd, string commentType, int permitMm);

        /// <summary>The comments of comment commentNbr's supplement and type made up to histTS, newest first.</summary>
        List<CommentDtoVO> getCommentHistVOList(int commentNbr, DateTime histTS);
    }
}
