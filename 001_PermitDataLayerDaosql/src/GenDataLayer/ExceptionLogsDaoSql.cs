/*
 * Reads the latest exception log of a session and writes new ones, opening its own
 * provider-neutral connection for each call rather than using DaoSupport. Both methods build a
 * command on that connection and bind string parameters through addParameter. Using blocks dispose
 * the reader, command and connection, also on early return or exception.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using GenUtil.Dto;

namespace GenDataLayer.Dao.sql
{
    /// <summary>
    /// Reads and writes dbo.MCS_EXCEPTION_LOGS through the connection string "PermitDb" and the provider it
    /// names (registered with DbProviderFactories in web.config).
    /// </summary>
    public class ExceptionLogsDaoSql : ExceptionLogsDao
    {
        /// <summary>
        /// getExceptionLogsDto joins these three pieces so that the user filter can be left out.
        /// </summary>
        private const string SQL_GET_EXCEPTION_LOG_BY_SESSION =
            "SELECT LOG_ID, LOG_DETAIL, LAST_PAGE_URL FROM dbo.MCS_EXCEPTION_LOGS WHERE SESSION_ID = @SESSION_ID";
        private const string AND_USER_ID = " AND USER_ID = @USER_ID";
        private const string ORDER_BY_LATEST = " ORDER BY LOG_ID DESC";
        private const string SQL_INSERT_EXCEPTION_LOG =
            "INSERT INTO dbo.MCS_EXCEPTION_LOGS (USER_ID, SESSION_ID, LOG_DETAIL, LAST_PAGE_URL) VALUES (@USER_ID, @SESSION_ID, @LOG_DETAIL, @LAST_PAGE_URL)";

        public ExceptionLogsDto getExceptionLogsDto(string userId, string sessionId)
        {
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings["PermitDb"];
            DbProviderFactory factory = DbProviderFactories.GetFactory(settings.ProviderName);
            using (DbConnection connection = factory.CreateConnection())
            {
                connection.ConnectionString = settings.ConnectionString;
                connection.Open();
                using (DbCommand command = connection.CreateCommand())
                {
                    // With userId null, the text is the session filter plus ORDER BY LOG_ID DESC.
                    // With userId "u1" it also holds AND USER_ID = @USER_ID, and only then is
                    // @USER_ID bound, so text and parameters agree.
                    command.CommandText = SQL_GET_EXCEPTION_LOG_BY_SESSION + (userId == null ? "" : AND_USER_ID) + ORDER_BY_LATEST;
                    addParameter(command, "@SESSION_ID", sessionId);
                    if (userId != null)
                    {
                        addParameter(command, "@USER_ID", userId);
                    }
                    using (DbDataReader reader = command.ExecuteReader())
                    {
                        // Only the first row is read. With the descending LOG_ID order it is the
                        // log with the highest id, and no row gives null.
                        if (!reader.Read())
                        {
                            return null;
                        }
                        ExceptionLogsDto dto = new ExceptionLogsDto();
                        dto.LogId = Convert.ToInt32(reader["LOG_ID"]);
                        // A NULL column comes back as DBNull, which "as string" turns into null
                        // instead of throwing.
                        dto.LogDetail = reader["LOG_DETAIL"] as string;
                        dto.LastPageUrl = reader["LAST_PAGE_URL"] as string;
                        return dto;
                    }
                }
            }
        }

        public void insertExceptionLogsDto(string userId, string sessionId, ExceptionLogsDto exceptionLogsDto)
        {
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings["PermitDb"];
            DbProviderFactory factory = DbProviderFactories.GetFactory(settings.ProviderName);
            using (DbConnection connection = factory.CreateConnection())
            {
                connection.ConnectionString = settings.ConnectionString;
                connection.Open();
                using (DbCommand command = connection.CreateCommand())
                {
                    command.CommandText = SQL_INSERT_EXCEPTION_LOG;
                    addParameter(command, "@USER_ID", userId);
                    addParameter(command, "@SESSION_ID", sessionId);
                    // exceptionLogsDto must not be null; its two properties are read only after
                    // the connection has been opened.
                    addParameter(command, "@LOG_DETAIL", exceptionLogsDto.LogDetail);
                    addParameter(command, "@LAST_PAGE_URL", exceptionLogsDto.LastPageUrl);
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Every parameter is set to DbType.String, so its type is fixed even when value is null
        /// and nothing could be inferred from it.
        /// </summary>
        private static void addParameter(DbCommand command, string name, string value)
        {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = name;
            parameter.DbType = DbType.String;
            parameter.Value = value;
            command.Parameters.Add(parameter);
        }
    }
}
