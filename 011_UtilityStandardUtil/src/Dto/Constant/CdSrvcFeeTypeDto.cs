namespace Utility.Standard.Dto.Constant
{
    /// <summary>A service fee type (code table dbo.CD_SRVC_FEE_TYPE) with its general-ledger code and amount.</summary>
    public class CdSrvcFeeTypeDto
    {
        public string SrvcFeeType { get; set; }
        public string FeeGlCd { get; set; }
        public decimal SrvcFeeAmt { get; set; }
    }
}
