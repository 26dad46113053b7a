namespace Utility.Standard.Dto.UIC
{
    /// <summary>A CVIEW carrier lookup by TIN and/or USDOT number.</summary>
    public class CviewRequestObj
    {
        public string TIN { get; set; }
        public string USDOT { get; set; }
        public string APPTYPE { get; set; }
        public string OFFICEID { get; set; }
    }
}
