using System;
using System.Configuration;
using System.Data.Common;

namespace PermitDataLayer.Dao.sql
{
    /// <summary>
    /// Base of the SQL DAOs: connections through the connection string "PermitDb" and the provider
    /// it names (registered with DbProviderFactories in web.config), commands, parameters, and the
    /// count and page of a query.
    /// </summary>
    public abstract class BasicDaoSql
    {
        private const string CONNECTION_STRING_NAME = "PermitDb";

        /// <summary>
        /// The invariant name of the ADO.NET provider of the connection string.
        /// </summary>
        protected string getProviderName()
        {
            return ConfigurationManager.ConnectionStrings[CONNECTION_STRING_NAME].ProviderName;
        }

        /// <summary>
        /// A new, open connection; the caller closes it.
        /// </summary>
        protected DbConnection getDatabaseConnection()
        {
            DbConnection dbConnection = DbProviderFactories.GetFactory(getProviderName()).CreateConnection();
            dbConnection.ConnectionString = ConfigurationManager.ConnectionStrings[CONNECTION_STRING_NAME].ConnectionString;
            dbConnection.Open();
            return dbConnection;
        }

        protected DbCommand CreateDBCommand(DbConnection dbConnection, string sqlStmt)
        {
            DbCommand dbCommand = dbConnection.CreateCommand();
            dbCommand.CommandText = sqlStmt;
            return dbCommand;
        }

        /// <summary>
        /// noOfParams empty parameters of the command's provider, not yet added to the command.
        /// </summary>
        protected DbParameter[] CreateDBParameter(DbCommand dbCommand, int noOfParams)
        {
            DbParameter[] dbParameters = new DbParameter[noOfParams];
            for (int i = 0; i < noOfParams; i++)
            {
                dbParameters[i] = dbCommand.CreateParameter();
            }
            return dbParameters;
        }

        /// <summary>
        /// Names the parameter after the SQL's @name (given without the @) and sets its value; null
        /// becomes DBNull.
        /// </summary>
        protected void PopulateDBParameter(DbParameter dbParameter, string name, object value)
        {
            dbParameter.ParameterName = name;
            dbParameter.Value = value ?? DBNull.Value;
        }

        /// <summary>
        /// The number of rows the query gives, with copies of the parameters.
        /// </summary>
        protected int givePagedCount(DbConnection dbConnection, DbParameter[] dbParameters, string sqlStmt)
        {
            using (DbCommand countCommand = CreateDBCommand(dbConnection, "SELECT COUNT(*) FROM (" + sqlStmt + ") paged_count"))
            {
                addCopies(countCommand, dbParameters);
                return Convert.ToInt32(countCommand.ExecuteScalar());
            }
        }

        /// <summary>
        /// The command for one page of the query, with copies of the parameters: sorted by the
        /// column sortExpression (none when blank) in sortDir ("ASC"/"DESC"), blockSize rows from
        /// row currentIndex (0-based). currentIndex -1 or blockSize 0 gives all rows.
        /// </summary>
        protected DbCommand givePaged(DbConnection dbConnection, DbParameter[] dbParameters, string sqlStmt, int currentIndex,
            string sortExpression, string sortDir, int blockSize)
        {
            string pagedStmt = "SELECT * FROM (" + sqlStmt + ") paged";
            if (!string.IsNullOrWhiteSpace(sortExpression))
            {
                pagedStmt += " ORDER BY " + sortExpression + " " + sortDir;
            }
            bool allRows = currentIndex == -1 || blockSize == 0;
            if (!allRows)
            {
                pagedStmt += " LIMIT @PAGE_BLOCK_SIZE OFFSET @PAGE_CURRENT_INDEX";
            }
            DbCommand pagedCommand = CreateDBCommand(dbConnection, pagedStmt);
            addCopies(pagedCommand, dbParameters);
            if (!allRows)
            {
                DbParameter[] pagePara = CreateDBParameter(pagedCommand, 2);
                PopulateDBParameter(pagePara[0], "PAGE_BLOCK_SIZE", blockSize);
                PopulateDBParameter(pagePara[1], "PAGE_CURRENT_INDEX", currentIndex);
                pagedCommand.Parameters.AddRange(pagePara);
            }
            return pagedCommand;
        }

        /// <summary>
        /// A parameter belongs to one command only, so each command gets its own copies.
        /// </summary>
        private static void addCopies(DbCommand dbCommand, DbParameter[] dbParameters)
        {
            foreach (DbParameter dbParameter in dbParameters)
            {
                DbParameter copy = dbCommand.CreateParameter();
                copy.ParameterName = dbParameter.ParameterName;
                copy.Value = dbParameter.Value;
                dbCommand.Parameters.Add(copy);
            }
        }
    }
}
