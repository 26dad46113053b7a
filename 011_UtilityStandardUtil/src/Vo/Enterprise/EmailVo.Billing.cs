namespace Utility.Standard.Vo.Enterprise
{
    /// <summary>The Billing page's comment added to the queue notice.</summary>
    public partial class EmailVo
    {
        public string BillingPageCom { get; set; }
    }
}
