namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>One method of a payment (MV_FIN_PAY_METHOD).</summary>
    public class MvFinPayMethodDto
    {
        public int FinTransId { get; set; }
        public string PayType { get; set; }
        public decimal PayAmt { get; set; }
        public string PayRefNbr { get; set; }
    }
}
