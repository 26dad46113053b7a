using System.Collections.Generic;
using GenUtil.Dto;

namespace GenDataLayer.Dao
{
    /// <summary>
    /// The code tables, dbo.CD_CODE_TABLE.
    /// </summary>
    public partial interface CodeTableDao
    {
        List<CodeTableDto> getAllCodeTable(string tableName);
    }
}
