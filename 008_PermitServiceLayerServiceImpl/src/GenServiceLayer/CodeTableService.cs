using GenUtil.Dto;

namespace GenServiceLayer.service
{
    /// <summary>
    /// The code tables. Partial: each job adds its members in a file of its own.
    /// </summary>
    public partial interface CodeTableService
    {
        /// <summary>
        /// The descriptions of the code in the table; null when there is none.
        /// </summary>
        CodeTableDto getCodeTableDesc(string tableName, string code);
    }
}
