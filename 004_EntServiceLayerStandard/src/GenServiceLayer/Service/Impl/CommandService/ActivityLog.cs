/*
 * Writes one row per user activity to dbo.MV_ACTIVITY_LOG. The full overload fills every column.
 * The two shorter overloads forward to it, passing 0 or null for the permit, vehicle, invoice and
 * transaction fields they don't take. The session number always comes from the context, and the
 * log time comes from the database clock.
 */
using System.Collections.Generic;
using EntDataLayer.Common;
using GenServiceLayer.Standard.Service.ICommand;
using Npgsql;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.Impl.CommandService
{
    public class ActivityLog : IActivityLog
    {
        /// <summary>
        /// LOG_TS is the database's CURRENT_TIMESTAMP, not the application server's time.
        /// </summary>
        private const string SQL_INSERT =
            "INSERT INTO dbo.MV_ACTIVITY_LOG (APP_TYPE, USER_ID, OFFICE_ID, WORKSTATION_ID, IP_ADDRESS, ACTIVITY, ACCOUNT_NBR, SUP_NBR, PERMIT_TYPE,"
            + " ACTIVITY_YR, FLEET_NBR, VEH_ID, INVOICE_NBR, PERMIT_NBR, VIN, PLATE_NBR, SRVC_TRANS_ID, SESSION_NBR, LOG_TS)"
            + " VALUES (@APP_TYPE, @USER_ID, @OFFICE_ID, @WORKSTATION_ID, @IP_ADDRESS, @ACTIVITY, @ACCOUNT_NBR, @SUP_NBR, @PERMIT_TYPE,"
            + " @ACTIVITY_YR, @FLEET_NBR, @VEH_ID, @INVOICE_NBR, @PERMIT_NBR, @VIN, @PLATE_NBR, @SRVC_TRANS_ID, @SESSION_NBR, CURRENT_TIMESTAMP)";

        public void addActivityToLog(char appType, string userId, string officeId, string workstationId, string ipAddress, string activity,
            int can, int supNbr, string permitType, short year, int fleetNbr, int vehId, int invoiceNbr, string permitNbr,
            string vin, string plateNbr, int srvcTransId, SessionContext sessionContext)
        {
            // The char app type is stored as a one-character string. sessionContext must not be
            // null, since its SessionNbr is read here.
            Dictionary<string, object> parameters = new Dictionary<string, object>
            {
                ["APP_TYPE"] = appType.ToString(), ["USER_ID"] = userId, ["OFFICE_ID"] = officeId, ["WORKSTATION_ID"] = workstationId,
                ["IP_ADDRESS"] = ipAddress, ["ACTIVITY"] = activity, ["ACCOUNT_NBR"] = can, ["SUP_NBR"] = supNbr, ["PERMIT_TYPE"] = permitType,
                ["ACTIVITY_YR"] = year, ["FLEET_NBR"] = fleetNbr, ["VEH_ID"] = vehId, ["INVOICE_NBR"] = invoiceNbr, ["PERMIT_NBR"] = permitNbr,
                ["VIN"] = vin, ["PLATE_NBR"] = plateNbr, ["SRVC_TRANS_ID"] = srvcTransId, ["SESSION_NBR"] = sessionContext.SessionNbr,
            };
            // Opens a fresh connection with no transaction, so the row is written on its own and
            // is not undone if the caller's work rolls back.
            using (NpgsqlConnection connection = SqlHelper.Open())
            using (NpgsqlCommand command = SqlHelper.Command(connection, null, SQL_INSERT, parameters))
                command.ExecuteNonQuery();
        }

        /// <summary>An activity on an account's fleet and supplement (the customer pages: e.g. "OVERRIDE ADDRESS").</summary>
        public void addActivityToLog(char appType, string userId, string officeId, string workstationId, string ipAddress, string activity, int can, int fleetNbr, int fleetExpYear,
            int supplementNbr, SessionContext context)
        {
            // fleetExpYear goes to ACTIVITY_YR after a cast to short, and supplementNbr goes to
            // SUP_NBR. No permit type, vehicle, invoice, permit, VIN, plate or transaction is
            // logged.
            addActivityToLog(appType, userId, officeId, workstationId, ipAddress, activity, can, supplementNbr, null, (short)fleetExpYear, fleetNbr, 0, 0, null, null, null, 0, context);
        }

        /// <summary>An activity of a fleet's supplement (the payment posting's form): no permit, vehicle or invoice.</summary>
        public void addActivityToLog(char appType, string userId, string workstationId, string activity, int can, int fleetNbr, int fleetExpCcyy, int fleetExpMm,
            int supNbr, string text, short seq, bool isInternal, SessionContext sessionContext)
        {
            // Office and IP address come from the context rather than from arguments. fleetExpMm,
            // text, seq and isInternal are not written anywhere.
            addActivityToLog(appType, userId, sessionContext.OfficeId, workstationId, sessionContext.IPAddress, activity, can, supNbr, null, (short)fleetExpCcyy, fleetNbr,
                0, 0, null, null, null, 0, sessionContext);
        }
    }
}
