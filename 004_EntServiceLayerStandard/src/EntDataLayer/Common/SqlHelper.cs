using System;
using System.Collections.Generic;
using Npgsql;
using Utility.Standard.Util;

namespace EntDataLayer.Common
{
    /// <summary>
    /// Runs SQL with @NAME parameters on the Enterprise database (connection string
    /// ConnectionStrings:Enterprise). A null parameter value is sent as NULL.
    /// </summary>
    public static class SqlHelper
    {
        /// <summary>
        /// Not enlisted in an ambient TransactionScope (the payment posting's, whose DAOs share one
        /// connection, see DaoBase): a second connection there would need a distributed transaction.
        /// </summary>
        public static NpgsqlConnection Open()
        {
            NpgsqlConnection connection = new NpgsqlConnection(new NpgsqlConnectionStringBuilder(Constants.Configuration["ConnectionStrings:Enterprise"]) { Enlist = false }.ConnectionString);
            connection.Open();
            return connection;
        }

        public static NpgsqlCommand Command(NpgsqlConnection connection, NpgsqlTransaction transaction, string sql, IDictionary<string, object> parameters)
        {
            NpgsqlCommand command = new NpgsqlCommand(sql, connection, transaction);
            if (parameters != null)
                foreach (KeyValuePair<string, object> parameter in parameters)
                    command.Parameters.AddWithValue(parameter.Key, parameter.Value ?? DBNull.Value);
            return command;
        }

        /// <summary>The rows of a query, each mapped by map.</summary>
        public static List<T> Query<T>(string sql, IDictionary<string, object> parameters, Func<NpgsqlDataReader, T> map)
        {
            List<T> rows = new List<T>();
            using (NpgsqlConnection connection = Open())
            using (NpgsqlCommand command = Command(connection, null, sql, parameters))
            using (NpgsqlDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                    rows.Add(map(reader));
            }
            return rows;
        }

        public static string GetString(this NpgsqlDataReader reader, string column)
        {
            object value = reader[column];
            return value == DBNull.Value ? null : value.ToString();
        }

        public static int GetInt(this NpgsqlDataReader reader, string column)
        {
            object value = reader[column];
            return value == DBNull.Value ? 0 : Convert.ToInt32(value);
        }

        public static DateTime GetDate(this NpgsqlDataReader reader, string column)
        {
            // date and timestamp columns as Npgsql reads them; a date kept as text is parsed.
            int ordinal = reader.GetOrdinal(column);
            if (reader.IsDBNull(ordinal))
                return DateTime.MinValue;
            return reader.GetFieldType(ordinal) == typeof(string)
                ? Convert.ToDateTime(reader.GetString(ordinal))
                : reader.GetFieldValue<DateTime>(ordinal);
        }
    }
}
