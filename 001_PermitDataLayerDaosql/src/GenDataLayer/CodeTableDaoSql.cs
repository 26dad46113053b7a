using System.Collections.Generic;
using GenUtil.Dto;

namespace GenDataLayer.Dao.sql
{
    public partial class CodeTableDaoSql : CodeTableDao
    {
        private const string SQL_GET_CODE_TABLE =
            "SELECT CODE, DESCRIPTION FROM dbo.CD_CODE_TABLE WHERE TABLE_NM = @TABLE_NM AND LANG_PREF = @LANG_PREF ORDER BY CODE";

        public List<CodeTableDto> getCodeTableList(string tableName, string languagePref)
        {
            return DaoSupport.query(SQL_GET_CODE_TABLE, reader => new CodeTableDto
            {
                TableCode = DaoSupport.text(reader, "CODE"),
                TableE = DaoSupport.text(reader, "DESCRIPTION")
            }, "@TABLE_NM", tableName, "@LANG_PREF", languagePref);
        }
    }
}
