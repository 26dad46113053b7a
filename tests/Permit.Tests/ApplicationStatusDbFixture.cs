using System;
using System.IO;
using Npgsql;
using Xunit;

namespace Permit.Tests
{
    /// <summary>
    /// Loads Fixtures/ApplicationStatus.sql (the rows of the application-status tests) once into the
    /// permit database, at PERMIT_DB_CONNECTION or the database of db/setup.sh.
    /// </summary>
    public class ApplicationStatusDbFixture
    {
        public static readonly string ConnectionString = Environment.GetEnvironmentVariable("PERMIT_DB_CONNECTION")
            ?? "Host=127.0.0.1;Port=5432;Database=permit;Username=permit;Password=permit";

        public ApplicationStatusDbFixture()
        {
            string sql;
            using (Stream stream = typeof(ApplicationStatusDbFixture).Assembly.GetManifestResourceStream("Permit.Tests.Fixtures.ApplicationStatus.sql"))
            using (StreamReader reader = new StreamReader(stream))
            {
                sql = reader.ReadToEnd();
            }
            using (NpgsqlConnection connection = new NpgsqlConnection(ConnectionString))
            using (NpgsqlCommand command = new NpgsqlCommand(sql, connection))
            {
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The first column of the first row, or null.
        /// </summary>
        public object Scalar(string sql, string name, object value)
        {
            using (NpgsqlConnection connection = new NpgsqlConnection(ConnectionString))
            using (NpgsqlCommand command = new NpgsqlCommand(sql, connection))
            {
                command.Parameters.AddWithValue(name, value);
                connection.Open();
                return command.ExecuteScalar();
            }
        }
    }

    /// <summary>
    /// The tests that share the fixture's rows run one after the other.
    /// </summary>
    [CollectionDefinition("ApplicationStatusDb")]
    public class ApplicationStatusDbCollection : ICollectionFixture<ApplicationStatusDbFixture>
    {
    }
}
