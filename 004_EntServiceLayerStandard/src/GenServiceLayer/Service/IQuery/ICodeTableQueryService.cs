using System.Collections.Generic;
using Utility.Standard.Dto.Constant;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.IQuery
{
    /// <summary>Code tables.</summary>
    public interface ICodeTableQueryService
    {
        /// <summary>Code → description (French for language "F") of a code table (e.g. RESNCODE, BODYTYP), ordered by code.</summary>
        Dictionary<string, string> getAllCodeTable(string codeTable, string language);

        /// <summary>The pay types in their order.</summary>
        List<CdPayTypeDto> getPayTypeDtos(SessionContext context);

        CdPayTypeDto getCdPayTypeDto(string payType);

        /// <summary>The description of a code (French for language "F"), or null.</summary>
        string getCodeTableDesc(string codeTable, string code, string language);

        /// <summary>A fee code: its description (code table SRVCTRANS) and its fee (dbo.CD_SRVC_TRANS, 0 when it has none).</summary>
        CdSrvcTransDto getCdSrvcTransDto(string srvcTransCd);

        /// <summary>A service fee type, or null.</summary>
        CdSrvcFeeTypeDto getCdSrvcFeeTypeDto(string srvcFeeType);

        /// <summary>The GL codes in effect on the date.</summary>
        List<CdGlCodeDto> getAllEffectiveCdGlCodeDtos(System.DateTime date);

        /// <summary>A city of a jurisdiction: city code, name, jurisdiction, county code, zip, PO-box flag; null when unknown.</summary>
        List<string> getCityRelated(string city, string jur);

        /// <summary>True when the zip code of the jurisdiction belongs to the city and county (ignoring case).</summary>
        bool checkZipCountyAndCityValidity(string zip, string city, string county, string juris);
    }
}
