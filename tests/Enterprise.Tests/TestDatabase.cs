/*
 * Runs single-value SQL against the same database the app under test reads, with a new connection
 * opened and disposed on each call.
 */
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Npgsql;

namespace Enterprise.Tests
{
    /// <summary>SQL on the app's database (ConnectionStrings:Enterprise), for the tests' own rows.</summary>
    public class TestDatabase
    {
        private readonly string connectionString;

        public TestDatabase(WebApplicationFactory<Program> factory)
        {
            connectionString = factory.Services.GetRequiredService<IConfiguration>().GetConnectionString("Enterprise");
        }

        /// <summary>args: pairs of parameter name and value.</summary>
        public object Scalar(string sql, params object[] args)
        {
            using (NpgsqlConnection connection = new NpgsqlConnection(connectionString))
            using (NpgsqlCommand command = new NpgsqlCommand(sql, connection))
            {
                // Arguments are read two at a time, name then value. An odd count fails with an
                // index error before the connection opens.
                for (int i = 0; i < args.Length; i += 2)
                    command.Parameters.AddWithValue((string)args[i], args[i + 1]);
                connection.Open();
                // Returns the first column of the first row, or null when the query returns no
                // rows.
                return command.ExecuteScalar();
            }
        }
    }
}
