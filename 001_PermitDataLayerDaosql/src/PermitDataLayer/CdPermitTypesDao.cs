using System;
using System.Collections.Generic;
using GenUtil.Util.OO;

namespace PermitDataLayer.Dao
{
    public partial interface CdPermitTypesDao
    {
        /// <summary>
        /// The permit types in force on the date that the role may apply for (coo.CD_PERMIT_TYPE_ROLE).
        /// </summary>
        List<CdPermitTypesDto> getDynamicPermitMenuList(DateTime date, string role);

        /// <summary>
        /// The latest version of each permit type of the jurisdiction.
        /// </summary>
        List<CdPermitTypesDto> getPermitTypesMenuList(string baseJuris);
    }
}
