/*
 * Passes comment queries straight to the GenDaoFactory comment DAO; the order and the histTS
 * cut-off come from that DAO.
 */
using System;
using System.Collections.Generic;
using GenDataLayer.Dao;
using GenUtil.Dto.vo;

namespace GenServiceLayer.service.Impl
{
    public class CommentServiceImpl : CommentService
    {
        public List<CommentDtoVO> getCommentVOList(int accountNbr, int permitCcyy, int seqNbr, int supNbr, string permitNbr, string permitCd, string commentType, int permitMm)
        {
            // The DAO receives the account, year, sequence and supplement numbers, permit code,
            // comment type and month to find the comments.
            return GenDaoFactory.getCommentDao().getCommentVOList(accountNbr, permitCcyy, seqNbr, supNbr, permitCd, commentType, permitMm);
        }

        public List<CommentDtoVO> getCommentHistVOList(int commentNbr, DateTime histTS)
        {
            return GenDaoFactory.getCommentDao().getCommentHistVOList(commentNbr, histTS);
        }
    }
}
