namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>One pay type of a payment (dbo.MV_FIN_PAY_METHOD); PaymentType is the pay type's description.</summary>
    public class MvFinPayMethodDto
    {
        public string PayType { get; set; }
        public string PaymentType { get; set; }
        public string PayRefNbr { get; set; }
        public decimal PayAmt { get; set; }
    }
}
