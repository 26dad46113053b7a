/*
 * Adds reverse lookups, which find a code by its English or French description, and builds list
 * items from any entries through caller-given selectors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;
using GenUtil.Dto;
using GenUtil.Util;

namespace GenServiceLayer.service.Impl
{
    public partial class CodeTableServiceImpl
    {
        public CodeTableDto getCodeTableCd(string tableName, string descriptionE)
        {
            // Only the search text is trimmed, with null treated as empty; stored descriptions are
            // compared as they are, and Find returns the first match.
            return getAllCodeTable(tableName).Find(dto => StringUtil.equalsIgnoreCase(dto.TableE, (descriptionE ?? "").Trim()));
        }

        public CodeTableDto getCodeTableByTableF(string tableName, string descriptionF)
        {
            return getAllCodeTable(tableName).Find(dto => StringUtil.equalsIgnoreCase(dto.TableF, (descriptionF ?? "").Trim()));
        }

        public List<CodeTableDto> getCodeTableData(string tableName)
        {
            return getAllCodeTable(tableName);
        }

        public List<ListItem> getCodeTableListItems<T>(string tableName, IEnumerable<T> entries, string language, Func<T, string> code,
            Func<T, string> textE, Func<T, string> textF)
        {
            // The language comes from the caller, not the session; anything but French, case
            // ignored, takes the English text.
            bool french = StringUtil.equalsIgnoreCase(language, Constants.LanguagePreferences.FRENCH);
            return entries.Select(entry => new ListItem(french ? textF(entry) : textE(entry), code(entry))).ToList();
        }
    }
}
