using AppError = Utility.Standard.Util.AppError;
using AppErrors = Utility.Standard.Util.AppErrors;
using System.Collections;
using GenUtil.Util;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public partial class PermitTransLogServiceImpl : PermitTransLogService
    {
        public long getOldServiceTransId(int sessionNbr)
        {
            return odowDaoFactory.getTransLogDao().getOldServiceTransId(sessionNbr);
        }

        public AppErrors backOutOdow(int oldServiceTransId, string process, SessionContext context, string remark, string juris, Hashtable values)
        {
            AppErrors appErrors = new AppErrors();
            if (!odowDaoFactory.getTransLogDao().backOutPayment(oldServiceTransId, process, context))
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("IRPPAY58"));
                return appErrors;
            }
            AppError cancelled = IrpSettings.ApplicationMessages("IRPPAY59", new string[] { oldServiceTransId.ToString() });
            cancelled.IsError = false;
            cancelled.IsInfo = true;
            appErrors.addAppError(cancelled);
            return appErrors;
        }
    }
}
