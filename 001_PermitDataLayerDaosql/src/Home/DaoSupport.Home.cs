using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;

namespace GenDataLayer.Dao.sql
{
    /// <summary>
    /// Runs a query through the connection string "PermitDb" and the provider it names (registered
    /// with DbProviderFactories in web.config), with the values as parameters.
    /// </summary>
    internal static partial class DaoSupport
    {
        /// <summary>
        /// The rows the query gives, each made into a T by read; parameters are name/value pairs.
        /// </summary>
        internal static List<T> query<T>(string sql, Func<DbDataReader, T> read, params object[] parameters)
        {
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings["PermitDb"];
            DbProviderFactory factory = DbProviderFactories.GetFactory(settings.ProviderName);
            using (DbConnection connection = factory.CreateConnection())
            {
                connection.ConnectionString = settings.ConnectionString;
                connection.Open();
                using (DbCommand command = connection.CreateCommand())
                {
                    command.CommandText = sql;
                    for (int i = 0; i < parameters.Length; i += 2)
                    {
                        DbParameter parameter = command.CreateParameter();
                        parameter.ParameterName = (string)parameters[i];
                        parameter.Value = parameters[i + 1] ?? DBNull.Value;
                        command.Parameters.Add(parameter);
                    }
                    List<T> rows = new List<T>();
                    using (DbDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            rows.Add(read(reader));
                        }
                    }
                    return rows;
                }
            }
        }

        internal static string text(DbDataReader reader, string column)
        {
            return reader[column] == DBNull.Value ? null : Convert.ToString(reader[column]);
        }
    }
}
