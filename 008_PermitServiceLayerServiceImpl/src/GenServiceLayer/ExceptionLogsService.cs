using GenUtil.Dto;

namespace GenServiceLayer.service
{
    public interface ExceptionLogsService
    {
        /// <summary>
        /// The latest exception log written for the user in the session; null when there is none.
        /// </summary>
        ExceptionLogsDto getExceptionLogsDto(string userId, string sessionId);

        /// <summary>
        /// The latest exception log of the session, whoever the user; null when there is none.
        /// </summary>
        ExceptionLogsDto getExceptionLogsDto(string sessionId);
    }
}
