using System.Linq;
using GenUtil.Dto;

namespace GenDataLayer.Dao.sql
{
    public partial class CodeTableDaoSql : CodeTableDao
    {
        private const string SQL_GET_CODE_TABLE_DESC =
            "SELECT E.DESCRIPTION AS TABLE_E, F.DESCRIPTION AS TABLE_F FROM dbo.CD_CODE_TABLE E"
            + " LEFT JOIN dbo.CD_CODE_TABLE F ON F.TABLE_NM = E.TABLE_NM AND F.CODE = E.CODE AND F.LANG_PREF = 'F'"
            + " WHERE E.TABLE_NM = @TABLE_NM AND E.CODE = @CODE AND E.LANG_PREF = 'E'";

        public CodeTableDto getCodeTableDesc(string tableName, string code)
        {
            return DaoSupport.query(SQL_GET_CODE_TABLE_DESC, reader => new CodeTableDto
            {
                TableE = DaoSupport.text(reader, "TABLE_E"),
                TableF = DaoSupport.text(reader, "TABLE_F")
            }, "@TABLE_NM", tableName, "@CODE", code).FirstOrDefault();
        }
    }
}
