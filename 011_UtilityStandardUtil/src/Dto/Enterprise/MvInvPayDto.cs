using System;

namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>An invoice's share of a payment (dbo.MV_INV_PAY): InvId is the invoice number, FinTransId the payment once posted.</summary>
    public class MvInvPayDto
    {
        public int InvId { get; set; }
        public string PayRefId { get; set; }
        public int? FinTransId { get; set; }
        public string InvPayStat { get; set; }
        public int SrvcTransId { get; set; }
        public DateTime LastUpdTs { get; set; }
        public string LastUpdUserid { get; set; }
    }
}
