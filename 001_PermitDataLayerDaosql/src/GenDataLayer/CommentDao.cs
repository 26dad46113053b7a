using System.Collections.Generic;
using GenUtil.Dto.vo;

namespace GenDataLayer.Dao
{
    /// <summary>
    /// The comments on permit supplements, dbo.MCS_COMMENT.
    /// </summary>
    public interface CommentDao
    {
        List<CommentDtoVO> getCommentVOList(int accountNbr, int permitCcyy, int seqNbr, int supNbr, string permitCd, string commentType, int permitMm);

        void insertComment(int accountNbr, string permitCd, int permitCcyy, int permitMm, int seqNbr, int supNbr, string permitNbr, CommentDtoVO comment);
    }
}
