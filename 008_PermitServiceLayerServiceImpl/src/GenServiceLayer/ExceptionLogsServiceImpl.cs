using GenDataLayer.Dao;
using GenUtil.Dto;

namespace GenServiceLayer.service.Impl
{
    public class ExceptionLogsServiceImpl : ExceptionLogsService
    {
        public ExceptionLogsDto getExceptionLogsDto(string userId, string sessionId)
        {
            // A user id of null would select the session's logs of every user.
            return userId == null ? null : GenDaoFactory.getExceptionLogsDao().getExceptionLogsDto(userId, sessionId);
        }

        public ExceptionLogsDto getExceptionLogsDto(string sessionId)
        {
            return GenDaoFactory.getExceptionLogsDao().getExceptionLogsDto(null, sessionId);
        }
    }
}
