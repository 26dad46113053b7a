using System.Collections.Generic;
using System.Web.UI.WebControls;

namespace GenServiceLayer.service
{
    public partial interface CodeTableService
    {
        /// <summary>
        /// The codes of the table as list items: the description in the user's language as text,
        /// the code as value.
        /// </summary>
        List<ListItem> getCodeTableListItemsWoCode(string tableName);
    }
}
