/*
 * Reads and writes a supplement's billing rows through the shared DaoSupport helpers: invoices in
 * dbo.MCS_INVOICE, fee lines in coo.MCS_PERMIT_ODOW_SUP_FEE and attachment names in
 * coo.MCS_PERMIT_ATTACHMENTS. Each method runs one parameterised statement, passing parameters as
 * alternating name and value arguments, and maps result rows to DTOs in a lambda. supplementKey
 * builds the six-part supplement key that the fee and attachment reads share. The class holds no
 * state beyond its SQL constants. backOutInvoices runs three statements in a fixed order that
 * undoes the billing of every invoiced supplement in a service transaction's session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GenDataLayer.Dao.sql;
using GenUtil.Dto;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao.sql
{
    public class ODBillingDaoSql : ODBillingDao
    {
        /// <summary>
        /// The six columns that identify one supplement. It is joined into queries that read a
        /// single table, so the column names need no table prefix.
        /// </summary>
        private const string SUP_KEY =
            "ACCOUNT_NBR = @ACCOUNT_NBR AND PERMIT_CD = @PERMIT_CD AND PERMIT_CCYY = @PERMIT_CCYY AND PERMIT_MM = @PERMIT_MM"
            + " AND SEQ_NBR = @SEQ_NBR AND SUP_NBR = @SUP_NBR";
        /// <summary>
        /// RETURNING INVOICE_NO makes the insert yield the new invoice number as a scalar, which
        /// insertInvoice hands back.
        /// </summary>
        private const string SQL_INSERT_INVOICE =
            "INSERT INTO dbo.MCS_INVOICE (ACCOUNT_NO, DESCRIPTION, PROGRAM_AREA, PROGRAM_TXN, INVOICE_STATUS, INVOICE_AMT_DUE_CAD,"
            + " INVOICE_ADJ_AMT_CAD, ORIGINAL_INVOICE_AMT_CAD, BATCH_FLG, INVOICE_DT, LAST_UPD_USER_ID, LAST_UPD_TS) VALUES (@ACCOUNT_NO,"
            + " @DESCRIPTION, @PROGRAM_AREA, @PROGRAM_TXN, @INVOICE_STATUS, @INVOICE_AMT_DUE_CAD, @INVOICE_ADJ_AMT_CAD,"
            + " @ORIGINAL_INVOICE_AMT_CAD, @BATCH_FLG, @INVOICE_DT, @LAST_UPD_USER_ID, @LAST_UPD_TS) RETURNING INVOICE_NO";
        private const string SQL_GET_INVOICE =
            "SELECT INVOICE_NO, ACCOUNT_NO, PROGRAM_AREA, PROGRAM_TXN, INVOICE_STATUS, INVOICE_AMT_DUE_CAD, INVOICE_ADJ_AMT_CAD,"
            + " ORIGINAL_INVOICE_AMT_CAD, BATCH_FLG, INVOICE_DT FROM dbo.MCS_INVOICE WHERE INVOICE_NO = @INVOICE_NO";
        private const string SQL_INSERT_FEE =
            "INSERT INTO coo.MCS_PERMIT_ODOW_SUP_FEE (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, FEE_TYPE, FEE_AMOUNT,"
            + " ORI_FEE_AMOUNT, GL_CD, WAIVER_F) VALUES (@ACCOUNT_NBR, @PERMIT_CD, @PERMIT_CCYY, @PERMIT_MM, @SEQ_NBR, @SUP_NBR, @FEE_TYPE,"
            + " @FEE_AMOUNT, @ORI_FEE_AMOUNT, @GL_CD, @WAIVER_F)";
        /// <summary>
        /// Repeats the supplement key with the F. prefix rather than using SUP_KEY, because the
        /// join to MCS_PERMIT_ODOW makes the bare column names ambiguous. The join matches on the
        /// permit columns without SUP_NBR, so every supplement of a permit shares the permit's
        /// count. COALESCE gives 1 when no permit row matches.
        /// </summary>
        private const string SQL_GET_FEES =
            "SELECT F.ACCOUNT_NBR, F.PERMIT_CD, F.PERMIT_CCYY, F.PERMIT_MM, F.SEQ_NBR, F.SUP_NBR, F.FEE_TYPE, F.FEE_AMOUNT, F.ORI_FEE_AMOUNT,"
            + " F.GL_CD, F.WAIVER_F, COALESCE(O.NBR_OF_IDENTICAL_PERMIT, 1) AS IDENTICAL_PERMITS FROM coo.MCS_PERMIT_ODOW_SUP_FEE F"
            + " LEFT JOIN coo.MCS_PERMIT_ODOW O ON O.ACCOUNT_NBR = F.ACCOUNT_NBR AND O.PERMIT_CD = F.PERMIT_CD"
            + " AND O.PERMIT_CCYY = F.PERMIT_CCYY AND O.PERMIT_MM = F.PERMIT_MM AND O.SEQ_NBR = F.SEQ_NBR"
            + " WHERE F.ACCOUNT_NBR = @ACCOUNT_NBR AND F.PERMIT_CD = @PERMIT_CD AND F.PERMIT_CCYY = @PERMIT_CCYY"
            + " AND F.PERMIT_MM = @PERMIT_MM AND F.SEQ_NBR = @SEQ_NBR AND F.SUP_NBR = @SUP_NBR ORDER BY F.FEE_TYPE";
        private const string SQL_INSERT_ATTACHMENT =
            "INSERT INTO coo.MCS_PERMIT_ATTACHMENTS (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, ATTACHMENT_NAME)"
            + " VALUES (@ACCOUNT_NBR, @PERMIT_CD, @PERMIT_CCYY, @PERMIT_MM, @SEQ_NBR, @SUP_NBR, @ATTACHMENT_NAME)";
        private const string SQL_GET_ATTACHMENTS =
            "SELECT ATTACHMENT_ID, ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, ATTACHMENT_NAME"
            + " FROM coo.MCS_PERMIT_ATTACHMENTS WHERE " + SUP_KEY + " ORDER BY ATTACHMENT_ID";
        /// <summary>
        /// Selects the key of each supplement with status 'I' whose session is the given service
        /// transaction's session. The fee delete and the reopening update embed it as a row-value
        /// IN subquery.
        /// </summary>
        private const string SESSION_INVOICED_SUPPLEMENTS =
            "SELECT S.ACCOUNT_NBR, S.PERMIT_CD, S.PERMIT_CCYY, S.PERMIT_MM, S.SEQ_NBR, S.SUP_NBR FROM coo.MCS_PERMIT_ODOW_SUP S"
            + " INNER JOIN dbo.MV_SRVC_TRANS T ON T.SESSION_NBR = S.SESSION_NBR WHERE T.SRVC_TRANS_ID = @SERVICE_TRANS_ID AND S.SUP_STAT_IND = 'I'";
        private const string SQL_DELETE_SESSION_FEES =
            "DELETE FROM coo.MCS_PERMIT_ODOW_SUP_FEE WHERE (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR) IN ("
            + SESSION_INVOICED_SUPPLEMENTS + ")";
        /// <summary>
        /// Finds the invoices through the supplements' INVOICE_NBR, so it must run while those
        /// supplements still have status 'I' and still carry their invoice numbers.
        /// </summary>
        private const string SQL_DELETE_SESSION_INVOICES =
            "DELETE FROM dbo.MCS_INVOICE WHERE INVOICE_NO IN (SELECT S.INVOICE_NBR FROM coo.MCS_PERMIT_ODOW_SUP S"
            + " INNER JOIN dbo.MV_SRVC_TRANS T ON T.SESSION_NBR = S.SESSION_NBR WHERE T.SRVC_TRANS_ID = @SERVICE_TRANS_ID AND S.SUP_STAT_IND = 'I')";
        /// <summary>
        /// Sets the session's invoiced supplements back to status 'O' and clears the invoice
        /// number, invoice date and admin fee that billing wrote.
        /// </summary>
        private const string SQL_REOPEN_SESSION_SUPPLEMENTS =
            "UPDATE coo.MCS_PERMIT_ODOW_SUP SET SUP_STAT_IND = 'O', INVOICE_NBR = NULL, INVOICE_D = NULL, ADMIN_FEE_AMOUNT = NULL"
            + " WHERE (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR) IN (" + SESSION_INVOICED_SUPPLEMENTS + ")";

        /// <summary>
        /// Gets the new number from the RETURNING clause. DESCRIPTION receives the full ProgramTxn,
        /// while PROGRAM_TXN receives at most its first 20 characters. LAST_UPD_TS is the local
        /// time of the call, not a value from the DTO.
        /// </summary>
        public int insertInvoice(EntInvoiceDto invoice)
        {
            return Convert.ToInt32(DaoSupport.scalar(SQL_INSERT_INVOICE, "@ACCOUNT_NO", invoice.AccountNo, "@DESCRIPTION", invoice.ProgramTxn,
                "@PROGRAM_AREA", invoice.ProgramArea, "@PROGRAM_TXN", shorten(invoice.ProgramTxn, 20), "@INVOICE_STATUS", invoice.InvoiceStatus,
                "@INVOICE_AMT_DUE_CAD", invoice.InvoiceAmtDueCad, "@INVOICE_ADJ_AMT_CAD", invoice.InvoiceAdjAmtCad,
                "@ORIGINAL_INVOICE_AMT_CAD", invoice.OriginalInvoiceAmtCad, "@BATCH_FLG", invoice.BatchFlg, "@INVOICE_DT", invoice.InvoiceDt,
                "@LAST_UPD_USER_ID", invoice.LastUpdUserId, "@LAST_UPD_TS", DateTime.Now));
        }

        /// <summary>
        /// Cuts text to at most length characters: a 26-letter text with length 20 keeps its first
        /// 20 letters, while a 12-letter text and null come back unchanged.
        /// </summary>
        private static string shorten(string text, int length)
        {
            return text == null || text.Length <= length ? text : text.Substring(0, length);
        }

        /// <summary>
        /// Gives the first row for the number, or null when there is none. A NULL ACCOUNT_NO reads
        /// as 0 and a NULL INVOICE_DT as DateTime.MinValue; the three amounts are converted without
        /// a NULL check.
        /// </summary>
        public EntInvoiceDto getInvoice(int invoiceNo)
        {
            return DaoSupport.query(SQL_GET_INVOICE, reader => new EntInvoiceDto
            {
                InvoiceNo = Convert.ToInt32(reader["INVOICE_NO"]),
                AccountNo = reader["ACCOUNT_NO"] == DBNull.Value ? 0 : Convert.ToInt32(reader["ACCOUNT_NO"]),
                ProgramArea = DaoSupport.text(reader, "PROGRAM_AREA"),
                ProgramTxn = DaoSupport.text(reader, "PROGRAM_TXN"),
                InvoiceStatus = DaoSupport.text(reader, "INVOICE_STATUS"),
                InvoiceAmtDueCad = Convert.ToDecimal(reader["INVOICE_AMT_DUE_CAD"]),
                InvoiceAdjAmtCad = Convert.ToDecimal(reader["INVOICE_ADJ_AMT_CAD"]),
                OriginalInvoiceAmtCad = Convert.ToDecimal(reader["ORIGINAL_INVOICE_AMT_CAD"]),
                BatchFlg = DaoSupport.text(reader, "BATCH_FLG"),
                InvoiceDt = reader["INVOICE_DT"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(reader["INVOICE_DT"])
            }, "@INVOICE_NO", invoiceNo).FirstOrDefault();
        }

        /// <summary>
        /// A null WaiverF is written as "N", so every fee line stored here carries a waiver flag.
        /// </summary>
        public void insertFee(ODSuppFeeDto fee)
        {
            DaoSupport.execute(SQL_INSERT_FEE, "@ACCOUNT_NBR", fee.AccountNbr, "@PERMIT_CD", fee.PermitCode, "@PERMIT_CCYY", fee.PermitYear,
                "@PERMIT_MM", fee.PermitMm, "@SEQ_NBR", fee.PermitSeqNbr, "@SUP_NBR", fee.SuppNbr, "@FEE_TYPE", fee.Adm_FeeType,
                "@FEE_AMOUNT", fee.Adm_FeeAmount, "@ORI_FEE_AMOUNT", fee.Ori_FeeAmount, "@GL_CD", fee.GlCode, "@WAIVER_F", fee.WaiverF ?? "N");
        }

        /// <summary>
        /// Rows come ordered by FEE_TYPE. Waiveflag is true only when WAIVER_F is exactly "Y", and
        /// IdenticalPermits is the joined permit's count or 1.
        /// </summary>
        public List<ODSuppFeeDto> getFeeList(int accountNbr, string permitCd, short permitCcyy, int seqNbr, short supNbr, short permitMm)
        {
            return DaoSupport.query(SQL_GET_FEES, reader => new ODSuppFeeDto
            {
                AccountNbr = Convert.ToInt32(reader["ACCOUNT_NBR"]),
                PermitCode = DaoSupport.text(reader, "PERMIT_CD"),
                PermitYear = Convert.ToInt16(reader["PERMIT_CCYY"]),
                PermitMm = Convert.ToInt16(reader["PERMIT_MM"]),
                PermitSeqNbr = Convert.ToInt32(reader["SEQ_NBR"]),
                SuppNbr = Convert.ToInt16(reader["SUP_NBR"]),
                Adm_FeeType = DaoSupport.text(reader, "FEE_TYPE"),
                Adm_FeeAmount = Convert.ToDecimal(reader["FEE_AMOUNT"]),
                Ori_FeeAmount = Convert.ToDecimal(reader["ORI_FEE_AMOUNT"]),
                GlCode = DaoSupport.text(reader, "GL_CD"),
                WaiverF = DaoSupport.text(reader, "WAIVER_F"),
                Waiveflag = DaoSupport.text(reader, "WAIVER_F") == "Y",
                IdenticalPermits = Convert.ToInt32(reader["IDENTICAL_PERMITS"])
            }, supplementKey(accountNbr, permitCd, permitCcyy, seqNbr, supNbr, permitMm));
        }

        public void insertAttachment(McsPermitAttachmentsDto attachment)
        {
            DaoSupport.execute(SQL_INSERT_ATTACHMENT, "@ACCOUNT_NBR", attachment.AccountNbr, "@PERMIT_CD", attachment.PermitCd,
                "@PERMIT_CCYY", attachment.PermitCcyy, "@PERMIT_MM", attachment.PermitMm, "@SEQ_NBR", attachment.SeqNbr,
                "@SUP_NBR", attachment.SupNbr, "@ATTACHMENT_NAME", attachment.AttachmentName);
        }

        /// <summary>
        /// Takes permitCcyy before permitCd, unlike getFeeList, but both pass them to supplementKey
        /// in its own order. Rows come in ATTACHMENT_ID order.
        /// </summary>
        public List<McsPermitAttachmentsDto> getAttachmentList(int accountNbr, short permitCcyy, string permitCd, int seqNbr, short supNbr, short permitMm)
        {
            return DaoSupport.query(SQL_GET_ATTACHMENTS, reader => new McsPermitAttachmentsDto
            {
                AttachmentId = Convert.ToInt32(reader["ATTACHMENT_ID"]),
                AccountNbr = Convert.ToInt32(reader["ACCOUNT_NBR"]),
                PermitCd = DaoSupport.text(reader, "PERMIT_CD"),
                PermitCcyy = Convert.ToInt16(reader["PERMIT_CCYY"]),
                PermitMm = Convert.ToInt16(reader["PERMIT_MM"]),
                SeqNbr = Convert.ToInt32(reader["SEQ_NBR"]),
                SupNbr = Convert.ToInt16(reader["SUP_NBR"]),
                AttachmentName = DaoSupport.text(reader, "ATTACHMENT_NAME")
            }, supplementKey(accountNbr, permitCd, permitCcyy, seqNbr, supNbr, permitMm));
        }

        /// <summary>
        /// Order matters: fees and invoices are found through supplements still marked 'I', so
        /// reopening first would leave both behind. The result is the value execute gives for the
        /// reopening update, which the interface treats as the number of supplements backed out.
        /// </summary>
        public int backOutInvoices(int serviceTransId)
        {
            DaoSupport.execute(SQL_DELETE_SESSION_FEES, "@SERVICE_TRANS_ID", serviceTransId);
            DaoSupport.execute(SQL_DELETE_SESSION_INVOICES, "@SERVICE_TRANS_ID", serviceTransId);
            return DaoSupport.execute(SQL_REOPEN_SESSION_SUPPLEMENTS, "@SERVICE_TRANS_ID", serviceTransId);
        }

        /// <summary>
        /// Builds the parameter array in the name, value, name, value order the query calls take
        /// after the mapper, using the parameter names that SUP_KEY and SQL_GET_FEES expect.
        /// </summary>
        private static object[] supplementKey(int accountNbr, string permitCd, short permitCcyy, int seqNbr, short supNbr, short permitMm)
        {
            return new object[] { "@ACCOUNT_NBR", accountNbr, "@PERMIT_CD", permitCd, "@PERMIT_CCYY", permitCcyy, "@PERMIT_MM", permitMm,
                "@SEQ_NBR", seqNbr, "@SUP_NBR", supNbr };
        }
    }
}
