using GenUtil.Util;

namespace PermitServiceLayer.Service
{
    /// <summary>
    /// The transaction log of the permits and the back-out of logged transactions. Partial: each
    /// job adds its members in a file of its own.
    /// </summary>
    public partial interface PermitTransLogService
    {
        /// <summary>The latest active service transaction of the supplement's session; 0 when there is none.</summary>
        long getOldServiceTransId(int sessionNbr);

        /// <summary>
        /// Backs the service transaction out, logged under the process (program). The micro-payment
        /// process (TransLog.MICRO_PAYMENT_PROCESS) backs out the payment that the transaction took
        /// for the context's supplement: the result is an error when the transaction is not an
        /// active one, else the information that the payment was cancelled. Any other process
        /// removes the transaction's open supplements (a new permit with them) and gives the
        /// message that the application was cancelled.
        /// </summary>
        AppErrors backOutOdow(int serviceTransId, string process, SessionContext context, string remark, string juris, object values);
    }
}
