/*
 * Looks up a user's account number and mainframe user id. The id is upper-cased before the query,
 * and a null id stays null.
 */
using EntDataLayer.Standard.Dao;
using Utility.Standard.Dto.Enterprise;

namespace GenDataLayer.Standard.Dao
{
    /// <summary>Users (MV_USER).</summary>
    public class MvUserDao : DaoBase
    {
        public MvUserDto getMvUserDto(string userId)
        {
            return QueryOne<MvUserDto>("SELECT ACCOUNT_NO, MAINFRAME_USER_ID FROM dbo.MV_USER WHERE USER_ID = @userId", "userId", userId?.ToUpper());
        }
    }
}
