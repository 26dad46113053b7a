/*
 * Plain fleet data with no logic, identified by account and fleet number.
 */
namespace Utility.Standard.Dto.IRP
{
    /// <summary>An IRP fleet (dbo.MCS_FLEET).</summary>
    public class FleetDto
    {
        public int AccountNbr { get; set; }
        public short FleetNbr { get; set; }
        /// <summary>
        /// Expiry is stored as separate year and month shorts, not as a date.
        /// </summary>
        public short FltExpYear { get; set; }
        public short FltExpMonth { get; set; }
        public string FltStatus { get; set; }
        public string CMVFleetType { get; set; }
        public string EMailID { get; set; }
        public string RegistrantName { get; set; }
    }
}
