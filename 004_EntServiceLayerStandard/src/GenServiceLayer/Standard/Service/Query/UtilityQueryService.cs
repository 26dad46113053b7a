using System;
using EntDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.Query
{
    public class UtilityQueryService : IUtilityQueryService
    {
        /// <summary>
        /// Internal users may look up any account. An external user may look up an account number
        /// only when it is the user's own or one its service provider may act for (ENTCLT190 otherwise).
        /// </summary>
        public AppErrors getWebProLogicForEnt(int can, int usdot, int tin, SessionContext context, bool isIrp)
        {
            AppErrors errors = new AppErrors();
            if (context.IsInternal || can <= 0 || can == context.AccountNumber)
                return errors;
            int allowed = Convert.ToInt32(EntDb.Scalar("SELECT COUNT(*) FROM dbo.MCS_SRVC_PRVDR_ACCESS WHERE SRVC_PRVDR_CAN = @SP AND ACCOUNT_NBR = @CAN", "SP", context.SrvcProviderCan, "CAN", can));
            if (allowed == 0)
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT300", new[] { can.ToString() }));
            return errors;
        }
    }
}
