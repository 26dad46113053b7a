using System.Collections.Generic;
using GenUtil.Dto;

namespace GenDataLayer.Dao
{
    /// <summary>
    /// The code tables, dbo.CD_CODE_TABLE. Partial: each job adds its members in a file of its own.
    /// </summary>
    public partial interface CodeTableDao
    {
        /// <summary>
        /// The codes of the table with their descriptions in the language (E/F), by code.
        /// </summary>
        List<CodeTableDto> getCodeTableList(string tableName, string languagePref);
    }
}
