namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>A fee of a service transaction (MV_SRVC_TRANS_FEE).</summary>
    public class MvSrvcTransFeeDto
    {
        public long SrvcTransId { get; set; }
        public string SrvcFeeType { get; set; }
        public decimal SrvcFeeAmt { get; set; }
        public int FinTransId { get; set; }
    }
}
