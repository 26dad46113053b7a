/*
 * Maps query rows onto DTOs by reflection and binds parameters either from name, value pairs or
 * from a DTO's properties. Every helper funnels into Run, which picks the connection. With no
 * ambient transaction it opens a fresh one and disposes it after the call. While
 * Transaction.Current is set, it uses one connection cached per transaction in scopeConnections
 * and disposed when that transaction completes. Bind then fills the command's parameters and the
 * helper's callback executes it; Map builds each row for Query and QueryOne.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Transactions;
using Npgsql;
using Utility.Standard.Util;

namespace EntDataLayer.Standard.Dao
{
    /// <summary>
    /// Runs the DAOs' SQL on the Enterprise database (ConnectionStrings:Enterprise). Inside a
    /// TransactionScope every DAO shares one connection, so the scope stays a local transaction.
    /// Columns map to the DTO properties of the same name without underscores (FIN_TRANS_ID to FinTransId);
    /// an @Name parameter takes the value of the DTO's property Name.
    /// </summary>
    public abstract class DaoBase
    {
        /// <summary>
        /// Keyed by the transaction's LocalIdentifier. It is static and shared by all DAO instances
        /// and threads, so every access locks it.
        /// </summary>
        private static readonly Dictionary<string, NpgsqlConnection> scopeConnections = new Dictionary<string, NpgsqlConnection>();

        protected List<T> Query<T>(string sql, params object[] args) where T : new()
        {
            return Run(sql, args, command =>
            {
                List<T> rows = new List<T>();
                using (NpgsqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                        rows.Add(Map<T>(reader));
                }
                return rows;
            });
        }

        /// <summary>
        /// Null when no row matches; with several rows only the first is returned, in the order the
        /// SQL gives.
        /// </summary>
        protected T QueryOne<T>(string sql, params object[] args) where T : class, new()
        {
            return Query<T>(sql, args).FirstOrDefault();
        }

        /// <summary>args: pairs of name and value, after the DTO whose properties fill the other parameters.</summary>
        protected int Execute(string sql, params object[] args)
        {
            return Run(sql, args, command => command.ExecuteNonQuery());
        }

        protected object Scalar(string sql, params object[] args)
        {
            return Run(sql, args, command => command.ExecuteScalar());
        }

        protected DataSet Fill(string sql, params object[] args)
        {
            return Run(sql, args, command =>
            {
                DataSet dataSet = new DataSet();
                // The command's connection is already open, so Fill leaves it open and Run keeps
                // the job of closing it.
                new NpgsqlDataAdapter(command).Fill(dataSet);
                return dataSet;
            });
        }

        private static TResult Run<TResult>(string sql, object[] args, Func<NpgsqlCommand, TResult> work)
        {
            Transaction scope = Transaction.Current;
            // Outside a scope each call gets its own connection; inside one, every call of the
            // transaction reuses the same connection, whichever DAO makes it.
            NpgsqlConnection connection = scope == null ? Open() : ScopeConnection(scope);
            try
            {
                using (NpgsqlCommand command = new NpgsqlCommand(sql, connection))
                {
                    Bind(command, args);
                    return work(command);
                }
            }
            finally
            {
                // Only a connection opened for this call is disposed here. A scope connection
                // stays open for the next call of the same transaction and is disposed by
                // ScopeConnection's handler.
                if (scope == null)
                    connection.Dispose();
            }
        }

        private static NpgsqlConnection Open()
        {
            NpgsqlConnection connection = new NpgsqlConnection(Constants.Configuration["ConnectionStrings:Enterprise"]);
            connection.Open();
            return connection;
        }

        private static NpgsqlConnection ScopeConnection(Transaction scope)
        {
            string key = scope.TransactionInformation.LocalIdentifier;
            lock (scopeConnections)
            {
                NpgsqlConnection connection;
                // The first call in a transaction opens and registers the connection and hooks
                // TransactionCompleted once; later calls with the same key find it.
                if (!scopeConnections.TryGetValue(key, out connection))
                {
                    connection = Open();
                    scopeConnections[key] = connection;
                    // Runs after commit or rollback, possibly on another thread, hence the lock.
                    // The key is removed before the connection is disposed, so a later lookup
                    // cannot get a disposed connection.
                    scope.TransactionCompleted += (sender, e) =>
                    {
                        lock (scopeConnections)
                            scopeConnections.Remove(key);
                        connection.Dispose();
                    };
                }
                return connection;
            }
        }

        private static void Bind(NpgsqlCommand command, object[] args)
        {
            // An odd count means args[0] is a DTO. Execute(sql, dto) has one arg and binds from
            // the DTO; Query(sql, "invoiceNo", 5) has two and binds only the pair.
            if (args.Length % 2 == 1)
            {
                object dto = args[0];
                args = args.Skip(1).ToArray();
                foreach (Match name in Regex.Matches(command.CommandText, @"@(\w+)"))
                {
                    // A name used twice in the SQL is bound only once.
                    if (command.Parameters.Contains(name.Groups[1].Value))
                        continue;
                    // GetProperty matches the exact, case-sensitive name, so @InvoiceStatus needs
                    // a property InvoiceStatus; a name with no such property is left unbound.
                    PropertyInfo property = dto.GetType().GetProperty(name.Groups[1].Value);
                    if (property != null)
                        command.Parameters.AddWithValue(name.Groups[1].Value, property.GetValue(dto) ?? DBNull.Value);
                }
            }
            for (int i = 0; i + 1 < args.Length; i += 2)
                command.Parameters.AddWithValue((string)args[i], args[i + 1] ?? DBNull.Value);
        }

        private static T Map<T>(IDataRecord record) where T : new()
        {
            T row = new T();
            for (int i = 0; i < record.FieldCount; i++)
            {
                // Underscores are dropped on both sides and case is ignored: FIN_TRANS_ID becomes
                // FINTRANSID and matches FinTransId.
                string column = record.GetName(i).Replace("_", "");
                PropertyInfo property = typeof(T).GetProperties().FirstOrDefault(p => string.Equals(p.Name.Replace("_", ""), column, StringComparison.OrdinalIgnoreCase));
                // A column with no matching property, or a NULL value, leaves the property at its
                // default.
                if (property == null || record.IsDBNull(i))
                    continue;
                // A nullable property converts to its underlying type, so an int? takes
                // Convert.ChangeType(value, int).
                Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                object value = record.GetValue(i);
                // DateOnly is not IConvertible, so it is turned into a DateTime at midnight before
                // ChangeType.
                if (value is DateOnly date)
                    value = date.ToDateTime(TimeOnly.MinValue);
                property.SetValue(row, Convert.ChangeType(value, type));
            }
            return row;
        }
    }
}
