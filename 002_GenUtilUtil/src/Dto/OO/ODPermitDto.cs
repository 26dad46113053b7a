using System;

namespace GenUtil.Dto.OO
{
    /// <summary>
    /// A permit as of its current supplement, a row of coo.MCS_PERMIT_ODOW; the expiry dates are
    /// DateTime.MinValue when not set.
    /// </summary>
    public partial class ODPermitDto
    {
        public int AccountNbr { get; set; }
        public string PermitCD { get; set; }
        public short PermitCCYY { get; set; }
        public short PermitMm { get; set; }
        public int SeqNbr { get; set; }
        public string PermitStatus { get; set; }
        public DateTime PermitExpDT { get; set; }
        public DateTime PermitExpDt2 { get; set; }
    }
}
