using System;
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

        /// <summary>
        /// Logs the exception and its inner exceptions for the user in the session, with the URL of the
        /// page it came from (ErrorPage's Back).
        /// </summary>
        void logException(string userId, string sessionId, string lastPageUrl, Exception exception);
    }
}
