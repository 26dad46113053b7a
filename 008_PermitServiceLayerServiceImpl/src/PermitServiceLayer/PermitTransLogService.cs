using GenUtil.Util;
using AppErrors = Utility.Standard.Util.AppErrors;

namespace PermitServiceLayer.Service
{
    public interface PermitTransLogService
    {
        /// <summary>The service transaction of the supplement's session; 0 when there is none.</summary>
        long getOldServiceTransId(int sessionNbr);

        /// <summary>
        /// Backs the service transaction out: its open supplements are removed (a new permit with
        /// them). Gives the message that the application was cancelled.
        /// </summary>
        AppErrors backOutOdow(int serviceTransId, string invoiceNbr, SessionContext context, string program, string baseJuris, object cart);
    }
}
