using System;
using GenUtil.Util.OO;

namespace PermitDataLayer.Dao
{
    public partial interface CdPermitTypesDao
    {
        /// <summary>The version of the permit type in force on the date; null when none is.</summary>
        CdPermitTypesDto getCdPermitTypesDtoInForce(string baseJuris, string permitCd, DateTime date);
    }
}
