/*
 * Reads and writes the comments of dbo.MCS_COMMENT through DaoSupport. It gives a filtered list
 * for one account and comment type, the history of the comments that share a given comment's
 * supplement and type, and inserts one comment. Both readers map a row the same way into
 * CommentDtoVO. Permit year, month and supplement number are sent as short, and the sequence
 * number as int, by both list queries and the insert.
 */
using System;
using System.Collections.Generic;
using GenUtil.Dto.vo;

namespace GenDataLayer.Dao.sql
{
    public class CommentDaoSql : CommentDao
    {
        /// <summary>
        /// Each optional key is matched only when its parameter differs from its wildcard. For
        /// example, permitCd "", permitCcyy 0, permitMm 0, seqNbr -1 and supNbr -1 give all
        /// comments of the type on the account, oldest first.
        /// </summary>
        private const string SQL_GET_COMMENTS =
            "SELECT COMMENT_NBR, COMMENT_TYPE, COMMENT_TEXT, CREATE_USERID, CREATE_TS FROM dbo.MCS_COMMENT"
            + " WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND (@PERMIT_CD = '' OR PERMIT_CD = @PERMIT_CD) AND (@PERMIT_CCYY = 0 OR PERMIT_CCYY = @PERMIT_CCYY)"
            + " AND (@PERMIT_MM = 0 OR PERMIT_MM = @PERMIT_MM) AND (@SEQ_NBR = -1 OR SEQ_NBR = @SEQ_NBR) AND (@SUP_NBR = -1 OR SUP_NBR = @SUP_NBR)"
            + " AND COMMENT_TYPE = @COMMENT_TYPE ORDER BY CREATE_TS";
        private const string SQL_GET_COMMENT_HIST =
            "SELECT C.COMMENT_NBR, C.COMMENT_TYPE, C.COMMENT_TEXT, C.CREATE_USERID, C.CREATE_TS FROM dbo.MCS_COMMENT C"
            + " JOIN dbo.MCS_COMMENT K ON K.ACCOUNT_NBR = C.ACCOUNT_NBR AND K.PERMIT_CD = C.PERMIT_CD AND K.PERMIT_CCYY = C.PERMIT_CCYY"
            + " AND K.PERMIT_MM = C.PERMIT_MM AND K.SEQ_NBR = C.SEQ_NBR AND K.SUP_NBR = C.SUP_NBR AND K.COMMENT_TYPE = C.COMMENT_TYPE"
            + " WHERE K.COMMENT_NBR = @COMMENT_NBR AND C.CREATE_TS <= @HIST_TS ORDER BY C.CREATE_TS DESC";
        /// <summary>
        /// CREATE_TS is absent from the column list, so its value is left to the table's
        /// definition.
        /// </summary>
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

        public List<CommentDtoVO> getCommentHistVOList(int commentNbr, DateTime histTS)
        {
            return DaoSupport.query(SQL_GET_COMMENT_HIST, reader => new CommentDtoVO
            {
                CommentNbr = Convert.ToInt32(reader["COMMENT_NBR"]),
                CommentType = DaoSupport.text(reader, "COMMENT_TYPE"),
                CommentText = DaoSupport.text(reader, "COMMENT_TEXT"),
                CreateUserId = DaoSupport.text(reader, "CREATE_USERID"),
                CreateTS = Convert.ToDateTime(reader["CREATE_TS"])
            }, "@COMMENT_NBR", commentNbr, "@HIST_TS", histTS);
        }

        public void insertComment(int accountNbr, string permitCd, int permitCcyy, int permitMm, int seqNbr, int supNbr, string permitNbr, CommentDtoVO comment)
        {
            // A comment with no type is stored as "PERMIT".
            DaoSupport.execute(SQL_INSERT_COMMENT, "@ACCOUNT_NBR", accountNbr, "@PERMIT_CD", permitCd, "@PERMIT_CCYY", (short)permitCcyy,
                "@PERMIT_MM", (short)permitMm, "@SEQ_NBR", seqNbr, "@SUP_NBR", (short)supNbr, "@PERMIT_NBR", permitNbr,
                "@COMMENT_TYPE", comment.CommentType ?? "PERMIT", "@COMMENT_TEXT", comment.CommentText, "@CREATE_USERID", comment.CreateUserId);
        }
    }
}
