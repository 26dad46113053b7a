using GenUtil.Dto;

namespace GenDataLayer.Dao
{
    /// <summary>
    /// The code tables, dbo.CD_CODE_TABLE (one row per code and language). Partial: each job adds its members in a file of its own.
    /// </summary>
    public partial interface CodeTableDao
    {
        /// <summary>
        /// The descriptions of the code in the table; null when there is none.
        /// </summary>
        CodeTableDto getCodeTableDesc(string tableName, string code);
    }
}
