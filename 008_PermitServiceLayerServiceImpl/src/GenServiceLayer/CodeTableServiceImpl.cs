using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;
using GenDataLayer.Dao;
using GenUtil.Dto;
using GenUtil.Util;

namespace GenServiceLayer.service.Impl
{
    public partial class CodeTableServiceImpl : CodeTableService
    {
        public List<ListItem> getCodeTableListItemsWoCode(string tableName)
        {
            return GenDaoFactory.getCodeTableDao().getCodeTableList(tableName, language())
                .Select(code => new ListItem(code.TableE, code.TableCode)).ToList();
        }

        public string getCodeTableDescNew(string tableName, string code)
        {
            return GenDaoFactory.getCodeTableDao().getCodeTableList(tableName, language())
                .Where(entry => entry.TableCode == code).Select(entry => entry.TableE).FirstOrDefault() ?? "";
        }

        public List<CodeTableDto> getAllCodeTable(string tableName)
        {
            List<CodeTableDto> french = GenDaoFactory.getCodeTableDao().getCodeTableList(tableName, "F");
            List<CodeTableDto> codes = GenDaoFactory.getCodeTableDao().getCodeTableList(tableName, "E");
            foreach (CodeTableDto code in codes)
            {
                code.TableF = french.Where(entry => entry.TableCode == code.TableCode).Select(entry => entry.TableE).FirstOrDefault();
            }
            return codes;
        }

        /// <summary>E, or F for users who prefer French.</summary>
        private static string language()
        {
            return StringUtil.equalsIgnoreCase(UtilSettings.SessionContext.UserLanguagePref, Constants.LanguagePreferences.FRENCH) ? "F" : "E";
        }
    }
}
