using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.ICommand
{
    public interface IActivityLog
    {
        /// <summary>Records an activity (e.g. "OVERRIDE ADDRESS") of a user on an account.</summary>
        void addActivityToLog(char appType, string userId, string officeId, string workstationId, string ipAddress, string activity, int can, int fleetNbr, int fleetExpYear, int supplementNbr, SessionContext context);
    }
}
