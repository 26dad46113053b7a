/*
 * Carries one permit's inputs to FeeCalculatorImpl.calculateFee, which uses the jurisdiction,
 * code, sequence number, function and date to pick fee rows and the quantities below as units per
 * row.
 */
using System;

namespace OdFeeDllProject.dto
{
    /// <summary>
    /// What a permit's fees are computed from: the permit type version and function, the effective
    /// date, and the application's quantities, with the previous supplement's (Prev…) for amendments.
    /// Flags are "Y"/"N".
    /// </summary>
    public class FeeRequest
    {
        public string BaseJuris { get; set; }
        public string PermitCode { get; set; }
        public string Function { get; set; }
        public DateTime FeeEffDt { get; set; }
        public int PermitDefSeqNbr { get; set; }
        /// <summary>
        /// Zero means no previous supplement, so every Prev… value is ignored; otherwise loads,
        /// distance and weight are charged on their increase only, e.g. 5 loads after 3 gives 2
        /// units, 3 after 5 gives 0 and skips the row.
        /// </summary>
        public int PrevPermitDefSeqNbr { get; set; }
        public int NoOfLoadsRequested { get; set; }
        public int PrevNoOfLoadsRequested { get; set; }
        public decimal LegalHeight { get; set; }
        public decimal PrevLegalHeight { get; set; }
        public decimal LegalWidth { get; set; }
        public decimal PrevLegalWidth { get; set; }
        public decimal LegalLength { get; set; }
        public decimal PrevLegalLength { get; set; }
        public decimal LegalWeight { get; set; }
        public decimal PrevLegalWeight { get; set; }
        public decimal Height { get; set; }
        public decimal PrevHeight { get; set; }
        public decimal Width { get; set; }
        public decimal PrevWidth { get; set; }
        public decimal Length { get; set; }
        public decimal PrevLength { get; set; }
        /// <summary>
        /// Weight and distance are doubles here but are cast to decimal in calculateFee before the
        /// increase is taken.
        /// </summary>
        public double Weight { get; set; }
        public double PrevWeight { get; set; }
        public double TotalDistance { get; set; }
        public double PrevTotalDistance { get; set; }
        public int NoOfPermits { get; set; }
        /// <summary>
        /// Unit count of X basis rows, with no previous-supplement offset; zero skips those rows.
        /// </summary>
        public int FaxCount { get; set; }
        /// <summary>
        /// A class row is charged only when its flag is exactly "Y" and, under a previous
        /// supplement, the matching PreviousPermit… flag is not "Y"; classes other than HTA, STD
        /// and SPC read the Enhanced pair.
        /// </summary>
        public string WeightHTA_F { get; set; }
        public string WeightStandard_F { get; set; }
        public string WeightSpecial_F { get; set; }
        public string WeightEnhanced_F { get; set; }
        public string PreviousPermitWeightHTA_F { get; set; }
        public string PreviousPermitWeightStandard_F { get; set; }
        public string PreviousPermitWeightSpecial_F { get; set; }
        public string PreviousPermitWeightEnhanced_F { get; set; }
    }
}
