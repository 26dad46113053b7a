using System;

namespace GenUtil.Dto.OO
{
    /// <summary>
    /// A permit as of its current supplement, a row of coo.MCS_PERMIT_ODOW (key AccountNbr, PermitCD,
    /// PermitCCYY, PermitMm, SeqNbr). Unset dates are DateTime.MinValue; MailingAddrUid and ContactUid
    /// 0 when none is chosen. Partial: each job adds its
    /// members in a file of its own.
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

        public void setPermitEffDT(DateTime permitEffDT)
        {
            PermitEffDT = permitEffDT;
        }

        public void setPermitExpDT(DateTime permitExpDT)
        {
            PermitExpDT = permitExpDT;
        }
    }
}
