/*
 * Runs the lookup queries behind the code-table service: code and description pairs per table and
 * language, GL codes in effect on a date, pay types, service fee types and zip, city and county
 * checks. Each method sends one parameterised query through the inherited query or scalar helper
 * and maps columns by name. Both code-table methods turn the language flag into LANG_PREF 'F' or
 * 'E' the same way.
 */
using System.Collections.Generic;
using System.Linq;
using EntDataLayer.Standard.Dao;
using Utility.Standard.Dto.Constant;
using Utility.Standard.Dto.Enterprise;

namespace GenDataLayer.Standard.Dao
{
    /// <summary>The code tables (dbo.CD_CODE_TABLE, one row per language), the pay types (dbo.CD_PAY_TYPE) and the service fee types (dbo.CD_SRVC_FEE_TYPE).</summary>
    public class CodeTableDao : BasicDao
    {
        public List<KeyValuePair<string, string>> getCodeTable(string codeTable, bool french)
        {
            // Rows come back as a list of pairs in CODE order rather than as a dictionary, so
            // duplicate codes survive here; CodeTableQueryService.getAllCodeTable is where they
            // become dictionary keys.
            return query("SELECT CODE, DESCRIPTION FROM dbo.CD_CODE_TABLE WHERE TABLE_NM = @TABLE_NM AND LANG_PREF = @LANG_PREF ORDER BY CODE",
                r => new KeyValuePair<string, string>(get<string>(r, "CODE"), get<string>(r, "DESCRIPTION")), "TABLE_NM", codeTable, "LANG_PREF", french ? "F" : "E");
        }

        public List<CdGlCodeDto> getGlCodes(System.DateTime date)
        {
            // A row with a null EFF_DT counts as in effect on any date. The query has no ORDER BY,
            // so callers must not rely on the row order.
            return query("SELECT GL_CD, SABHRS_DESC, SABHRS_ACCOUNT_CODE, SABHRS_ACCOUNT_FUND, SABHRS_ORG FROM dbo.CD_GL_CODE WHERE EFF_DT IS NULL OR EFF_DT <= @EFF_DT", r => new CdGlCodeDto
            {
                GlCd = get<string>(r, "GL_CD"),
                SabhrsDesc = get<string>(r, "SABHRS_DESC"),
                SabhrsAccount = get<string>(r, "SABHRS_ACCOUNT_CODE"),
                SabhrsFund = get<string>(r, "SABHRS_ACCOUNT_FUND"),
                SabhrsOrg = get<string>(r, "SABHRS_ORG"),
            }, "EFF_DT", date);
        }

        public string getCodeTableDesc(string codeTable, string code, bool french)
        {
            // Uses the same table and language mapping as getCodeTable, narrowed to one code and
            // read as a single value cast to string.
            return (string)scalar("SELECT DESCRIPTION FROM dbo.CD_CODE_TABLE WHERE TABLE_NM = @TABLE_NM AND CODE = @CODE AND LANG_PREF = @LANG_PREF",
                "TABLE_NM", codeTable, "CODE", code, "LANG_PREF", french ? "F" : "E");
        }

        public List<CdPayTypeDto> getPayTypes()
        {
            // Sorted by PRIORITY_ORDER, so the list is in priority order; getCdPayTypeDto searches
            // this same list.
            return query("SELECT PAY_TYPE, PAY_TYPE_DESC, CURRENCY_TYPE, PRIORITY_ORDER, SKIP_BANK_DEPOSIT_F FROM dbo.CD_PAY_TYPE ORDER BY PRIORITY_ORDER", r => new CdPayTypeDto
            {
                PayType = get<string>(r, "PAY_TYPE"),
                PayTypeDesc = get<string>(r, "PAY_TYPE_DESC"),
                CurrencyType = get<string>(r, "CURRENCY_TYPE"),
                Priority_Order = get<int>(r, "PRIORITY_ORDER"),
                SkipBankDepositF = get<string>(r, "SKIP_BANK_DEPOSIT_F"),
            });
        }

        /// <summary>A service fee type, or null.</summary>
        public CdSrvcFeeTypeDto getSrvcFeeType(string srvcFeeType)
        {
            // FirstOrDefault yields null when the type has no row. If several rows match, which
            // one comes first is not fixed, because the query has no ORDER BY.
            return query("SELECT SRVC_FEE_TYPE, FEE_GL_CD, SRVC_FEE_AMT FROM dbo.CD_SRVC_FEE_TYPE WHERE SRVC_FEE_TYPE = @SRVC_FEE_TYPE", r => new CdSrvcFeeTypeDto
            {
                SrvcFeeType = get<string>(r, "SRVC_FEE_TYPE"),
                FeeGlCd = get<string>(r, "FEE_GL_CD"),
                SrvcFeeAmt = get<decimal>(r, "SRVC_FEE_AMT"),
            }, "SRVC_FEE_TYPE", srvcFeeType).FirstOrDefault();
        }

        /// <summary>True when the zip code of the jurisdiction belongs to the city and county (ignoring case).</summary>
        public bool isZipOfCityAndCounty(string zip, string city, string county, string juris)
        {
            // City and county are trimmed here and upper-cased on both sides in SQL, while zip and
            // jurisdiction must match exactly; for example, city " Springfield " matches a stored
            // "SPRINGFIELD". Any() is true once one row is returned.
            return query("SELECT 1 AS FOUND FROM dbo.CD_ZIP_CITY WHERE ZIP = @ZIP AND UPPER(CITY) = UPPER(@CITY) AND UPPER(COUNTY) = UPPER(@COUNTY) AND JUR = @JUR",
                r => 1, "ZIP", zip, "CITY", city?.Trim(), "COUNTY", county?.Trim(), "JUR", juris).Any();
        }
    }
}
