/*
 * Stores documents in dbo.MCS_DOCUMENT and the links that tie each document to an account's permit
 * supplement in coo.MCS_DOCUMENT_REL_CPARS. It also reads which documents a permit type version
 * lists for a supplement type. A document must be inserted before its link, since the database
 * assigns DOC_NBR and the link row needs it; the two-argument insertMcsDocument does both in that
 * order. Both link reads share one row mapper and return rows ordered by document number.
 */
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
        /// <summary>
        /// RETURNING DOC_NBR hands back the key that the database generates, and LAST_UPD_TS is
        /// taken from the server clock, not from the DTO.
        /// </summary>
        private const string SQL_INSERT_DOCUMENT =
            "INSERT INTO dbo.MCS_DOCUMENT (APPLICATION_TYPE, ACCOUNT_NBR, DOC_REF_NBR, DOC_STAT_IND, QUEUE_ID, LAST_UPD_TS) "
            + "VALUES (@APPLICATION_TYPE, @ACCOUNT_NBR, @DOC_REF_NBR, @DOC_STAT_IND, @QUEUE_ID, CURRENT_TIMESTAMP) RETURNING DOC_NBR";
        private const string SQL_INSERT_REL_CPARS =
            "INSERT INTO coo.MCS_DOCUMENT_REL_CPARS (DOC_NBR, ACCOUNT_NBR, DOC_TYPE, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, PERMIT_NBR, VEH_ID, MODULE_NAME) "
            + "VALUES (@DOC_NBR, @ACCOUNT_NBR, @DOC_TYPE, @PERMIT_CD, @PERMIT_CCYY, @PERMIT_MM, @SEQ_NBR, @SUP_NBR, @PERMIT_NBR, @VEH_ID, @MODULE_NAME)";
        /// <summary>
        /// All seven key columns must match, so the list covers one supplement of one permit as
        /// filed by one module.
        /// </summary>
        private const string SQL_GET_REL_CPARS =
            "SELECT DOC_NBR, ACCOUNT_NBR, DOC_TYPE, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, PERMIT_NBR, VEH_ID, MODULE_NAME FROM coo.MCS_DOCUMENT_REL_CPARS "
            + "WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND PERMIT_CD = @PERMIT_CD AND PERMIT_CCYY = @PERMIT_CCYY AND PERMIT_MM = @PERMIT_MM "
            + "AND SEQ_NBR = @SEQ_NBR AND SUP_NBR = @SUP_NBR AND MODULE_NAME = @MODULE_NAME ORDER BY DOC_NBR";
        private const string SQL_GET_REL_CPARS_BY_ACCOUNT =
            "SELECT DOC_NBR, ACCOUNT_NBR, DOC_TYPE, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, PERMIT_NBR, VEH_ID, MODULE_NAME FROM coo.MCS_DOCUMENT_REL_CPARS "
            + "WHERE ACCOUNT_NBR = @ACCOUNT_NBR ORDER BY DOC_NBR";
        private const string SQL_GET_DOCUMENT =
            "SELECT DOC_NBR, APPLICATION_TYPE, ACCOUNT_NBR, DOC_REF_NBR, DOC_STAT_IND, QUEUE_ID, LAST_UPD_TS FROM dbo.MCS_DOCUMENT WHERE DOC_NBR = @DOC_NBR";
        private const string SQL_UPDATE_DOCUMENT =
            "UPDATE dbo.MCS_DOCUMENT SET DOC_REF_NBR = @DOC_REF_NBR, DOC_STAT_IND = @DOC_STAT_IND, QUEUE_ID = @QUEUE_ID, LAST_UPD_TS = @LAST_UPD_TS "
            + "WHERE DOC_NBR = @DOC_NBR";

        public void insertMcsDocument(McsDocumentDto documentDto)
        {
            // Single() demands exactly one returned row; the generated number is written into the
            // caller's DTO so that a link can be made from it afterwards.
            documentDto.DocNbr = DaoSupport.query(SQL_INSERT_DOCUMENT, reader => Convert.ToInt32(reader["DOC_NBR"]),
                "@APPLICATION_TYPE", documentDto.ApplicationType, "@ACCOUNT_NBR", documentDto.AccountNbr, "@DOC_REF_NBR", documentDto.DocRefNbr,
                "@DOC_STAT_IND", documentDto.DocStatInd, "@QUEUE_ID", documentDto.QueueId).Single();
        }

        public void insertMcsDocumentRelCpars(McsDocumentRelCparsDto relCparsDto)
        {
            // DocNbr must already hold a document's number, e.g. the one set by insertMcsDocument.
            // Every column is written from the DTO as given, so a link read with a NULL VEH_ID,
            // which comes back as 0, is written as 0 and not NULL.
            DaoSupport.execute(SQL_INSERT_REL_CPARS, "@DOC_NBR", relCparsDto.DocNbr, "@ACCOUNT_NBR", relCparsDto.AccountNbr,
                "@DOC_TYPE", relCparsDto.DocType, "@PERMIT_CD", relCparsDto.PermitCd, "@PERMIT_CCYY", relCparsDto.PermitCcyy,
                "@PERMIT_MM", relCparsDto.PermitMm, "@SEQ_NBR", relCparsDto.SeqNbr, "@SUP_NBR", relCparsDto.SupNbr,
                "@PERMIT_NBR", relCparsDto.PermitNbr, "@VEH_ID", relCparsDto.VehId, "@MODULE_NAME", relCparsDto.ModuleName);
        }

        public List<McsDocumentRelCparsDto> getMcsDocumentRelCparsDtoList(int accountNbr, string permitCd, short permitCcyy, short permitMm, int seqNbr,
            short supNbr, string moduleName)
        {
            return DaoSupport.query(SQL_GET_REL_CPARS, readRelCpars, "@ACCOUNT_NBR", accountNbr, "@PERMIT_CD", permitCd, "@PERMIT_CCYY", permitCcyy,
                "@PERMIT_MM", permitMm, "@SEQ_NBR", seqNbr, "@SUP_NBR", supNbr, "@MODULE_NAME", moduleName);
        }

        public List<McsDocumentRelCparsDto> getMcsDocumentRelCparsDtoListByAccountNbr(int accountNbr)
        {
            return DaoSupport.query(SQL_GET_REL_CPARS_BY_ACCOUNT, readRelCpars, "@ACCOUNT_NBR", accountNbr);
        }

        /// <summary>
        /// Shared by both link reads. VEH_ID is the only column here that maps NULL to 0; the other
        /// numeric columns go through Convert and throw on NULL.
        /// </summary>
        private static McsDocumentRelCparsDto readRelCpars(System.Data.Common.DbDataReader reader)
        {
            return new McsDocumentRelCparsDto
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
                VehId = reader["VEH_ID"] == DBNull.Value ? 0 : Convert.ToInt32(reader["VEH_ID"]),
                ModuleName = DaoSupport.text(reader, "MODULE_NAME")
            };
        }

        public McsDocumentDto getMcsDocumentDto(int docNbr)
        {
            // DOC_REF_NBR and QUEUE_ID are converted straight to Int32, so a NULL in either throws
            // instead of giving 0; FirstOrDefault returns null for an unknown number.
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

        /// <summary>
        /// Overwrites the reference, state, queue and timestamp of the row with DocNbr;
        /// APPLICATION_TYPE and ACCOUNT_NBR are never changed, and an unknown DocNbr changes
        /// nothing.
        /// </summary>
        public void updateMcsDocumentDto(McsDocumentDto documentDto)
        {
            // Unlike the insert, LAST_UPD_TS comes from the DTO here, so the caller sets the
            // timestamp it wants stored.
            DaoSupport.execute(SQL_UPDATE_DOCUMENT, "@DOC_REF_NBR", documentDto.DocRefNbr, "@DOC_STAT_IND", documentDto.DocStatInd,
                "@QUEUE_ID", documentDto.QueueId, "@LAST_UPD_TS", documentDto.LastUpdTs, "@DOC_NBR", documentDto.DocNbr);
        }

        /// <summary>
        /// Lists the document rows of one permit type version and supplement type, alphabetical by
        /// name. PERMIT_SEQ_NBR is read back into PermitDefSeqNbr, and IS_MANDATORY stays text.
        /// </summary>
        private const string SQL_GET_DEF_DOCS =
            "SELECT PERMIT_SEQ_NBR, DOC_NAME, DOC_DESC, DOC_CLASS_CD, IS_MANDATORY, MIN_COUNT_NBR FROM coo.MCS_PERMIT_DEF_DOC"
            + " WHERE BASE_JUR = @BASE_JUR AND PERMIT_CD = @PERMIT_CD AND PERMIT_SEQ_NBR = @PERMIT_SEQ_NBR AND SUP_TYPE_IND = @SUP_TYPE_IND"
            + " ORDER BY DOC_NAME";

        public List<McsPermitDefDocDto> getMcsPermitDefDocDtoList(string baseJuris, string permitCd, int permitSeqNbr, string supTypeInd)
        {
            return DaoSupport.query(SQL_GET_DEF_DOCS, reader => new McsPermitDefDocDto
            {
                PermitDefSeqNbr = Convert.ToInt32(reader["PERMIT_SEQ_NBR"]),
                DocName = DaoSupport.text(reader, "DOC_NAME"),
                DocDesc = DaoSupport.text(reader, "DOC_DESC"),
                DocumentClassCode = DaoSupport.text(reader, "DOC_CLASS_CD"),
                IsMandatory = DaoSupport.text(reader, "IS_MANDATORY"),
                MinCountNbr = Convert.ToInt32(reader["MIN_COUNT_NBR"])
            }, "@BASE_JUR", baseJuris, "@PERMIT_CD", permitCd, "@PERMIT_SEQ_NBR", permitSeqNbr, "@SUP_TYPE_IND", supTypeInd);
        }

        /// <summary>Writes the document and its link to the supplement.</summary>
        public void insertMcsDocument(McsDocumentDto document, McsDocumentRelCparsDto link)
        {
            // The document must be written first, because this insert is what fills
            // document.DocNbr.
            insertMcsDocument(document);
            // Copying the number into the link before it is written is what ties the two rows;
            // without it the link would carry whatever DocNbr it held before.
            link.DocNbr = document.DocNbr;
            insertMcsDocumentRelCpars(link);
        }
    }
}
