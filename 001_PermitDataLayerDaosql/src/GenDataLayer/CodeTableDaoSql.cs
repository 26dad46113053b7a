using System.Collections.Generic;
using GenUtil.Dto;

namespace GenDataLayer.Dao.sql
{
    public partial class CodeTableDaoSql : CodeTableDao
    {
        private const string SQL_GET_CODES =
            "SELECT CODE, TABLE_E, TABLE_F FROM dbo.CD_CODE_TABLE WHERE TABLE_NAME = @TABLE_NAME ORDER BY CODE";

        public List<CodeTableDto> getAllCodeTable(string tableName)
        {
            return DaoSupport.query(SQL_GET_CODES, reader => new CodeTableDto
            {
                TableCode = DaoSupport.text(reader, "CODE"),
                TableE = DaoSupport.text(reader, "TABLE_E"),
                TableF = DaoSupport.text(reader, "TABLE_F")
            }, "@TABLE_NAME", tableName);
        }
    }
}
