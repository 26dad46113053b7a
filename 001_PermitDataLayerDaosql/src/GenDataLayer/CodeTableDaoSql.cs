using System.Linq;
using GenUtil.Dto;

namespace GenDataLayer.Dao.sql
{
    public partial class CodeTableDaoSql : CodeTableDao
    {
        private const string SQL_GET_CODE_TABLE_DESC =
            "SELECT TABLE_E, TABLE_F FROM dbo.CD_CODE_TABLE WHERE TABLE_NAME = @TABLE_NAME AND CODE = @CODE";

        public CodeTableDto getCodeTableDesc(string tableName, string code)
        {
            return DaoSupport.query(SQL_GET_CODE_TABLE_DESC, reader => new CodeTableDto
            {
                TableE = DaoSupport.text(reader, "TABLE_E"),
                TableF = DaoSupport.text(reader, "TABLE_F")
            }, "@TABLE_NAME", tableName, "@CODE", code).FirstOrDefault();
        }
    }
}
