namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>A payment (MV_FIN_PAY).</summary>
    public class MvFinPayDto
    {
        public int FinTransId { get; set; }
        public string PayRefId { get; set; }
        public int PayCan { get; set; }
        public int? EscrowNbr { get; set; }
        public int CashDrId { get; set; }
        public int SessionNbr { get; set; }
        public long SrvcTransId { get; set; }
        public string LastUpdUserid { get; set; }
    }
}
