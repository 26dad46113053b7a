/*
 * Declares the online batch jobs, permit CVIEW baseline, email blast and resubmission of paid
 * transactions, each run with a session context and reporting through a BatchResponse.
 */
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace EntServiceLayer.Standard.Service.ICommand
{
    /// <summary>The online batch jobs.</summary>
    public interface IEntOnlineBatchProcesssCommandService
    {
        BatchResponse executePermitCviewBaseline(SessionContext context, string cviewoperationCode, bool isOffline);
        /// <summary>
        /// Takes a single object and returns nothing, unlike executeEmailBlast.
        /// </summary>
        void executeEmailBlastAsync(object obj);
        BatchResponse executeEmailBlast(SessionContext context, string emailSubject, string emailBody, bool isEnt, bool isIrp, bool isIfta);
        void executeResubmitPaidTransactionBatchProcessAsync(object obj);
        BatchResponse resubmitPaidTransactionBatchProcess(SessionContext context);
    }
}
