using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;
using GenDataLayer.Dao;
using GenUtil.Util;

namespace GenServiceLayer.service.Impl
{
    public partial class CodeTableServiceImpl : CodeTableService
    {
        public List<ListItem> getCodeTableListItemsWoCode(string tableName)
        {
            string language = StringUtil.equalsIgnoreCase(UtilSettings.SessionContext.UserLanguagePref, Constants.LanguagePreferences.FRENCH) ? "F" : "E";
            return GenDaoFactory.getCodeTableDao().getCodeTableList(tableName, language)
                .Select(code => new ListItem(code.TableE, code.TableCode)).ToList();
        }
    }
}
