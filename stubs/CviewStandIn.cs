// STAND-IN for the CVIEW/PRISM carrier lookup (GetSingleUSDOTSearchData), which can't be reached
// from here. It knows two carriers (below), found by USDOT number or TIN; flag M: the carrier may not
// be registered. Any other lookup answers ValidationFlag "N" (not on record), which lets a new
// customer or a registration go on.
using System.Linq;
using Utility.Standard.Dto.UIC;

namespace GenOutbound.Standard.UICService.Stubs
{
    public static class CviewStandIn
    {
        private static readonly CVIEWSingleUSDOTSearchData[] Carriers =
        {
            new CVIEWSingleUSDOTSearchData { ValidationFlag = "Y", USDOT = "1234567", CviewTIN = "111222333", Customer_Name = "CVIEW EXPRESS LLC", Customer_Type = "B", DBA_Name = "CVX",
                Physical_Address_1 = "100 MAIN ST", Physical_City = "BOISE", Physical_Jur = "ID", Physical_ZipCode = "83702",
                Mailing_Address_1 = "PO BOX 5", Mailing_City = "BOISE", Mailing_Jur = "ID", Mailing_ZipCode = "83702" },
            new CVIEWSingleUSDOTSearchData { ValidationFlag = "M", USDOT = "7654321", CviewTIN = "999888777", Customer_Name = "OUT OF SERVICE TRUCKING" },
        };

        public static CVIEWSingleUSDOTSearch getSingleUSDOTSearchData(CviewRequestObj request)
        {
            CVIEWSingleUSDOTSearchData carrier = Carriers.FirstOrDefault(c => (!string.IsNullOrEmpty(request.USDOT) && c.USDOT == request.USDOT)
                    || (!string.IsNullOrEmpty(request.TIN) && c.CviewTIN == request.TIN))
                ?? new CVIEWSingleUSDOTSearchData { ValidationFlag = "N" };
            return new CVIEWSingleUSDOTSearch { CVIEWSingleUSDOTSearchData = carrier };
        }
    }
}
