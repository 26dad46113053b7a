using System.Collections.Generic;
using GenUtil.Dto;

namespace GenServiceLayer.service
{
    /// <summary>
    /// The code tables. Partial: each job adds its members in a file of its own.
    /// </summary>
    public partial interface CodeTableService
    {
        /// <summary>The codes of the code table.</summary>
        List<CodeTableDto> getAllCodeTable(string tableName);

        /// <summary>The code of the table (with its descriptions); null when there is none.</summary>
        CodeTableDto getCodeTableDesc(string tableName, string tableCode);

        /// <summary>The code's description in the user's language; empty when there is no such code.</summary>
        string getCodeTableDescNew(string tableName, string tableCode);

        /// <summary>"code - description" in the user's language; empty when there is no such code.</summary>
        string getCodeTableDescNewWithhif(string tableName, string tableCode);
    }
}
