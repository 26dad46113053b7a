namespace Utility.Standard.Dto.IRP
{
    /// <summary>An IRP supplement (MCS_SUPPLEMENT).</summary>
    public class SupplementDto
    {
        public int AccountNbr { get; set; }
        public short FltNbr { get; set; }
        public short FltExpCcYy { get; set; }
        public short FltExpMm { get; set; }
        public short SuppNbr { get; set; }
        public string SuppTypeInd { get; set; }
    }
}
