using System;

namespace GenUtil.Dto.OO
{
    /// <summary>A permit as it was at one of its supplements (coo.MCS_PERMIT_ODOW_HIST).</summary>
    public class ODPermitHistDto
    {
        public int AccountNbr { get; set; }
        public string PermitCD { get; set; }
        public short PermitCCYY { get; set; }
        public short PermitMm { get; set; }
        public int SeqNbr { get; set; }
        public short SuppNbr { get; set; }
        public string PermitNbr { get; set; }
        public DateTime PermitIssueTS { get; set; }
        public DateTime PermitEffDT { get; set; }
        public DateTime PermitExpDT { get; set; }
    }
}
