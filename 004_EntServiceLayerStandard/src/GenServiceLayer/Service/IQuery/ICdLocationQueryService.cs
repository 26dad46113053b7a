using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.IQuery
{
    /// <summary>Offices.</summary>
    public interface ICdLocationQueryService
    {
        CdLocationDto getCdLocationDto(string locId);

        /// <summary>The office locId, or all offices when it is blank (the callers leave the other filters blank).</summary>
        List<CdLocationDto> getCdLocationDtoList(string locId, string locName, string offType, string bankCodeReqF, int denLog, SessionContext context);
    }
}
