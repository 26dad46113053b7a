using System;
using System.Collections.Generic;
using System.Linq;
using GenDataLayer.Dao.sql;
using GenUtil.Dto;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao.sql
{
    public class McsDocumentDaoSql : McsDocumentDao
    {
        private const string SQL_INSERT_DOCUMENT =
            "INSERT INTO dbo.MCS_DOCUMENT (APPLICATION_TYPE, ACCOUNT_NBR, DOC_REF_NBR, DOC_STAT_IND, QUEUE_ID, LAST_UPD_TS) "
            + "VALUES (@APPLICATION_TYPE, @ACCOUNT_NBR, @DOC_REF_NBR, @DOC_STAT_IND, @QUEUE_ID, CURRENT_TIMESTAMP) RETURNING DOC_NBR";
        private const string SQL_INSERT_REL_CPARS =
            "INSERT INTO coo.MCS_DOCUMENT_REL_CPARS (DOC_NBR, ACCOUNT_NBR, DOC_TYPE, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, PERMIT_NBR, MODULE_NAME) "
            + "VALUES (@DOC_NBR, @ACCOUNT_NBR, @DOC_TYPE, @PERMIT_CD, @PERMIT_CCYY, @PERMIT_MM, @SEQ_NBR, @SUP_NBR, @PERMIT_NBR, @MODULE_NAME)";
        private const string SQL_GET_REL_CPARS =
            "SELECT DOC_NBR, ACCOUNT_NBR, DOC_TYPE, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, PERMIT_NBR, MODULE_NAME FROM coo.MCS_DOCUMENT_REL_CPARS "
            + "WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND PERMIT_CD = @PERMIT_CD AND PERMIT_CCYY = @PERMIT_CCYY AND PERMIT_MM = @PERMIT_MM "
            + "AND SEQ_NBR = @SEQ_NBR AND SUP_NBR = @SUP_NBR AND MODULE_NAME = @MODULE_NAME ORDER BY DOC_NBR";
        private const string SQL_GET_DOCUMENT =
            "SELECT DOC_NBR, APPLICATION_TYPE, ACCOUNT_NBR, DOC_REF_NBR, DOC_STAT_IND, QUEUE_ID, LAST_UPD_TS FROM dbo.MCS_DOCUMENT WHERE DOC_NBR = @DOC_NBR";
        private const string SQL_UPDATE_DOCUMENT =
            "UPDATE dbo.MCS_DOCUMENT SET DOC_REF_NBR = @DOC_REF_NBR, DOC_STAT_IND = @DOC_STAT_IND, QUEUE_ID = @QUEUE_ID, LAST_UPD_TS = @LAST_UPD_TS "
            + "WHERE DOC_NBR = @DOC_NBR";

        public void insertMcsDocument(McsDocumentDto documentDto)
        {
            documentDto.DocNbr = DaoSupport.query(SQL_INSERT_DOCUMENT, reader => Convert.ToInt32(reader["DOC_NBR"]),
                "@APPLICATION_TYPE", documentDto.ApplicationType, "@ACCOUNT_NBR", documentDto.AccountNbr, "@DOC_REF_NBR", documentDto.DocRefNbr,
                "@DOC_STAT_IND", documentDto.DocStatInd, "@QUEUE_ID", documentDto.QueueId).Single();
        }

        public void insertMcsDocumentRelCpars(McsDocumentRelCparsDto relCparsDto)
        {
            DaoSupport.execute(SQL_INSERT_REL_CPARS, "@DOC_NBR", relCparsDto.DocNbr, "@ACCOUNT_NBR", relCparsDto.AccountNbr,
                "@DOC_TYPE", relCparsDto.DocType, "@PERMIT_CD", relCparsDto.PermitCd, "@PERMIT_CCYY", relCparsDto.PermitCcyy,
                "@PERMIT_MM", relCparsDto.PermitMm, "@SEQ_NBR", relCparsDto.SeqNbr, "@SUP_NBR", relCparsDto.SupNbr,
                "@PERMIT_NBR", relCparsDto.PermitNbr, "@MODULE_NAME", relCparsDto.ModuleName);
        }

        public List<McsDocumentRelCparsDto> getMcsDocumentRelCparsDtoList(int accountNbr, string permitCd, short permitCcyy, short permitMm, int seqNbr,
            short supNbr, string moduleName)
        {
            return DaoSupport.query(SQL_GET_REL_CPARS, reader => new McsDocumentRelCparsDto
            {
                DocNbr = Convert.ToInt32(reader["DOC_NBR"]),
                AccountNbr = Convert.ToInt32(reader["ACCOUNT_NBR"]),
                DocType = DaoSupport.text(reader, "DOC_TYPE"),
                PermitCd = DaoSupport.text(reader, "PERMIT_CD"),
                PermitCcyy = Convert.ToInt16(reader["PERMIT_CCYY"]),
                PermitMm = Convert.ToInt16(reader["PERMIT_MM"]),
                SeqNbr = Convert.ToInt32(reader["SEQ_NBR"]),
                SupNbr = Convert.ToInt16(reader["SUP_NBR"]),
                PermitNbr = DaoSupport.text(reader, "PERMIT_NBR"),
                ModuleName = DaoSupport.text(reader, "MODULE_NAME")
            }, "@ACCOUNT_NBR", accountNbr, "@PERMIT_CD", permitCd, "@PERMIT_CCYY", permitCcyy, "@PERMIT_MM", permitMm, "@SEQ_NBR", seqNbr,
                "@SUP_NBR", supNbr, "@MODULE_NAME", moduleName);
        }

        public McsDocumentDto getMcsDocumentDto(int docNbr)
        {
            return DaoSupport.query(SQL_GET_DOCUMENT, reader => new McsDocumentDto
            {
                DocNbr = Convert.ToInt32(reader["DOC_NBR"]),
                ApplicationType = DaoSupport.text(reader, "APPLICATION_TYPE"),
                AccountNbr = Convert.ToInt32(reader["ACCOUNT_NBR"]),
                DocRefNbr = Convert.ToInt32(reader["DOC_REF_NBR"]),
                DocStatInd = DaoSupport.text(reader, "DOC_STAT_IND"),
                QueueId = Convert.ToInt32(reader["QUEUE_ID"]),
                LastUpdTs = Convert.ToDateTime(reader["LAST_UPD_TS"])
            }, "@DOC_NBR", docNbr).FirstOrDefault();
        }

        public void updateMcsDocumentDto(McsDocumentDto documentDto)
        {
            DaoSupport.execute(SQL_UPDATE_DOCUMENT, "@DOC_REF_NBR", documentDto.DocRefNbr, "@DOC_STAT_IND", documentDto.DocStatInd,
                "@QUEUE_ID", documentDto.QueueId, "@LAST_UPD_TS", documentDto.LastUpdTs, "@DOC_NBR", documentDto.DocNbr);
        }
    }
}
