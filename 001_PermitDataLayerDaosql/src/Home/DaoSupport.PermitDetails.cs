/*
 * Runs a statement on a new connection from the "PermitDb" connection string and returns either
 * the number of changed rows or the first value of the result; both entry points share run.
 */
using System;
using System.Configuration;
using System.Data.Common;

namespace GenDataLayer.Dao.sql
{
    internal static partial class DaoSupport
    {
        /// <summary>
        /// Runs the statement; parameters are name/value pairs. The number of rows it changed.
        /// </summary>
        internal static int execute(string sql, params object[] parameters)
        {
            return run(sql, parameters, command => command.ExecuteNonQuery());
        }

        /// <summary>
        /// The first column of the statement's first row; null when there is none or it is NULL.
        /// </summary>
        internal static object scalar(string sql, params object[] parameters)
        {
            return run(sql, parameters, command =>
            {
                object value = command.ExecuteScalar();
                // ExecuteScalar already gives null when there are no rows, and a NULL value is
                // mapped to null too, so callers handle a single case.
                return value == DBNull.Value ? null : value;
            });
        }

        private static T run<T>(string sql, object[] parameters, Func<DbCommand, T> action)
        {
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings["PermitDb"];
            // The using blocks close the connection and command even when action throws; the
            // exception reaches the caller unwrapped.
            using (DbConnection connection = DbProviderFactories.GetFactory(settings.ProviderName).CreateConnection())
            {
                connection.ConnectionString = settings.ConnectionString;
                connection.Open();
                using (DbCommand command = connection.CreateCommand())
                {
                    command.CommandText = sql;
                    // parameters alternate name and value: ("@A", 1, "@B", null) gives @A = 1 and
                    // @B = DBNull. An odd count throws IndexOutOfRangeException at the last name,
                    // and a name that is not a string fails the cast.
                    for (int i = 0; i < parameters.Length; i += 2)
                    {
                        DbParameter parameter = command.CreateParameter();
                        parameter.ParameterName = (string)parameters[i];
                        parameter.Value = parameters[i + 1] ?? DBNull.Value;
                        command.Parameters.Add(parameter);
                    }
                    return action(command);
                }
            }
        }
    }
}
