/*
 * Loads one user's security row together with the role held in dbo.MV_USER, keyed by user id.
 */
using System;
using System.Linq;
using EntDataLayer.Standard.Dao;
using Utility.Standard.Dto.Enterprise;

namespace GenDataLayer.Standard.Dao
{
    /// <summary>dbo.MV_USER_SECURITY with the user's role from dbo.MV_USER.</summary>
    public class MvUserSecurityDao : BasicDao
    {
        public MvUserSecurityDto getByUserId(string userId)
        {
            // The inner join drops a security row whose user has no MV_USER row, so such an id
            // returns null, the same as an unknown id.
            return query("SELECT s.USER_ID, s.USER_PASSWORD, s.LAST_UPD_TS, u.USER_ROLE FROM dbo.MV_USER_SECURITY s JOIN dbo.MV_USER u ON u.USER_ID = s.USER_ID WHERE s.USER_ID = @USER_ID",
                r => new MvUserSecurityDto
                {
                    UserId = get<string>(r, "USER_ID"),
                    UserPassword = get<string>(r, "USER_PASSWORD"),
                    UserRole = get<string>(r, "USER_ROLE"),
                    LastUpdTs = get<DateTime>(r, "LAST_UPD_TS"),
                }, "USER_ID", userId).FirstOrDefault();
        }
    }
}
