namespace Utility.Standard.Vo.Enterprise
{
    /// <summary>A cheque or other payment by reference taken in a drawer.</summary>
    public class CheckDetailVO
    {
        public string PayType { get; set; }
        public string PayRefNbr { get; set; }
        public decimal PayAmt { get; set; }
        public int CashDrId { get; set; }
    }
}
