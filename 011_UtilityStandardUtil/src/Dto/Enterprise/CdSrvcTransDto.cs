namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>A service transaction and its fee (dbo.CD_SRVC_TRANS).</summary>
    public class CdSrvcTransDto
    {
        public string SrvcTransCd { get; set; }
        public decimal SrvcFeeAmt { get; set; }
    }
}
