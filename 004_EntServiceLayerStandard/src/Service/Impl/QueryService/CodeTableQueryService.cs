using System.Collections.Generic;
using System.Linq;
using EntDataLayer.Common;
using EntServiceLayer.Standard.Service.IQuery;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class CodeTableQueryService : ICodeTableQueryService
    {
        public Dictionary<string, string> getAllCodeTable(string tableName, string languagePref)
        {
            return SqlHelper.Query("SELECT CODE, DESCRIPTION FROM dbo.CD_CODE_TABLE WHERE TABLE_NM = @TABLE_NM AND LANG_PREF = @LANG_PREF ORDER BY CODE",
                new Dictionary<string, object> { { "TABLE_NM", tableName }, { "LANG_PREF", languagePref } },
                r => new KeyValuePair<string, string>(r.GetString("CODE"), r.GetString("DESCRIPTION"))).ToDictionary(c => c.Key, c => c.Value);
        }

        public bool checkZipCountyAndCityValidity(string zip, string city, string county, string juris)
        {
            return SqlHelper.Query("SELECT 1 FROM dbo.CD_ZIP_CITY WHERE ZIP = @ZIP AND UPPER(CITY) = UPPER(@CITY) AND UPPER(COUNTY) = UPPER(@COUNTY) AND JUR = @JUR",
                new Dictionary<string, object> { { "ZIP", zip }, { "CITY", city?.Trim() }, { "COUNTY", county?.Trim() }, { "JUR", juris } }, r => 1).Any();
        }
    }
}
