using GenUtil.Util;
using PermitDataLayer.Dao;
using AppError = Utility.Standard.Util.AppError;
using AppErrors = Utility.Standard.Util.AppErrors;

namespace PermitServiceLayer.Service.Impl
{
    public class PermitTransLogServiceImpl : PermitTransLogService
    {
        public long getOldServiceTransId(int sessionNbr)
        {
            return odowDaoFactory.getTransLogDao().getOldServiceTransId(sessionNbr);
        }

        public AppErrors backOutOdow(int serviceTransId, string invoiceNbr, SessionContext context, string program, string baseJuris, object cart = null)
        {
            AppErrors messages = new AppErrors();
            if (invoiceNbr == Util.PermitTransLog.INVOICE_PROGRAM_ID)
            {
                odowDaoFactory.getODBillingDao().backOutInvoices(serviceTransId);
                messages.addAppError(new AppError(IrpSettings.ApplicationMessages("GEN4006", "bill", "cancelled").getMessage(), false));
                return messages;
            }
            odowDaoFactory.getTransLogDao().backOut(serviceTransId);
            messages.addAppError(new AppError(IrpSettings.ApplicationMessages("GEN4006", "application", "cancelled").getMessage(), false));
            return messages;
        }
    }
}
