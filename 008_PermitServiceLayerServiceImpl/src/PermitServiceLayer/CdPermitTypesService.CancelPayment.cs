using System;
using System.Collections.Generic;
using GenUtil.Util.OO;

namespace PermitServiceLayer.Service
{
    public partial interface CdPermitTypesService
    {
        /// <summary>
        /// The permit types of the jurisdiction in force on the date.
        /// </summary>
        List<CdPermitTypesDto> getPermitTypesDtoList(string baseJuris, DateTime date);
    }
}
