using System.Collections.Generic;
using GenUtil.Dto;

namespace GenDataLayer.Dao
{
    /// <summary>
    /// The code tables, dbo.CD_CODE_TABLE (one row per code and language). Partial: each job adds its members in a file of its own.
    /// </summary>
    public partial interface CodeTableDao
    {
        List<CodeTableDto> getAllCodeTable(string tableName);
    }
}
