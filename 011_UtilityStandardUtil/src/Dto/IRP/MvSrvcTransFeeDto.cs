using System;

namespace Utility.Standard.Dto.IRP
{
    /// <summary>A fee of a service transaction (dbo.MV_SRVC_TRANS_FEE); OverF Y when the fee was waived (overridden to zero).</summary>
    public class MvSrvcTransFeeDto
    {
        public int SrvcTransId { get; set; }
        public string SrvcTransFeeNm { get; set; }
        public string SrvcTransGlCd { get; set; }
        public decimal SrvcFeeAmt { get; set; }
        public DateTime SrvcTransDt { get; set; }
        public decimal OrAmt { get; set; }
        public string OrAuth { get; set; }
        public string OverF { get; set; }
        public string OfficeId { get; set; }
    }
}
