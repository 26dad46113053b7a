// STAND-IN for the CVIEW/PRISM carrier lookup (GetSingleUSDOTSearchData), which can't be reached
// from here. It knows no carriers: every lookup answers ValidationFlag "N" (not on record), which
// lets the registration go on.
using Utility.Standard.Dto.UIC;

namespace GenOutbound.Standard.UICService.Stubs
{
    public static class CviewStandIn
    {
        public static CVIEWSingleUSDOTSearch getSingleUSDOTSearchData(CviewRequestObj request)
        {
            return new CVIEWSingleUSDOTSearch { CVIEWSingleUSDOTSearchData = new CVIEWSingleUSDOTSearchData { ValidationFlag = "N" } };
        }
    }
}
