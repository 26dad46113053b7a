/*
 * Runs parameterised SQL through a connection factory the host supplies. Each read helper (query,
 * scalar, fill) opens its own connection, builds the command with createCommand and disposes
 * everything before returning. Writes go through inTransaction, which hands one open transaction
 * to a callback; that callback's scalar and execute calls reuse the transaction's connection.
 * Parameters are flat name, value pairs, and get converts column values for the row mappers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace EntDataLayer.Standard.Dao
{
    /// <summary>
    /// Base of the Enterprise DAOs: runs SQL with @NAME parameters (given as name, value pairs) on
    /// a connection from ConnectionFactory, which the host sets (Program.cs: Npgsql).
    /// </summary>
    public abstract class BasicDao
    {
        /// <summary>
        /// Must be set before the first DAO call, because open invokes it for every connection.
        /// Each call should return a new, unopened connection, since open opens it and the caller
        /// disposes it.
        /// </summary>
        public static Func<DbConnection> ConnectionFactory { get; set; }

        /// <summary>
        /// The reader is disposed once all rows are read, and map receives the reader itself as the
        /// record, so map must copy values out rather than keep the record.
        /// </summary>
        protected static List<T> query<T>(string sql, Func<IDataRecord, T> map, params object[] parameters)
        {
            List<T> rows = new List<T>();
            using (DbConnection connection = open())
            using (DbCommand command = createCommand(connection, null, sql, parameters))
            using (DbDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                    rows.Add(map(reader));
            }
            return rows;
        }

        protected static object scalar(string sql, params object[] parameters)
        {
            using (DbConnection connection = open())
            using (DbCommand command = createCommand(connection, null, sql, parameters))
            {
                object value = command.ExecuteScalar();
                // A SQL NULL comes back as null, and so does a query with no row, so callers can
                // use ?? for a default.
                return value == DBNull.Value ? null : value;
            }
        }

        /// <summary>The rows as one table of a new DataSet.</summary>
        protected static DataSet fill(string sql, params object[] parameters)
        {
            DataSet dataSet = new DataSet();
            DataTable table = dataSet.Tables.Add();
            using (DbConnection connection = open())
            using (DbCommand command = createCommand(connection, null, sql, parameters))
            using (DbDataReader reader = command.ExecuteReader())
            {
                // Load takes the column schema from the reader along with the rows, so the table
                // needs no columns set up beforehand.
                table.Load(reader);
            }
            return dataSet;
        }

        /// <summary>Runs the work in one transaction, committed when it returns.</summary>
        protected static void inTransaction(Action<DbTransaction> work)
        {
            using (DbConnection connection = open())
            using (DbTransaction transaction = connection.BeginTransaction())
            {
                // If work throws, Commit is skipped and disposing the uncommitted transaction
                // rolls it back, so either all of its statements persist or none do.
                work(transaction);
                transaction.Commit();
            }
        }

        /// <summary>
        /// Uses the transaction's own connection, so it only works inside the work passed to
        /// inTransaction; here a NULL result is returned as DBNull.Value.
        /// </summary>
        protected static object scalar(DbTransaction transaction, string sql, params object[] parameters)
        {
            using (DbCommand command = createCommand(transaction.Connection, transaction, sql, parameters))
            {
                return command.ExecuteScalar();
            }
        }

        protected static int execute(DbTransaction transaction, string sql, params object[] parameters)
        {
            using (DbCommand command = createCommand(transaction.Connection, transaction, sql, parameters))
            {
                return command.ExecuteNonQuery();
            }
        }

        protected static T get<T>(IDataRecord record, string column)
        {
            object value = record[column];
            // A NULL gives default(T): 0, null or DateTime.MinValue. Otherwise ChangeType converts
            // the value, so a bigint column can be read as int while it fits.
            return value == DBNull.Value ? default(T) : (T)Convert.ChangeType(value, typeof(T));
        }

        private static DbConnection open()
        {
            DbConnection connection = ConnectionFactory();
            connection.Open();
            return connection;
        }

        private static DbCommand createCommand(DbConnection connection, DbTransaction transaction, string sql, object[] parameters)
        {
            DbCommand command = connection.CreateCommand();
            command.CommandText = sql;
            command.Transaction = transaction;
            // Parameters are taken in pairs: ("CART_ID", 7) adds one parameter CART_ID = 7, and an
            // odd trailing name has no value and is ignored. Names must be strings or the cast
            // throws.
            for (int i = 0; i + 1 < parameters.Length; i += 2)
            {
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = (string)parameters[i];
                // A null value is sent as DBNull.Value, that is SQL NULL.
                parameter.Value = parameters[i + 1] ?? DBNull.Value;
                command.Parameters.Add(parameter);
            }
            return command;
        }
    }
}
