using System;
using System.Configuration;
using System.Data;
using System.Data.Common;

namespace GenDataLayer.Dao.sql
{
    internal static partial class DaoSupport
    {
        /// <summary>
        /// Runs an INSERT/UPDATE/DELETE; gives the number of rows it touched.
        /// </summary>
        internal static int execute(string sql, params object[] parameters)
        {
            return run(sql, parameters, command => command.ExecuteNonQuery());
        }

        /// <summary>
        /// The rows as a DataSet (one table), the columns with their provider's types.
        /// </summary>
        internal static DataSet dataSet(string sql, params object[] parameters)
        {
            return run(sql, parameters, command =>
            {
                DataSet dataSet = new DataSet();
                DbDataAdapter adapter = DbProviderFactories.GetFactory(ConfigurationManager.ConnectionStrings["PermitDb"].ProviderName).CreateDataAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);
                return dataSet;
            });
        }

        private static T run<T>(string sql, object[] parameters, Func<DbCommand, T> work)
        {
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings["PermitDb"];
            using (DbConnection connection = DbProviderFactories.GetFactory(settings.ProviderName).CreateConnection())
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
                    return work(command);
                }
            }
        }
    }
}
