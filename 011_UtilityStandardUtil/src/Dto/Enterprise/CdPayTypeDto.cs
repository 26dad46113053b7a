namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>A pay type (dbo.CD_PAY_TYPE), e.g. UICSH cash in USD.</summary>
    public class CdPayTypeDto
    {
        public string PayType { get; set; }
        public string PayTypeDesc { get; set; }
        public string CurrencyType { get; set; }
        public string LocId { get; set; }
        public int Priority_Order { get; set; }
        /// <summary>Y: the pay type's payments are not taken to the bank.</summary>
        public string SkipBankDepositF { get; set; }
    }
}
