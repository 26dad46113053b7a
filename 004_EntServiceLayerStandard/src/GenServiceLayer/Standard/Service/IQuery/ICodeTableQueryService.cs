using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace GenServiceLayer.Standard.Service.IQuery
{
    public interface ICodeTableQueryService
    {
        /// <summary>The codes of a code table and their texts in a language (E, F).</summary>
        Dictionary<string, string> getAllCodeTable(string tableName, string language);
        CdSrvcTransDto getCdSrvcTransDto(string srvcTransCd);
        /// <summary>A city of a jurisdiction: city code, name, jurisdiction, county code, zip, PO-box flag; null when unknown.</summary>
        List<string> getCityRelated(string city, string jur);
    }
}
