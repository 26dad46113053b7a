/*
 * Plain string fields: carrier name and type, physical and mailing address, and identifiers.
 */
namespace Utility.Standard.Dto.UIC
{
    /// <summary>The carrier CVIEW found. ValidationFlag M blocks the new customer, N means not found.</summary>
    public class CVIEWSingleUSDOTSearchData
    {
        /// <summary>
        /// Values other than M and N carry no meaning in this class.
        /// </summary>
        public string ValidationFlag { get; set; }
        public string Customer_Name { get; set; }
        public string Customer_Type { get; set; }
        public string Physical_Address_1 { get; set; }
        public string Physical_City { get; set; }
        public string Physical_Jur { get; set; }
        public string Physical_ZipCode { get; set; }
        public string Mailing_Address_1 { get; set; }
        public string Mailing_City { get; set; }
        public string Mailing_Jur { get; set; }
        public string Mailing_ZipCode { get; set; }
        /// <summary>
        /// USDOT and CviewTIN are strings here, unlike the int Tin and UsdotNbr in
        /// McsSelfRegistrationDto.
        /// </summary>
        public string USDOT { get; set; }
        public string DBA_Name { get; set; }
        public string CviewTIN { get; set; }
    }
}
