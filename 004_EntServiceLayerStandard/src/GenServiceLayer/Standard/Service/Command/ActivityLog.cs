using EntDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.Command
{
    public class ActivityLog : IActivityLog
    {
        public void addActivityToLog(char appType, string userId, string officeId, string workstationId, string ipAddress, string activity, int can, int fleetNbr, int fleetExpYear, int supplementNbr, SessionContext context)
        {
            EntDb.Execute(new object[]
            {
                "INSERT INTO dbo.MCS_ACTIVITY_LOG (APP_TYPE, USER_ID, OFFICE_ID, WORKSTATION_ID, IP_ADDRESS, ACTIVITY, ACCOUNT_NBR) VALUES (@APP_TYPE, @USER_ID, @OFFICE_ID, @WORKSTATION_ID, @IP_ADDRESS, @ACTIVITY, @CAN)",
                "APP_TYPE", appType.ToString(), "USER_ID", userId, "OFFICE_ID", officeId, "WORKSTATION_ID", workstationId, "IP_ADDRESS", ipAddress, "ACTIVITY", activity, "CAN", can,
            });
        }
    }
}
