namespace Utility.Standard.Dto.UIC
{
    /// <summary>An address sent to the IMS address / postal-code lookup, corrected in place by it.</summary>
    public class AddressDto
    {
        public string TypeInd { get; set; }
        public string Line1 { get; set; }
        public string Line2 { get; set; }
        public string CityCd { get; set; }
        public string CityDesc { get; set; }
        public string ZIP { get; set; }
        public string JUR { get; set; }
        public string Country { get; set; }
        public string CountyCode { get; set; }
        public string CountyDesc { get; set; }
    }
}
