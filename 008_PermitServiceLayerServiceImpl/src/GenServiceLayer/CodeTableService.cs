using System.Collections.Generic;
using System.Web.UI.WebControls;
using GenUtil.Dto;

namespace GenServiceLayer.service
{
    /// <summary>
    /// The code tables. Partial: each job adds its members in a file of its own.
    /// </summary>
    public partial interface CodeTableService
    {
        /// <summary>
        /// The codes of the table as list items: the description in the user's language as text,
        /// the code as value.
        /// </summary>
        List<ListItem> getCodeTableListItemsWoCode(string tableName);

        /// <summary>
        /// The description of the code in the user's language; "" when the table has no such code.
        /// </summary>
        string getCodeTableDescNew(string tableName, string code);

        /// <summary>
        /// The codes of the table with their English (TableE) and French (TableF) descriptions, by code.
        /// </summary>
        List<CodeTableDto> getAllCodeTable(string tableName);
    }
}
