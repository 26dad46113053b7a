namespace Utility.Core.Models.CashDrawer
{
    /// <summary>A fee of an invoice with its GL code and SABHRS account.</summary>
    public class GLCodeDistibution
    {
        public int InvoiceNo { get; set; }
        public string GLCodeDesc { get; set; }
        public string Description { get; set; }
        public string FeeType { get; set; }
        public string SABHRSAccountCode { get; set; }
        public string SABHRSAccountFund { get; set; }
        public string SABHRSOrg { get; set; }
        public decimal FeeAmt { get; set; }
    }
}
