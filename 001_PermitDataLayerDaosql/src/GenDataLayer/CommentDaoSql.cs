using System;
using System.Collections.Generic;
using GenUtil.Dto.vo;

namespace GenDataLayer.Dao.sql
{
    public class CommentDaoSql : CommentDao
    {
        private const string SQL_GET_COMMENTS =
            "SELECT COMMENT_NBR, COMMENT_TYPE, COMMENT_TEXT, CREATE_USERID, CREATE_TS FROM dbo.MCS_COMMENT"
            + " WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND PERMIT_CD = @PERMIT_CD AND PERMIT_CCYY = @PERMIT_CCYY AND PERMIT_MM = @PERMIT_MM"
            + " AND SEQ_NBR = @SEQ_NBR AND SUP_NBR = @SUP_NBR AND COMMENT_TYPE = @COMMENT_TYPE ORDER BY CREATE_TS";
        private const string SQL_INSERT_COMMENT =
            "INSERT INTO dbo.MCS_COMMENT (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, PERMIT_NBR, COMMENT_TYPE,"
            + " COMMENT_TEXT, CREATE_USERID) VALUES (@ACCOUNT_NBR, @PERMIT_CD, @PERMIT_CCYY, @PERMIT_MM, @SEQ_NBR, @SUP_NBR, @PERMIT_NBR,"
            + " @COMMENT_TYPE, @COMMENT_TEXT, @CREATE_USERID)";

        public List<CommentDtoVO> getCommentVOList(int accountNbr, int permitCcyy, int seqNbr, int supNbr, string permitCd, string commentType, int permitMm)
        {
            return DaoSupport.query(SQL_GET_COMMENTS, reader => new CommentDtoVO
            {
                CommentNbr = Convert.ToInt32(reader["COMMENT_NBR"]),
                CommentType = DaoSupport.text(reader, "COMMENT_TYPE"),
                CommentText = DaoSupport.text(reader, "COMMENT_TEXT"),
                CreateUserId = DaoSupport.text(reader, "CREATE_USERID"),
                CreateTS = Convert.ToDateTime(reader["CREATE_TS"])
            }, "@ACCOUNT_NBR", accountNbr, "@PERMIT_CD", permitCd, "@PERMIT_CCYY", (short)permitCcyy, "@PERMIT_MM", (short)permitMm,
                "@SEQ_NBR", seqNbr, "@SUP_NBR", (short)supNbr, "@COMMENT_TYPE", commentType);
        }

        public void insertComment(int accountNbr, string permitCd, int permitCcyy, int permitMm, int seqNbr, int supNbr, string permitNbr, CommentDtoVO comment)
        {
            DaoSupport.execute(SQL_INSERT_COMMENT, "@ACCOUNT_NBR", accountNbr, "@PERMIT_CD", permitCd, "@PERMIT_CCYY", (short)permitCcyy,
                "@PERMIT_MM", (short)permitMm, "@SEQ_NBR", seqNbr, "@SUP_NBR", (short)supNbr, "@PERMIT_NBR", permitNbr,
                "@COMMENT_TYPE", comment.CommentType ?? "PERMIT", "@COMMENT_TEXT", comment.CommentText, "@CREATE_USERID", comment.CreateUserId);
        }
    }
}
