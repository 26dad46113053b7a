namespace EntDataLayer.Standard.Dao
{
    /// <summary>The activity log (MCS_ACTIVITY_LOG).</summary>
    public class ActivityLogDao : DaoBase
    {
        public void insertActivity(string activityType, string userId, string workstationId, string activity, int accountNbr, int fleetNbr, int fltExpCcyy, int fltExpMm,
            int suppNbr, string text, bool isInternal)
        {
            Execute("INSERT INTO dbo.MCS_ACTIVITY_LOG (ACTIVITY_TYPE, USER_ID, WORKSTATION_ID, ACTIVITY, ACCOUNT_NBR, FLEET_NBR, FLT_EXP_CCYY, FLT_EXP_MM, SUPP_NBR, ACTIVITY_TEXT, IS_INTERNAL) " +
                "VALUES (@activityType, @userId, @workstationId, @activity, @accountNbr, @fleetNbr, @fltExpCcyy, @fltExpMm, @suppNbr, @text, @isInternal)",
                "activityType", activityType, "userId", userId, "workstationId", workstationId, "activity", activity, "accountNbr", accountNbr, "fleetNbr", fleetNbr,
                "fltExpCcyy", fltExpCcyy, "fltExpMm", fltExpMm, "suppNbr", suppNbr, "text", text, "isInternal", isInternal);
        }
    }
}
