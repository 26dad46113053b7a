/*
 * Returns the latest service transaction of a session and backs transactions out, choosing the
 * back-out by process: the invoice program, micro-payment, or any other.
 */
using GenServiceLayer.Util;
using GenUtil.Util;
using PermitDataLayer.Dao;
using AppError = Utility.Standard.Util.AppError;

namespace PermitServiceLayer.Service.Impl
{
    public partial class PermitTransLogServiceImpl : PermitTransLogService
    {
        public long getOldServiceTransId(int sessionNbr)
        {
            return odowDaoFactory.getTransLogDao().getOldServiceTransId(sessionNbr);
        }

        public AppErrors backOutOdow(int serviceTransId, string process, SessionContext context, string remark, string juris, object values = null)
        {
            AppErrors appErrors = new AppErrors();
            if (process == GenServiceLayer.Util.PermitTransLog.INVOICE_PROGRAM_ID)
            {
                odowDaoFactory.getODBillingDao().backOutInvoices(serviceTransId);
                // The invoice and general branches both end with a GEN4006 notice, so a single
                // entry in the result is the success case here.
                appErrors.addAppError(new AppError(IrpSettings.ApplicationMessages("GEN4006", "bill", "cancelled").getMessage(), false));
                return appErrors;
            }
            if (process == TransLog.MICRO_PAYMENT_PROCESS)
            {
                // When the payment back-out returns false, only IRPPAY58 is returned and no info
                // message is added.
                if (!odowDaoFactory.getTransLogDao().backOutPayment(serviceTransId, process, context))
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("IRPPAY58"));
                    return appErrors;
                }
                AppError cancelled = IrpSettings.ApplicationMessages("IRPPAY59", new string[] { serviceTransId.ToString() });
                // IRPPAY59 carries the transaction id and is flagged as info, not error, so
                // callers can tell success from failure.
                cancelled.IsError = false;
                cancelled.IsInfo = true;
                appErrors.addAppError(cancelled);
                return appErrors;
            }
            odowDaoFactory.getTransLogDao().backOut(serviceTransId);
            appErrors.addAppError(new AppError(IrpSettings.ApplicationMessages("GEN4006", "application", "cancelled").getMessage(), false));
            return appErrors;
        }
    }
}
