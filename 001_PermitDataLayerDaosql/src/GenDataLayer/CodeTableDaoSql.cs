using System.Collections.Generic;
using GenUtil.Dto;

namespace GenDataLayer.Dao.sql
{
    public partial class CodeTableDaoSql : CodeTableDao
    {
        private const string SQL_GET_CODES =
            "SELECT CODE, MAX(CASE WHEN LANG_PREF = 'E' THEN DESCRIPTION END) AS TABLE_E, MAX(CASE WHEN LANG_PREF = 'F' THEN DESCRIPTION END) AS TABLE_F"
            + " FROM dbo.CD_CODE_TABLE WHERE TABLE_NM = @TABLE_NM GROUP BY CODE ORDER BY CODE";

        public List<CodeTableDto> getAllCodeTable(string tableName)
        {
            return DaoSupport.query(SQL_GET_CODES, reader => new CodeTableDto
            {
                TableCode = DaoSupport.text(reader, "CODE"),
                TableE = DaoSupport.text(reader, "TABLE_E"),
                TableF = DaoSupport.text(reader, "TABLE_F")
            }, "@TABLE_NM", tableName);
        }
    }
}
