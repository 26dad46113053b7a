using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.ICommand
{
    /// <summary>The activity log: what a user did, from where, on which account.</summary>
    public interface IActivityLog
    {
        void addActivityToLog(char appType, string userId, string officeId, string workstationId, string ipAddress, string activity,
            int can, int supNbr, string permitType, short year, int fleetNbr, int vehId, int invoiceNbr, string permitNbr,
            string vin, string plateNbr, int srvcTransId, SessionContext sessionContext);

        /// <summary>Records an activity (e.g. "OVERRIDE ADDRESS") of a user on an account's fleet and supplement.</summary>
        void addActivityToLog(char appType, string userId, string officeId, string workstationId, string ipAddress, string activity, int can, int fleetNbr, int fleetExpYear, int supplementNbr, SessionContext context);
    }
}
