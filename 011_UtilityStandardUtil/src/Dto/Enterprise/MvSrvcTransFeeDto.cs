using System;

namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>
    /// A fee of an invoice or of a service transaction (dbo.MV_SRVC_TRANS_FEE), with its GL code's
    /// SABHRS account (dbo.CD_GL_CODE); OverF Y when the fee was waived (overridden to zero).
    /// </summary>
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
        public DateTime SrvcTransDt { get; set; }
        public decimal OrAmt { get; set; }
        public string OrAuth { get; set; }
        public string OverF { get; set; }
        public string OfficeId { get; set; }
    }
}
