namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>One pay type of a count (dbo.MV_CD_RECON_PAY_TYPE): the system's total, the counted amount and their difference.</summary>
    public class MvCdReconPayTypeDto
    {
        public string PayType { get; set; }
        public string PayTypeDesc { get; set; }
        public string CurrencyType { get; set; }
        public string DenominationCount { get; set; }
        public string AdjReason { get; set; }
        public int Priority_Order { get; set; }
        public decimal Amt { get; set; }
        public decimal TotSysAmt { get; set; }
        public decimal AdjAmt { get; set; }
    }
}
