using System;

namespace GenUtil.Dto.OO
{
    /// <summary>
    /// A permit as of its current supplement, a row of coo.MCS_PERMIT_ODOW.
    /// </summary>
    public partial class ODPermitDto
    {
        public int AccountNbr { get; set; }
        public string PermitCD { get; set; }
        public short PermitCCYY { get; set; }
        public short PermitMm { get; set; }
        public int SeqNbr { get; set; }
        public short SuppNbr { get; set; }
        public string PermitNbr { get; set; }
        public string PermitStatus { get; set; }
        public DateTime PermitStatusDT { get; set; }
        public string PermitAppStatus { get; set; }
        public DateTime AppStatusDate { get; set; }
        public DateTime? PermitEffDT { get; set; }
        public DateTime? PermitExpDT { get; set; }
        public string OfficeId { get; set; }
        public string LastUpdUserId { get; set; }
        public DateTime LastUpdTs { get; set; }

        /// <summary>
        /// The row as "COLUMN=value|…", the image kept in the trans log.
        /// </summary>
        public string getString()
        {
            return "ACCOUNT_NBR=" + AccountNbr + "|PERMIT_CD=" + PermitCD + "|PERMIT_CCYY=" + PermitCCYY + "|PERMIT_MM=" + PermitMm
                + "|SEQ_NBR=" + SeqNbr + "|SUP_NBR=" + SuppNbr + "|PERMIT_NBR=" + PermitNbr + "|PERMIT_STATUS=" + PermitStatus
                + "|PERMIT_APP_STATUS=" + PermitAppStatus + "|LAST_UPD_USERID=" + LastUpdUserId + "|LAST_UPD_TS=" + LastUpdTs.ToString("s");
        }
    }
}
