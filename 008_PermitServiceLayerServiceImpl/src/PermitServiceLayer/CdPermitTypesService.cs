using System;
using System.Collections.Generic;
using GenUtil.Util.OO;

namespace PermitServiceLayer.Service
{
    public partial interface CdPermitTypesService
    {
        /// <summary>
        /// The permit types in force on the date that the role may apply for: the menu's permit entries.
        /// </summary>
        List<CdPermitTypesDto> getDynamicPermitMenuList(DateTime date, string role);

        /// <summary>
        /// The latest version of each permit type of the jurisdiction.
        /// </summary>
        List<CdPermitTypesDto> getPermitTypesMenuList(string baseJuris);
    }
}
