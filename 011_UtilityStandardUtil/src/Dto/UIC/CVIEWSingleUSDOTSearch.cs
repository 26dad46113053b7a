namespace Utility.Standard.Dto.UIC
{
    /// <summary>CVIEW's answer to a carrier lookup.</summary>
    public class CVIEWSingleUSDOTSearch
    {
        public CVIEWSingleUSDOTSearchData CVIEWSingleUSDOTSearchData { get; set; }
    }
}
