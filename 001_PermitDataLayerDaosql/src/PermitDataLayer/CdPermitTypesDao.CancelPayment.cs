using System;
using System.Collections.Generic;
using GenUtil.Util.OO;

namespace PermitDataLayer.Dao
{
    public partial interface CdPermitTypesDao
    {
        /// <summary>
        /// The permit types of the jurisdiction in force on the date (each in its latest version
        /// in force).
        /// </summary>
        List<CdPermitTypesDto> getPermitTypesDtoList(string baseJuris, DateTime date);
    }
}
