using System.Collections.Generic;
using Utility.Standard.Dto.Constant;
using Utility.Standard.Dto.Enterprise;

namespace GenServiceLayer.Standard.Service.IQuery
{
    /// <summary>Code tables.</summary>
    public interface ICodeTableQueryService
    {
        /// <summary>The codes of a table with their descriptions in a language (E, F), ordered by code.</summary>
        Dictionary<string, string> getAllCodeTable(string tableName, string languagePref);

        /// <summary>A service fee type, or null.</summary>
        CdSrvcFeeTypeDto getCdSrvcFeeTypeDto(string srvcFeeType);

        CdSrvcTransDto getCdSrvcTransDto(string srvcTransCd);

        /// <summary>A city of a jurisdiction: city code, name, jurisdiction, county code, zip, PO-box flag; null when unknown.</summary>
        List<string> getCityRelated(string city, string jur);
    }
}
