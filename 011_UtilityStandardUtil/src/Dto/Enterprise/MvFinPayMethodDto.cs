namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>One method (pay type) of a payment (dbo.MV_FIN_PAY_METHOD); PaymentType is the pay type's description.</summary>
    public class MvFinPayMethodDto
    {
        public int FinTransId { get; set; }
        public string PayType { get; set; }
        public string PaymentType { get; set; }
        public decimal PayAmt { get; set; }
        public string PayRefNbr { get; set; }
    }
}
