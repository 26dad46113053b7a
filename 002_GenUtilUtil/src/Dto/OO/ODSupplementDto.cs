using System;

namespace GenUtil.Dto.OO
{
    /// <summary>
    /// One supplement (application) of a permit, a row of coo.MCS_PERMIT_ODOW_SUP. The permit key is
    /// AccountNbr, PermitCode, PermitYear, PermitMm, SupplimentSeqNbr; SuppNbr numbers the
    /// supplements of one permit. Partial: each job adds its members in a file of its own.
    /// </summary>
    [Serializable]
    public partial class ODSupplementDto
    {
        public int AccountNbr { get; set; }
        public string PermitCode { get; set; }
        public short PermitYear { get; set; }
        public short PermitMm { get; set; }
        public int SupplimentSeqNbr { get; set; }
        public short SuppNbr { get; set; }
        public int ApplicationNbr { get; set; }
        public string PermitNbr { get; set; }
        /// <summary>
        /// The kind of supplement (new permit, renewal, amendment ...).
        /// </summary>
        public string SuppTypeInd { get; set; } = "";
        /// <summary>
        /// The state of the supplement (ODOWConstants.SupplementStatusCode).
        /// </summary>
        public string SuppStateInd { get; set; }
        /// <summary>
        /// Account number of the service provider that filed it; null when none.
        /// </summary>
        public int? SrvcProviderCan { get; set; }
        public string CreateUserId { get; set; }
        public DateTime CreateTS { get; set; }
        public string GenSvcPermitName { get; set; }
        public DateTime StatusEffDate { get; set; }
        public DateTime SuppEffDate { get; set; }
        public string PermitStatus { get; set; }
        public DateTime PermitStatusDT { get; set; }
    }
}
