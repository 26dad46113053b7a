/*
 * Writes one activity row for a user.
 */
namespace EntDataLayer.Standard.Dao
{
    /// <summary>Users' activities (MV_USER_ACTIVITY_LOG).</summary>
    public class MvUserActivityLogDao : DaoBase
    {
        public void insertUserActivity(string userId, int accountNo, int sessionNbr, string activity, string activityDesc, string userType, string workstationId, string createUserId)
        {
            // The eight arguments are bound by name, one per column. createUserId is stored in
            // CREATE_USERID, apart from userId in USER_ID.
            Execute("INSERT INTO dbo.MV_USER_ACTIVITY_LOG (USER_ID, ACCOUNT_NO, SESSION_NBR, ACTIVITY, ACTIVITY_DESC, USER_TYPE, WORKSTATION_ID, CREATE_USERID) " +
                "VALUES (@userId, @accountNo, @sessionNbr, @activity, @activityDesc, @userType, @workstationId, @createUserId)",
                "userId", userId, "accountNo", accountNo, "sessionNbr", sessionNbr, "activity", activity, "activityDesc", activityDesc, "userType", userType,
                "workstationId", workstationId, "createUserId", createUserId);
        }
    }
}
