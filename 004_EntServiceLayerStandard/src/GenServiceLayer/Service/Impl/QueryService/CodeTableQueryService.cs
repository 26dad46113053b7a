using System;
using System.Collections.Generic;
using System.Linq;
using EntDataLayer.Common;
using EntDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Constant;
using Utility.Standard.Dto.Enterprise;

namespace GenServiceLayer.Standard.Service.Impl.QueryService
{
    public class CodeTableQueryService : ICodeTableQueryService
    {
        private const string SQL_CODES = "SELECT CODE, DESCRIPTION FROM dbo.CD_CODE_TABLE WHERE TABLE_NM = @TABLE_NM AND LANG_PREF = @LANG_PREF ORDER BY CODE";
        private const string SQL_FEE_TYPE = "SELECT SRVC_FEE_TYPE, FEE_GL_CD, SRVC_FEE_AMT FROM dbo.CD_SRVC_FEE_TYPE WHERE SRVC_FEE_TYPE = @SRVC_FEE_TYPE";

        /// <summary>A language without texts of its own gets the English ones.</summary>
        public Dictionary<string, string> getAllCodeTable(string tableName, string languagePref)
        {
            Dictionary<string, object> parameters = new Dictionary<string, object> { ["TABLE_NM"] = tableName, ["LANG_PREF"] = languagePref == "F" ? "F" : "E" };
            return SqlHelper.Query(SQL_CODES, parameters, r => new KeyValuePair<string, string>(r.GetString("CODE"), r.GetString("DESCRIPTION")))
                .ToDictionary(c => c.Key, c => c.Value);
        }

        public CdSrvcFeeTypeDto getCdSrvcFeeTypeDto(string srvcFeeType)
        {
            return SqlHelper.Query(SQL_FEE_TYPE, new Dictionary<string, object> { ["SRVC_FEE_TYPE"] = srvcFeeType }, r => new CdSrvcFeeTypeDto
            {
                SrvcFeeType = r.GetString("SRVC_FEE_TYPE"),
                FeeGlCd = r.GetString("FEE_GL_CD"),
                SrvcFeeAmt = Convert.ToDecimal(r["SRVC_FEE_AMT"]),
            }).FirstOrDefault();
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
