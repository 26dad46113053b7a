namespace Utility.Standard.Dto.UIC
{
    /// <summary>The carrier CVIEW found; ValidationFlag M blocks the registration, N: not found.</summary>
    public class CVIEWSingleUSDOTSearchData
    {
        public string ValidationFlag { get; set; }
    }
}
