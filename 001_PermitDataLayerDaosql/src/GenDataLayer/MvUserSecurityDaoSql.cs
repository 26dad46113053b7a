/*
 * Reads user data from three tables: the users behind a PSUID, a user's password row, and whether
 * the user's role grants a function URL. Each method gets a connection from getDatabaseConnection,
 * builds a parameterised command and reads the result. It closes the connection in finally, even
 * when it returns from inside the try or throws. Any failure is logged as fatal with the input
 * values and rethrown as a DaoException that wraps the original exception and repeats its message.
 * The methods share only the static logger, so they can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading.Tasks;
using GenUtil.Dto.Enterprise;
using GenUtil.Util;
using PermitDataLayer.Dao.sql;

namespace GenDataLayer.Dao.sql
{
    /// <summary>
    /// The users (dbo.MV_USER), their passwords (dbo.MV_USER_SECURITY) and the functions of their
    /// roles (dbo.MV_ROLE_FUNCTION). User ids are kept in upper case.
    /// </summary>
    public class MvUserSecurityDaoSql : BasicDaoSql, MvUserSecurityDao
    {
        /// <summary>
        /// One logger for the whole class; each catch block writes to it before rethrowing.
        /// </summary>
        private static readonly AppLogger logger = new AppLogger(typeof(MvUserSecurityDaoSql));

        /// <summary>
        /// PSUID is compared as given, without UPPER, and rows are sorted by USER_ID, so one PSUID
        /// can give several users in a stable order.
        /// </summary>
        private const string SQL_GET_USERS_BY_PSUID =
            "SELECT USER_ID, USER_STATUS_IND, ACCOUNT_NO, USER_ROLE FROM dbo.MV_USER WHERE PSUID = @PSUID ORDER BY USER_ID";
        /// <summary>
        /// UPPER on the parameter lets a lower- or mixed-case id match, e.g. "ab12" finds the row
        /// "AB12".
        /// </summary>
        private const string SQL_GET_MV_USER_SECURITY_BY_USER_ID =
            "SELECT USER_ID, USER_PASSWORD FROM dbo.MV_USER_SECURITY WHERE USER_ID = UPPER(@USER_ID)";
        /// <summary>
        /// Joins the user to its role's functions; the count is zero when the user is missing, when
        /// the role has no function rows, or when the URL does not match exactly.
        /// </summary>
        private const string SQL_IS_FUNCTION_ASSIGNED_TO_USER =
            "SELECT COUNT(*) FROM dbo.MV_USER U INNER JOIN dbo.MV_ROLE_FUNCTION F ON F.USER_ROLE = U.USER_ROLE"
            + " WHERE U.USER_ID = UPPER(@USER_ID) AND F.FUNCTION_URL = @FUNCTION_URL";

        public async Task<IEnumerable<MvUserPsuidDto>> GetUsersByPsuidAsync(string psuid)
        {
            // Filled row by row and returned as is, so a PSUID with no users gives an empty list,
            // not null.
            List<MvUserPsuidDto> users = new List<MvUserPsuidDto>();
            DbConnection dbConnection = null;
            try
            {
                dbConnection = getDatabaseConnection();
                using (DbCommand selectCommand = CreateDBCommand(dbConnection, SQL_GET_USERS_BY_PSUID))
                {
                    DbParameter[] objPara = CreateDBParameter(selectCommand, 1);
                    PopulateDBParameter(objPara[0], "PSUID", psuid);
                    selectCommand.Parameters.AddRange(objPara);
                    using (DbDataReader dbReader = await selectCommand.ExecuteReaderAsync())
                    {
                        while (await dbReader.ReadAsync())
                        {
                            MvUserPsuidDto user = new MvUserPsuidDto();
                            user.UserId = Convert.ToString(dbReader["USER_ID"]);
                            user.UserStatusInd = Convert.ToString(dbReader["USER_STATUS_IND"]);
                            // A NULL account number becomes an empty string; the other columns go
                            // through Convert.ToString, which also gives an empty string for
                            // DBNull.
                            user.AccountNbr = dbReader["ACCOUNT_NO"] == DBNull.Value ? string.Empty : Convert.ToString(dbReader["ACCOUNT_NO"]);
                            user.RoleName = Convert.ToString(dbReader["USER_ROLE"]);
                            users.Add(user);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvUserSecurityDaoSql.GetUsersByPsuidAsync() -Data[psuid=" + psuid + "]", e);
                throw new DaoException("Exception in MvUserSecurityDaoSql.GetUsersByPsuidAsync() - " + e.Message, e);
            }
            finally
            {
                // dbConnection is still null when getDatabaseConnection itself threw, and then
                // there is nothing to close.
                if (dbConnection != null)
                {
                    dbConnection.Close();
                }
            }
            return users;
        }

        public MvUserSecurityDto getMvUserSecurityDtoByUserId(string userId)
        {
            MvUserSecurityDto mvUserSecurityDto = null;
            DbConnection dbConnection = null;
            try
            {
                dbConnection = getDatabaseConnection();
                using (DbCommand selectCommand = CreateDBCommand(dbConnection, SQL_GET_MV_USER_SECURITY_BY_USER_ID))
                {
                    DbParameter[] objPara = CreateDBParameter(selectCommand, 1);
                    PopulateDBParameter(objPara[0], "USER_ID", userId);
                    selectCommand.Parameters.AddRange(objPara);
                    using (DbDataReader dbReader = selectCommand.ExecuteReader())
                    {
                        // Only the first row is read; a user with no row leaves the result null.
                        if (dbReader.Read())
                        {
                            mvUserSecurityDto = new MvUserSecurityDto();
                            mvUserSecurityDto.UserId = Convert.ToString(dbReader["USER_ID"]);
                            mvUserSecurityDto.UserPassword = Convert.ToString(dbReader["USER_PASSWORD"]);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvUserSecurityDaoSql.getMvUserSecurityDtoByUserId() -Data[userId=" + userId + "]", e);
                throw new DaoException("Exception in MvUserSecurityDaoSql.getMvUserSecurityDtoByUserId() - " + e.Message, e);
            }
            finally
            {
                if (dbConnection != null)
                {
                    dbConnection.Close();
                }
            }
            return mvUserSecurityDto;
        }

        public bool isFunctionAssignedToUser(string userId, string functionUrl)
        {
            DbConnection dbConnection = null;
            try
            {
                dbConnection = getDatabaseConnection();
                using (DbCommand selectCommand = CreateDBCommand(dbConnection, SQL_IS_FUNCTION_ASSIGNED_TO_USER))
                {
                    DbParameter[] objPara = CreateDBParameter(selectCommand, 2);
                    PopulateDBParameter(objPara[0], "USER_ID", userId);
                    PopulateDBParameter(objPara[1], "FUNCTION_URL", functionUrl);
                    selectCommand.Parameters.AddRange(objPara);
                    // COUNT(*) can come back as a wider integer type depending on the provider, so
                    // Convert.ToInt32 normalises it; e.g. a role holding the URL twice gives 2,
                    // which is > 0, so the result is true. The finally block still closes the
                    // connection after this return.
                    return Convert.ToInt32(selectCommand.ExecuteScalar()) > 0;
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvUserSecurityDaoSql.isFunctionAssignedToUser() -Data[userId=" + userId + ", functionUrl=" + functionUrl + "]", e);
                throw new DaoException("Exception in MvUserSecurityDaoSql.isFunctionAssignedToUser() - " + e.Message, e);
            }
            finally
            {
                if (dbConnection != null)
                {
                    dbConnection.Close();
                }
            }
        }
    }
}
