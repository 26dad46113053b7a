/*
 * Carries an owner name, unit and plate number, and a gross weight, as plain settable properties.
 */
namespace Utility.Standard.Dto.IRP
{
    /// <summary>The registrant of a fleet vehicle (MCS_REGISTRANT).</summary>
    public class RegistrantDto
    {
        public string OwnerName { get; set; }
        public string UnitNo { get; set; }
        public string PlateNbr { get; set; }
        public decimal GrossWgtQ { get; set; }
        /// <summary>
        /// This reads the GrossWgtQ property, so setting the property changes what the method
        /// returns.
        /// </summary>
        public decimal getGrossWgtQ() => GrossWgtQ;
    }
}
