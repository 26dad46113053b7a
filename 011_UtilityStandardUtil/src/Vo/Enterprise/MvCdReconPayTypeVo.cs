namespace Utility.Standard.Vo.Enterprise
{
    /// <summary>A pay type of a drawer's count (dbo.MV_CD_RECON_PAY_TYPE): the system's, the counted (UserAmount) and the corrected amount (Amt).</summary>
    public class MvCdReconPayTypeVo
    {
        public string PayType { get; set; }
        public string PayTypeDesc { get; set; }
        public string CurrencyType { get; set; }
        public decimal TotSysAmt { get; set; }
        public decimal UserAmount { get; set; }
        public decimal Amt { get; set; }
        public decimal AdjAmt { get; set; }
        public string AdjReason { get; set; }
        public string AdjReasonDesc { get; set; }
        public int Priority_Order { get; set; }
    }
}
