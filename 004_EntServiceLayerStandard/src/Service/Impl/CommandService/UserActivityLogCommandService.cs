/*
 * Records a user activity by passing the call on to MvUserActivityLogDao.
 */
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.ICommand;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    public class UserActivityLogCommandService : IUserActivityLogCommandService
    {
        private readonly MvUserActivityLogDao _mvUserActivityLogDao;

        public UserActivityLogCommandService(MvUserActivityLogDao mvUserActivityLogDao)
        {
            _mvUserActivityLogDao = mvUserActivityLogDao;
        }

        /// <summary>
        /// Forwards user, account, session, activity, description, user type, workstation and
        /// creating user to the DAO in that order; the DAO performs the insert.
        /// </summary>
        public void insertUserActivity(string userId, int accountNo, int sessionNbr, string activity, string activityDesc, string userType, string workstationId, object details, string createUserId)
        {
            _mvUserActivityLogDao.insertUserActivity(userId, accountNo, sessionNbr, activity, activityDesc, userType, workstationId, createUserId);
        }
    }
}
