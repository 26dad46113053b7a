/*
 * Runs SQL on the Enterprise database through a DbProviderFactory the host sets, opening a
 * connection per call with the configured connection string. Query maps rows with the caller's
 * function, QueryDataSet loads them into a table, Scalar returns one value and Execute runs
 * several statements in one transaction. The Text, Int, Amount and Date readers turn NULL into
 * null, 0, 0m and DateTime.MinValue. DateOrNull turns DateTime.MinValue back into NULL on the way
 * in.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Utility.Standard.Util;

namespace EntDataLayer.Standard.Dao
{
    /// <summary>
    /// The Enterprise database (connection string "Enterprise" of the settings) through the provider
    /// the host hands in at start (Npgsql). SQL takes its values as @NAME parameters.
    /// </summary>
    public static class EntDb
    {
        /// <summary>
        /// Must be set before any call, because Open creates every connection from it.
        /// </summary>
        public static DbProviderFactory Factory { get; set; }

        private static DbConnection Open()
        {
            DbConnection connection = Factory.CreateConnection();
            connection.ConnectionString = Constants.Configuration["ConnectionStrings:Enterprise"];
            connection.Open();
            return connection;
        }

        private static DbCommand Command(DbConnection connection, string sql, object[] parameters)
        {
            DbCommand command = connection.CreateCommand();
            command.CommandText = sql;
            // Parameters are taken in pairs, so ("CAN", 12) adds one parameter CAN = 12. An
            // unpaired trailing name is ignored, and a null value goes as SQL NULL.
            for (int i = 0; i + 1 < parameters.Length; i += 2)
            {
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = (string)parameters[i];
                parameter.Value = parameters[i + 1] ?? DBNull.Value;
                command.Parameters.Add(parameter);
            }
            return command;
        }

        /// <summary>The rows of a query, each made into a T; parameters are name, value, name, value, …</summary>
        public static List<T> Query<T>(string sql, Func<DbDataReader, T> map, params object[] parameters)
        {
            List<T> rows = new List<T>();
            using (DbConnection connection = Open())
            using (DbCommand command = Command(connection, sql, parameters))
            using (DbDataReader reader = command.ExecuteReader())
            {
                // map gets the live reader, which moves on at the next Read and is disposed before
                // Query returns, so map must copy the values it needs.
                while (reader.Read())
                    rows.Add(map(reader));
            }
            return rows;
        }

        /// <summary>The rows of a query as the first table of a DataSet.</summary>
        public static DataSet QueryDataSet(string sql, params object[] parameters)
        {
            DataSet dataSet = new DataSet();
            DataTable table = new DataTable();
            using (DbConnection connection = Open())
            using (DbCommand command = Command(connection, sql, parameters))
            using (DbDataReader reader = command.ExecuteReader())
            {
                // Load reads the schema and all rows. The table is added to the DataSet afterwards
                // and becomes its only table.
                table.Load(reader);
            }
            dataSet.Tables.Add(table);
            return dataSet;
        }

        /// <summary>The first column of the first row, or null.</summary>
        public static object Scalar(string sql, params object[] parameters)
        {
            using (DbConnection connection = Open())
            using (DbCommand command = Command(connection, sql, parameters))
            {
                // A query with no row and a SQL NULL both give null.
                object value = command.ExecuteScalar();
                return value == DBNull.Value ? null : value;
            }
        }

        /// <summary>Runs statements in one transaction; each is SQL followed by its parameters.</summary>
        public static void Execute(params object[][] statements)
        {
            using (DbConnection connection = Open())
            using (DbTransaction transaction = connection.BeginTransaction())
            {
                foreach (object[] statement in statements)
                {
                    // statement[0] is the SQL and the rest are its name, value pairs. new object[]
                    // { sql, "A", 1 } runs sql with A = 1, and a one-element statement runs with
                    // no parameters.
                    object[] parameters = new object[statement.Length - 1];
                    Array.Copy(statement, 1, parameters, 0, parameters.Length);
                    using (DbCommand command = Command(connection, (string)statement[0], parameters))
                    {
                        // Set on each command so that all statements share the one transaction.
                        command.Transaction = transaction;
                        command.ExecuteNonQuery();
                    }
                }
                // Reached only if every statement succeeded; an exception skips it, and disposing
                // the transaction rolls back all earlier statements.
                transaction.Commit();
            }
        }

        public static string Text(DbDataReader reader, string column)
        {
            object value = reader[column];
            // Trimmed, so blank-padded text such as a fixed-width char column comes back without
            // trailing spaces.
            return value == DBNull.Value ? null : Convert.ToString(value).Trim();
        }

        public static int Int(DbDataReader reader, string column)
        {
            object value = reader[column];
            return value == DBNull.Value ? 0 : Convert.ToInt32(value);
        }

        public static decimal Amount(DbDataReader reader, string column)
        {
            object value = reader[column];
            return value == DBNull.Value ? 0m : Convert.ToDecimal(value);
        }

        public static DateTime Date(DbDataReader reader, string column)
        {
            int ordinal = reader.GetOrdinal(column);
            // Only a NULL maps to DateTime.MinValue. DateOrNull undoes that when writing, so an
            // absent date goes back to the database as NULL.
            return reader.IsDBNull(ordinal) ? DateTime.MinValue : reader.GetDateTime(ordinal);
        }

        /// <summary>DateTime.MinValue (no date) is stored as NULL.</summary>
        public static object DateOrNull(DateTime value)
        {
            // The null then reaches Command, which sends it as DBNull.Value.
            return value == DateTime.MinValue ? (object)null : value;
        }
    }
}
