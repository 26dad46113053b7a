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

        public AppErrors backOutOdow(int serviceTransId, string invoiceNbr, SessionContext context, string program, string baseJuris, object cart)
        {
            odowDaoFactory.getTransLogDao().backOut(serviceTransId);
            AppErrors messages = new AppErrors();
            messages.addAppError(new AppError(IrpSettings.ApplicationMessages("GEN4006", "application", "cancelled").getMessage(), false));
            return messages;
        }
    }
}
