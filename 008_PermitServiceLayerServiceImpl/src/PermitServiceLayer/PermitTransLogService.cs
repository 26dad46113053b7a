using AppErrors = Utility.Standard.Util.AppErrors;
using System.Collections;
using GenUtil.Util;

namespace PermitServiceLayer.Service
{
    /// <summary>
    /// The transaction log of the permits and the back-out of logged transactions. Partial: each
    /// job adds its members in a file of its own.
    /// </summary>
    public partial interface PermitTransLogService
    {
        /// <summary>
        /// The latest service transaction of the session; 0 when it has none.
        /// </summary>
        long getOldServiceTransId(int sessionNbr);

        /// <summary>
        /// Backs out the payment that the service transaction took for the context's supplement,
        /// logged under the process; the result is an error when the transaction is not in the
        /// log, else the information that the payment was cancelled.
        /// </summary>
        AppErrors backOutOdow(int oldServiceTransId, string process, SessionContext context, string remark, string juris, Hashtable values);
    }
}
