/*
 * Declares the token store, a factory method that hands it out, and its SQL implementation, which
 * writes one token row per call through DaoSupport.execute.
 */
using GenUtil.Dto;

namespace GenDataLayer.Dao
{
    /// <summary>The security tokens (dbo.MCS_SECURITY_TOKEN).</summary>
    public interface SecurityTokenDao
    {
        void insertSecurityTokenDto(SecurityTokenDto dto);
    }

    public partial class GenDaoFactory
    {
        public static SecurityTokenDao getSecurityTokenDao()
        {
            // A new instance on each call is enough, because the class keeps no state and each
            // insert opens its own connection.
            return new sql.SecurityTokenDaoSql();
        }
    }
}

namespace GenDataLayer.Dao.sql
{
    public class SecurityTokenDaoSql : SecurityTokenDao
    {
        private const string SQL_INSERT_TOKEN = "INSERT INTO dbo.MCS_SECURITY_TOKEN (TOKEN_ID, USER_ID, STATUS_IND, OFFICE_ID, LAST_UPD_USERID, LAST_UPD_TS)"
            + " VALUES (@TOKEN_ID, @USER_ID, @STATUS_IND, @OFFICE_ID, @LAST_UPD_USERID, @LAST_UPD_TS)";

        public void insertSecurityTokenDto(SecurityTokenDto dto)
        {
            DaoSupport.execute(SQL_INSERT_TOKEN, "@TOKEN_ID", dto.TokenId, "@USER_ID", dto.UserId, "@STATUS_IND", dto.StatusInd,
                "@OFFICE_ID", dto.OfficeId, "@LAST_UPD_USERID", dto.LastUpdUserId, "@LAST_UPD_TS", dto.LastUpdTs);
        }
    }
}
