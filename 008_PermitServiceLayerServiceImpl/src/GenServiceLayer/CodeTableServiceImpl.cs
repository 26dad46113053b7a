/*
 * Core code table lookups: getCodeTableDesc loads the whole table through getAllCodeTable and
 * searches it in memory, and the description methods build on it in turn, choosing French or
 * English from the session.
 */
using System.Collections.Generic;
using GenDataLayer.Dao;
using GenUtil.Dto;
using GenUtil.Util;

namespace GenServiceLayer.service.Impl
{
    public partial class CodeTableServiceImpl : CodeTableService
    {
        public List<CodeTableDto> getAllCodeTable(string tableName)
        {
            return GenDaoFactory.getCodeTableDao().getAllCodeTable(tableName);
        }

        public CodeTableDto getCodeTableDesc(string tableName, string tableCode)
        {
            // Only the argument is trimmed; stored codes must match exactly and case-sensitively.
            string code = tableCode == null ? null : tableCode.Trim();
            return getAllCodeTable(tableName).Find(dto => dto.TableCode == code);
        }

        public string getCodeTableDescNew(string tableName, string tableCode)
        {
            CodeTableDto dto = getCodeTableDesc(tableName, tableCode);
            if (dto == null)
            {
                return "";
            }
            return StringUtil.equalsIgnoreCase(UtilSettings.SessionContext.UserLanguagePref, Constants.LanguagePreferences.FRENCH) ? dto.TableF : dto.TableE;
        }

        public string getCodeTableDescNewWithhif(string tableName, string tableCode)
        {
            string description = getCodeTableDescNew(tableName, tableCode);
            // A missing code gives empty; otherwise the trimmed code leads, e.g. " 01 " with "Car"
            // gives "01 - Car".
            return description == "" ? "" : tableCode.Trim() + " - " + description;
        }
    }
}
