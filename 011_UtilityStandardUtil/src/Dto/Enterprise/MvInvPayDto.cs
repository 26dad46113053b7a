using System;

namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>An invoice's share of a payment (MV_INV_PAY).</summary>
    public class MvInvPayDto
    {
        public int InvId { get; set; }
        public string PayRefId { get; set; }
        public int FinTransId { get; set; }
        public string InvPayStat { get; set; }
        public DateTime LastUpdTs { get; set; }
        public string LastUpdUserid { get; set; }
    }
}
