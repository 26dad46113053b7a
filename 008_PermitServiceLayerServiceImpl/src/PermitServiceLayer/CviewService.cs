using GenUtil.Dto.OO;
using GenUtil.Util;

namespace PermitServiceLayer.Service
{
    /// <summary>
    /// The carrier lookup in CVIEW (the LETS USDOT search service).
    /// </summary>
    public interface CviewService
    {
        /// <summary>The carrier of the context's USDOT number (else its TIN); empty when CVIEW has none.</summary>
        CViewDto getCarrierDetailsFromCVIEW(SessionContext context);
    }
}
