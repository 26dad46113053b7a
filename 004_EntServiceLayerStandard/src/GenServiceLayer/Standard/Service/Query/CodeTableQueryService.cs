using System.Collections.Generic;
using System.Linq;
using EntDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;

namespace GenServiceLayer.Standard.Service.Query
{
    public class CodeTableQueryService : ICodeTableQueryService
    {
        /// <summary>A language without texts of its own gets the English ones.</summary>
        public Dictionary<string, string> getAllCodeTable(string tableName, string language)
        {
            return EntDb.Query("SELECT CODE, DESCRIPTION FROM dbo.CD_CODE_TABLE WHERE TABLE_NAME = @TABLE_NAME AND LANG = @LANG ORDER BY CODE",
                    reader => new KeyValuePair<string, string>(EntDb.Text(reader, "CODE"), EntDb.Text(reader, "DESCRIPTION")),
                    "TABLE_NAME", tableName, "LANG", language == "F" ? "F" : "E")
                .ToDictionary(pair => pair.Key, pair => pair.Value);
        }

        public CdSrvcTransDto getCdSrvcTransDto(string srvcTransCd)
        {
            return EntDb.Query("SELECT * FROM dbo.CD_SRVC_TRANS WHERE SRVC_TRANS_CD = @CD", reader => new CdSrvcTransDto
            {
                SrvcTransCd = EntDb.Text(reader, "SRVC_TRANS_CD"),
                SrvcFeeAmt = EntDb.Amount(reader, "SRVC_FEE_AMT"),
            }, "CD", srvcTransCd).FirstOrDefault();
        }

        public List<string> getCityRelated(string city, string jur)
        {
            return EntDb.Query("SELECT * FROM dbo.CD_CITY WHERE UPPER(CITY_NAME) = UPPER(@CITY) AND JUR = @JUR", reader => new List<string>
            {
                EntDb.Text(reader, "CITY_CD"), EntDb.Text(reader, "CITY_NAME"), EntDb.Text(reader, "JUR"),
                EntDb.Int(reader, "FIPS_CNTY_CD").ToString(), EntDb.Text(reader, "ZIP"), EntDb.Text(reader, "PO_BOX_F"),
            }, "CITY", city ?? "", "JUR", jur ?? "").FirstOrDefault();
        }
    }
}
