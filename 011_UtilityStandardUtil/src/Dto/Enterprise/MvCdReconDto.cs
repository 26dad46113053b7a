using System;

namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>A count of a cash drawer (dbo.MV_CD_RECON).</summary>
    public class MvCdReconDto
    {
        public int ReconId { get; set; }
        public int CashDrId { get; set; }
        public DateTime? CreateTs { get; set; }
        /// <summary>The deposit the count went into (null: not deposited).</summary>
        public int? DepId { get; set; }
    }
}
