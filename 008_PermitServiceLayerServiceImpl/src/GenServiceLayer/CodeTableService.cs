using System.Collections.Generic;
using GenUtil.Dto;

namespace GenServiceLayer.service
{
    public partial interface CodeTableService
    {
        /// <summary>The codes of the code table, by code.</summary>
        List<CodeTableDto> getAllCodeTable(string tableName);
    }
}
