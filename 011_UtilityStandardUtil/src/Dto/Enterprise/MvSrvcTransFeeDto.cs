namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>A fee of an invoice (dbo.MV_SRVC_TRANS_FEE) with its GL code's SABHRS account (dbo.CD_GL_CODE).</summary>
    public class MvSrvcTransFeeDto
    {
        public int SrvcTransId { get; set; }
        public int InvoiceNbr { get; set; }
        public string SrvcTransFeeNm { get; set; }
        public string SrvcTransFeeType { get; set; }
        public string SrvcTransGlCd { get; set; }
        public decimal SrvcFeeAmt { get; set; }
        public string SABHRSAccountCode { get; set; }
        public string SABHRSAccountFund { get; set; }
    }
}
