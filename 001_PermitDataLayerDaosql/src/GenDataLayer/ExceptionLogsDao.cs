using GenUtil.Dto;

namespace GenDataLayer.Dao
{
    public interface ExceptionLogsDao
    {
        /// <summary>
        /// The latest exception log of the session, written for userId when userId is given; null
        /// when there is none.
        /// </summary>
        ExceptionLogsDto getExceptionLogsDto(string userId, string sessionId);

        /// <summary>Writes an exception log of the user's session (its LogDetail and LastPageUrl).</summary>
        void insertExceptionLogsDto(string userId, string sessionId, ExceptionLogsDto exceptionLogsDto);
    }
}
