namespace Utility.Standard.Dto.UIC
{
    /// <summary>The answer of a CVIEW carrier lookup.</summary>
    public class CVIEWSingleUSDOTSearch
    {
        public CVIEWSingleUSDOTSearchData CVIEWSingleUSDOTSearchData { get; set; }
    }
}
