using System;
using System.Collections;
using System.Linq;
using System.Web.UI.WebControls;
using GenUtil.Dto;

namespace GenUtil.Util
{
    public static class DropDownListExtensions
    {
        /// <summary>Binds the list's code-table rows (its DataSource) sorted by their text in the language (F: French), the code as value.</summary>
        public static void DataBindingWithSortOrder(this DropDownList list, string language)
        {
            bool french = StringUtil.equalsIgnoreCase(language, Constants.LanguagePreferences.FRENCH);
            list.Items.AddRange(((IEnumerable)list.DataSource).Cast<CodeTableDto>()
                .Select(code => new ListItem(french ? code.TableF : code.TableE, code.TableCode)).OrderBy(item => item.Text).ToArray());
        }

        /// <summary>Selects the item whose key(value) is the value; leaves the selection when none has it.</summary>
        public static void SetSelectedValue(this DropDownList list, Func<string, string> key, string value)
        {
            ListItem item = list.Items.Cast<ListItem>().FirstOrDefault(i => key(i.Value) == value);
            if (item != null)
            {
                list.ClearSelection();
                item.Selected = true;
            }
        }
    }
}
