/*
 * Loads one user row from dbo.MV_USER by id and maps its eight columns onto an MvUserDto through
 * DaoSupport.query, which opens and closes its own connection for the call.
 */
using System.Linq;
using GenUtil.Dto.Enterprise;

namespace GenDataLayer.Dao.sql
{
    public class MvUserDaoSql : MvUserDao
    {
        private const string SQL_GET_USER =
            "SELECT USER_ID, USER_NAME, USER_TYPE, USER_ROLE, OFFICE_ID, LOC_ID, USER_LANGUAGE_PREFERENCE, USER_EMAIL FROM dbo.MV_USER WHERE USER_ID = @USER_ID";

        public MvUserDto getMvUserDto(string userId)
        {
            // The id is matched as given, with no case change; FirstOrDefault turns zero rows into
            // null, and NULL columns come back as null strings through DaoSupport.text.
            return DaoSupport.query(SQL_GET_USER, reader => new MvUserDto
            {
                UserId = DaoSupport.text(reader, "USER_ID"),
                UserName = DaoSupport.text(reader, "USER_NAME"),
                UserType = DaoSupport.text(reader, "USER_TYPE"),
                UserRole = DaoSupport.text(reader, "USER_ROLE"),
                OfficeId = DaoSupport.text(reader, "OFFICE_ID"),
                LocId = DaoSupport.text(reader, "LOC_ID"),
                UserLanguagePreference = DaoSupport.text(reader, "USER_LANGUAGE_PREFERENCE"),
                UserEmail = DaoSupport.text(reader, "USER_EMAIL")
            }, "@USER_ID", userId).FirstOrDefault();
        }
    }
}
