using System.Collections.Generic;

namespace EntServiceLayer.Standard.Service.IQuery
{
    public interface ICodeTableQueryService
    {
        /// <summary>Code to description of a code table in a language, by code.</summary>
        Dictionary<string, string> getAllCodeTable(string tableName, string languagePref);

        /// <summary>True when the zip code of the jurisdiction belongs to the city and county (ignoring case).</summary>
        bool checkZipCountyAndCityValidity(string zip, string city, string county, string juris);
    }
}
