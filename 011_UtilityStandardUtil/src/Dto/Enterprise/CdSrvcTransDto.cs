namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>A fee code: its description (code table SRVCTRANS) and its fee (dbo.CD_SRVC_TRANS).</summary>
    public class CdSrvcTransDto
    {
        public string SrvcTransCd { get; set; }
        public string CdDesc { get; set; }
        public decimal SrvcFeeAmt { get; set; }
    }
}
