/*
 * Declares one command that records a user's activity against an account and session, with
 * free-form details.
 */
namespace EntServiceLayer.Standard.Service.ICommand
{
    public interface IUserActivityLogCommandService
    {
        void insertUserActivity(string userId, int accountNo, int sessionNbr, string activity, string activityDesc, string userType, string workstationId, object details, string createUserId);
    }
}
