/*
 * Gives the codes of one code table with their English and French descriptions, pairing the
 * English and French rows of each code in dbo.CD_CODE_TABLE.
 */
using System.Collections.Generic;
using GenUtil.Dto;

namespace GenDataLayer.Dao.sql
{
    public partial class CodeTableDaoSql : CodeTableDao
    {
        /// <summary>
        /// The English row drives the result, so a code with only a French row is left out; the
        /// LEFT JOIN keeps a code with no French row, with TABLE_F NULL.
        /// </summary>
        private const string SQL_GET_CODE_TABLE =
            "SELECT e.CODE, e.DESCRIPTION AS TABLE_E, f.DESCRIPTION AS TABLE_F FROM dbo.CD_CODE_TABLE e"
            + " LEFT JOIN dbo.CD_CODE_TABLE f ON f.TABLE_NM = e.TABLE_NM AND f.CODE = e.CODE AND f.LANG_PREF = 'F'"
            + " WHERE e.TABLE_NM = @TABLE_NAME AND e.LANG_PREF = 'E' ORDER BY e.CODE";

        public List<CodeTableDto> getAllCodeTable(string tableName)
        {
            return DaoSupport.query(SQL_GET_CODE_TABLE, reader => new CodeTableDto
            {
                TableCode = DaoSupport.text(reader, "CODE"),
                TableE = DaoSupport.text(reader, "TABLE_E"),
                TableF = DaoSupport.text(reader, "TABLE_F")
            }, "@TABLE_NAME", tableName);
        }
    }
}
