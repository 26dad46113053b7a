using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using GenUtil.Dto;

namespace GenServiceLayer.service
{
    public partial interface CodeTableService
    {
        /// <summary>The code whose English description is the text (case ignored); null when none.</summary>
        CodeTableDto getCodeTableCd(string tableName, string descriptionE);

        /// <summary>The code whose French description is the text (case ignored); null when none.</summary>
        CodeTableDto getCodeTableByTableF(string tableName, string descriptionF);

        /// <summary>The codes of the table (as getAllCodeTable).</summary>
        List<CodeTableDto> getCodeTableData(string tableName);

        /// <summary>List items of the entries: value code(entry), text textE(entry) or, in French (language F), textF(entry).</summary>
        List<ListItem> getCodeTableListItems<T>(string tableName, IEnumerable<T> entries, string language, Func<T, string> code,
            Func<T, string> textE, Func<T, string> textF);
    }
}
