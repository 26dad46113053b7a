/*
 * Plain data for one payment; its methods and invoice shares are in MvFinPayMethodDto and
 * MvInvPayDto, which carry the same FinTransId.
 */
using System;

namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>A payment (dbo.MV_FIN_PAY), taken in the drawer CashDrId on FinPayDt.</summary>
    public class MvFinPayDto
    {
        public int FinTransId { get; set; }
        public string PayRefId { get; set; }
        public int PayCan { get; set; }
        /// <summary>
        /// Nullable; null when no escrow number is set.
        /// </summary>
        public int? EscrowNbr { get; set; }
        public int CashDrId { get; set; }
        public int SessionNbr { get; set; }
        public long SrvcTransId { get; set; }
        public DateTime FinPayDt { get; set; }
        public string LastUpdUserid { get; set; }
    }
}
