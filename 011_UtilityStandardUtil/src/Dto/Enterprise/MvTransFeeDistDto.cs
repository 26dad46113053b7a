/*
 * Plain row recording, per payment and GL code, a fee amount beside the amount paid on it, with
 * session, service transaction and audit data.
 */
using System;

namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>A payment's distribution to a GL code (MV_TRANS_FEE_DIST).</summary>
    public class MvTransFeeDistDto
    {
        public int FinTransId { get; set; }
        public string GlCd { get; set; }
        public string SrvcFeeType { get; set; }
        /// <summary>
        /// Amount owed and amount paid are separate values, and nothing here requires them to
        /// match.
        /// </summary>
        public decimal SrvcFeeAmt { get; set; }
        public decimal SrvcFeePaid { get; set; }
        public int SessionNbr { get; set; }
        public long SrvcTransId { get; set; }
        public string OfficeId { get; set; }
        public string WorkstationId { get; set; }
        public DateTime CreateTs { get; set; }
        public string CreateUserid { get; set; }
        public DateTime LastUpdTs { get; set; }
        public string LastUpdUserid { get; set; }
    }
}
