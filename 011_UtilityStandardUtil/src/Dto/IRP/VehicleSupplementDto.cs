/*
 * Plain row for a supplement vehicle, with getters that expose the fleet expiry under other names.
 */
namespace Utility.Standard.Dto.IRP
{
    /// <summary>A vehicle of an IRP supplement (MCS_VEH_SUPPLEMENT).</summary>
    public class VehicleSupplementDto
    {
        public int AccountNo { get; set; }
        public short FleetNo { get; set; }
        public short FltExpYr { get; set; }
        public short FltExpM { get; set; }
        public int VehID { get; set; }
        public int RegId { get; set; }
        public string BaseJurCreditWaiveF { get; set; }
        /// <summary>
        /// These return FltExpYr and FltExpM unchanged, under the FltExpCcYy and FltExpMm naming
        /// that SupplementDto uses.
        /// </summary>
        public short getFltExpCcYy() => FltExpYr;
        public short getFltExpMm() => FltExpM;
    }
}
