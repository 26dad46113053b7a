/*
 * Answers code-table questions mostly by delegating to CodeTableDao; service transaction fees and
 * cities are queried directly through EntDb. Language strings are reduced to a French flag: "F" in
 * any case means French, and anything else means English.
 */
using System.Collections.Generic;
using System.Linq;
using EntDataLayer.Standard.Dao;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Constant;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.Impl
{
    public class CodeTableQueryService : ICodeTableQueryService
    {
        private readonly CodeTableDao _codeTableDao;

        public CodeTableQueryService(CodeTableDao codeTableDao)
        {
            _codeTableDao = codeTableDao;
        }

        public Dictionary<string, string> getAllCodeTable(string codeTable, string language)
        {
            // ToDictionary throws if a table has the same code twice for one language.
            return _codeTableDao.getCodeTable(codeTable, StringUtil.equalsIgnoreCase(language, "F")).ToDictionary(c => c.Key, c => c.Value);
        }

        public List<CdPayTypeDto> getPayTypeDtos(SessionContext context)
        {
            return _codeTableDao.getPayTypes();
        }
    
        public CdPayTypeDto getCdPayTypeDto(string payType)
        {
            // Reads every pay type and matches the code exactly, with case counting. Returns null
            // when none matches.
            return _codeTableDao.getPayTypes().FirstOrDefault(p => p.PayType == payType);
        }

        public string getCodeTableDesc(string codeTable, string code, string language)
        {
            return _codeTableDao.getCodeTableDesc(codeTable, code, StringUtil.equalsIgnoreCase(language, "F"));
        }

        public CdSrvcTransDto getCdSrvcTransDto(string srvcTransCd)
        {
            // When the code has no row, a DTO carrying only the code is used, so the fee stays at
            // its default instead of the result being null.
            CdSrvcTransDto fee = EntDb.Query("SELECT SRVC_TRANS_CD, SRVC_FEE_AMT FROM dbo.CD_SRVC_TRANS WHERE SRVC_TRANS_CD = @CD", reader => new CdSrvcTransDto
            {
                SrvcTransCd = EntDb.Text(reader, "SRVC_TRANS_CD"),
                SrvcFeeAmt = EntDb.Amount(reader, "SRVC_FEE_AMT"),
            }, "CD", srvcTransCd).FirstOrDefault() ?? new CdSrvcTransDto { SrvcTransCd = srvcTransCd };
            // The description is always taken in English from code table SRVCTRANS, whether or not
            // a fee row was found.
            fee.CdDesc = getCodeTableDesc("SRVCTRANS", srvcTransCd, "E");
            return fee;
        }

        public List<CdGlCodeDto> getAllEffectiveCdGlCodeDtos(System.DateTime date)
        {
            return _codeTableDao.getGlCodes(date);
        }

        public CdSrvcFeeTypeDto getCdSrvcFeeTypeDto(string srvcFeeType)
        {
            return _codeTableDao.getSrvcFeeType(srvcFeeType);
        }

        public List<string> getCityRelated(string city, string jur)
        {
            // Null arguments become empty strings. The list holds city code, name, jurisdiction,
            // county code as text, zip and PO-box flag in that order, and FirstOrDefault gives
            // null when no city matches.
            return EntDb.Query("SELECT * FROM dbo.CD_CITY WHERE UPPER(CITY_NAME) = UPPER(@CITY) AND JUR = @JUR", reader => new List<string>
            {
                EntDb.Text(reader, "CITY_CD"), EntDb.Text(reader, "CITY_NAME"), EntDb.Text(reader, "JUR"),
                EntDb.Int(reader, "FIPS_CNTY_CD").ToString(), EntDb.Text(reader, "ZIP"), EntDb.Text(reader, "PO_BOX_F"),
            }, "CITY", city ?? "", "JUR", jur ?? "").FirstOrDefault();
        }

        public bool checkZipCountyAndCityValidity(string zip, string city, string county, string juris)
        {
            return _codeTableDao.isZipOfCityAndCounty(zip, city, county, juris);
        }
    }
}
