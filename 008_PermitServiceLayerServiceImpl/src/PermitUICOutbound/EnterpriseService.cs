using GenUtil.Dto.vo;

namespace PermitUICOutbound.Service
{
    /// <summary>
    /// The Enterprise services the permit app calls: the document management service (DMS).
    /// </summary>
    public interface EnterpriseService
    {
        /// <summary>
        /// Puts the request's documents in the DMS's scan queue; gives them back with their queue ids
        /// and, for scanning now (ScanNowOrLater Y), the address of the DMS's scan page.
        /// </summary>
        DMSResponseVo getDmsRedirectionUrlForScanUsingWebService(DMSRequestVo request);
    }
}
