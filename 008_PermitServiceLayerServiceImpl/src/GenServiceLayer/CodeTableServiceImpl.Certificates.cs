/*
 * Turns every code of a table into list items, choosing the French or English description from the
 * session user's language preference.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;
using GenUtil.Util;

namespace GenServiceLayer.service.Impl
{
    public partial class CodeTableServiceImpl
    {
        public List<ListItem> getCodeTableListItemsWoCode(string tableName)
        {
            // Any other preference gives English.
            bool french = StringUtil.equalsIgnoreCase(UtilSettings.SessionContext.UserLanguagePref, Constants.LanguagePreferences.FRENCH);
            return getAllCodeTable(tableName).Select(code => new ListItem(french ? code.TableF : code.TableE, code.TableCode)).ToList();
        }
    }
}
