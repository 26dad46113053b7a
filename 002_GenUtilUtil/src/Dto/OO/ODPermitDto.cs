using System;

namespace GenUtil.Dto.OO
{
    /// <summary>
    /// A permit as of its current supplement, a row of coo.MCS_PERMIT_ODOW (key AccountNbr, PermitCD,
    /// PermitCCYY, PermitMm, SeqNbr). Unset dates are DateTime.MinValue; MailingAddrUid and ContactUid
    /// 0 when none is chosen. PermitStatusDT, OfficeId, LastUpdUserId and LastUpdTs: when the
    /// permit's status last changed, and by which office and user the row was last changed.
    /// Partial: each job adds its members in a file of its own.
    /// </summary>
    [Serializable]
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
        public DateTime PermitEffDT { get; set; }
        public DateTime PermitExpDT { get; set; }
        public DateTime PermitEffDt2 { get; set; }
        public DateTime PermitExpDt2 { get; set; }
        public string OriginalApplicationF { get; set; }
        public int IdenticalPermits { get; set; }
        public string ExemptionCode { get; set; }
        public int MailingAddrUid { get; set; }
        /// <summary>"Y" when the mailing address is the service provider's (EntClientAddressDto uid).</summary>
        public string SrvcProviderMailingAddF { get; set; }
        /// <summary>The office that issues the permit (CdLocationDto.LocId).</summary>
        public string SrvcLocation { get; set; }
        public int ContactUid { get; set; }
        public string BilingualF { get; set; }
        public string FarmPltVehF { get; set; }
        public string EvaluationOnlyF { get; set; }
        public string WeekendTravelF { get; set; }
        public string OfficeId { get; set; }
        public string LastUpdUserId { get; set; }
        public DateTime LastUpdTs { get; set; }

        public void setPermitEffDT(DateTime permitEffDT)
        {
            PermitEffDT = permitEffDT;
        }

        public void setPermitExpDT(DateTime permitExpDT)
        {
            PermitExpDT = permitExpDT;
        }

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
