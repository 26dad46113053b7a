using System.Collections.Generic;
using Utility.Standard.Dto.Constant;

namespace GenServiceLayer.Standard.Service.IQuery
{
    /// <summary>Code tables.</summary>
    public interface ICodeTableQueryService
    {
        /// <summary>The codes of a table with their descriptions in a language (E, F), ordered by code.</summary>
        Dictionary<string, string> getAllCodeTable(string tableName, string languagePref);

        /// <summary>A service fee type, or null.</summary>
        CdSrvcFeeTypeDto getCdSrvcFeeTypeDto(string srvcFeeType);
    }
}
