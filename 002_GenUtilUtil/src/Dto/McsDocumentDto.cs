using System;

namespace GenUtil.Dto
{
    /// <summary>
    /// A document kept for an account (dbo.MCS_DOCUMENT): DocRefNbr its number in the document
    /// management service (0 until scanned), QueueId its scan queue there, DocStatInd C current.
    /// </summary>
    public class McsDocumentDto
    {
        public int DocNbr { get; set; }
        public string ApplicationType { get; set; }
        public int AccountNbr { get; set; }
        public int DocRefNbr { get; set; }
        public string DocStatInd { get; set; }
        public int QueueId { get; set; }
        public DateTime LastUpdTs { get; set; }

        /// <summary>The row as "COLUMN=value|…", the image kept in the trans log.</summary>
        public string getString()
        {
            return "DOC_NBR=" + DocNbr + "|APPLICATION_TYPE=" + ApplicationType + "|ACCOUNT_NBR=" + AccountNbr + "|DOC_REF_NBR=" + DocRefNbr
                + "|DOC_STAT_IND=" + DocStatInd + "|QUEUE_ID=" + QueueId + "|LAST_UPD_TS=" + LastUpdTs.ToString("s");
        }
    }
}
