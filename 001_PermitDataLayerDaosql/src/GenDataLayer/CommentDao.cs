using System;
using System.Collections.Generic;
using GenUtil.Dto.vo;

namespace GenDataLayer.Dao
{
    /// <summary>
    /// The comments on permit supplements, dbo.MCS_COMMENT.
    /// </summary>
    public interface CommentDao
    {
        /// <summary>The comments of the type on the supplement; permitCd "", permitCcyy and permitMm 0, seqNbr and supNbr -1 match any.</summary>
        List<CommentDtoVO> getCommentVOList(int accountNbr, int permitCcyy, int seqNbr, int supNbr, string permitCd, string commentType, int permitMm);

        /// <summary>
        /// The comments of the supplement and type of comment commentNbr, made up to histTS.
        /// </summary>
        List<CommentDtoVO> getCommentHistVOList(int commentNbr, DateTime histTS);

        void insertComment(int accountNbr, string permitCd, int permitCcyy, int permitMm, int seqNbr, int supNbr, string permitNbr, CommentDtoVO comment);
    }
}
