/*
 * Plain registrant fields from IMS: RIN, surviving RIN, CVOR flag, RegType, names, and physical
 * and mailing addresses.
 */
namespace Utility.Standard.Dto.UIC.LCS
{
    /// <summary>A registrant IMS found.</summary>
    public class LcsRegDto
    {
        public int Rin { get; set; }
        /// <summary>
        /// A second registrant number beside Rin; it reads 0 when not set.
        /// </summary>
        public int SurvingRin { get; set; }
        public bool CvorInd { get; set; }
        /// <summary>
        /// Defaults to RegType.NONE, the enum's first value.
        /// </summary>
        public RegType RegType { get; set; }
        public string Name { get; set; }
        public string OperatingAs { get; set; }
        public string Jur { get; set; }
        public string AddrLine1 { get; set; }
        public string City { get; set; }
        public string PostalCode { get; set; }
        public string MailJur { get; set; }
        public string MailAddrLine1 { get; set; }
        public string MailCity { get; set; }
        public string MailPostalCode { get; set; }
    }
}
