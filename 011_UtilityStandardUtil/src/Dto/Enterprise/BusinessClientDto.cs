/*
 * Holds a client's business names, jurisdictions, vendor link and contact details as settable
 * properties. Every field is a string except ApVendorAddr, an int that reads zero when unset. The
 * get and set methods at the end only read or write the matching properties, so either style
 * reaches the same value.
 */
namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>The business data of a client (dbo.MCS_BUS_CLIENT).</summary>
    public class BusinessClientDto
    {
        public string BussName { get; set; }
        public string dbaName { get; set; }
        public string busShortName { get; set; }
        public string DbaShortName { get; set; }
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public string NameSuffix { get; set; }
        public string IrpJur { get; set; }
        public string IftaJur { get; set; }
        public string MobileIND { get; set; }
        public string ApVendorId { get; set; }
        public int ApVendorAddr { get; set; }
        public string busPhone { get; set; }
        public string busPhoneExt { get; set; }
        public string cellNo { get; set; }
        public string busFax { get; set; }
        public string contactName { get; set; }
        public string CellPhoneCarrier { get; set; }
        public string emailId { get; set; }
        public string Efiler { get; set; }
        public string DocsCollected { get; set; }

        public void setEfiler(string value) { Efiler = value; }
        public string getEfiler() { return Efiler; }
        /// <summary>
        /// There is no getDocsCollected; read the DocsCollected property directly.
        /// </summary>
        public void setDocsCollected(string value) { DocsCollected = value; }
    }
}
