using System;
using System.Collections.Generic;
using System.Linq;
using EntDataLayer.Common;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Constant;

namespace GenServiceLayer.Standard.Service.Impl.QueryService
{
    public class CodeTableQueryService : ICodeTableQueryService
    {
        private const string SQL_CODES = "SELECT CODE, DESCRIPTION FROM dbo.CD_CODE_TABLE WHERE TABLE_NM = @TABLE_NM AND LANG_PREF = @LANG_PREF ORDER BY CODE";
        private const string SQL_FEE_TYPE = "SELECT SRVC_FEE_TYPE, FEE_GL_CD, SRVC_FEE_AMT FROM dbo.CD_SRVC_FEE_TYPE WHERE SRVC_FEE_TYPE = @SRVC_FEE_TYPE";

        public Dictionary<string, string> getAllCodeTable(string tableName, string languagePref)
        {
            Dictionary<string, object> parameters = new Dictionary<string, object> { ["TABLE_NM"] = tableName, ["LANG_PREF"] = languagePref };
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
    }
}
