/*
 * Holds one bond. Every date is a nullable DateTime, so an unset date stays null instead of
 * DateTime.MinValue, while BondAmt is a plain decimal that reads 0 when unset.
 */
using System;

namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>A bond of an Enterprise customer (dbo.MCS_BOND); BondUid 0 for a new one.</summary>
    public class McsBondDto
    {
        public int BondUid { get; set; }
        public int Can { get; set; }
        public string LicenseType { get; set; }
        public string BondType { get; set; }
        public string LocNbr { get; set; }
        public string BondStatus { get; set; }
        public DateTime? BondStatusDt { get; set; }
        public decimal BondAmt { get; set; }
        public string BondReason { get; set; }
        public DateTime? BondEffDt { get; set; }
        public DateTime? BondExpDt { get; set; }
        public string BondNbr { get; set; }
        public string BankName { get; set; }
        /// <summary>
        /// Bond period start and end, kept apart from the effective and expiry dates above.
        /// </summary>
        public DateTime? BondPrdFromDt { get; set; }
        public DateTime? BondPrdToDt { get; set; }
    }
}
