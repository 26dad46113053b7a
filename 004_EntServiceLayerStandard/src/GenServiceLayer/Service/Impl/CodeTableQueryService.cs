using System.Collections.Generic;
using System.Linq;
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
            return _codeTableDao.getCodeTable(codeTable, StringUtil.equalsIgnoreCase(language, "F")).ToDictionary(c => c.Key, c => c.Value);
        }

        public List<CdPayTypeDto> getPayTypeDtos(SessionContext context)
        {
            return _codeTableDao.getPayTypes();
        }
    
        public CdPayTypeDto getCdPayTypeDto(string payType)
        {
            return _codeTableDao.getPayTypes().FirstOrDefault(p => p.PayType == payType);
        }

        public string getCodeTableDesc(string codeTable, string code, string language)
        {
            return _codeTableDao.getCodeTableDesc(codeTable, code, StringUtil.equalsIgnoreCase(language, "F"));
        }

        public CdSrvcTransDto getCdSrvcTransDto(string srvcTransFeeNm)
        {
            return new CdSrvcTransDto { CdDesc = getCodeTableDesc("SRVCTRANS", srvcTransFeeNm, "E") };
        }

        public List<CdGlCodeDto> getAllEffectiveCdGlCodeDtos(System.DateTime date)
        {
            return _codeTableDao.getGlCodes(date);
        }

        public CdSrvcFeeTypeDto getCdSrvcFeeTypeDto(string srvcFeeType)
        {
            return _codeTableDao.getSrvcFeeType(srvcFeeType);
        }

        public bool checkZipCountyAndCityValidity(string zip, string city, string county, string juris)
        {
            return _codeTableDao.isZipOfCityAndCounty(zip, city, county, juris);
        }
    }
}
