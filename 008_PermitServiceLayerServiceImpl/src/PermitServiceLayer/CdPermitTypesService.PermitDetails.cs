using GenUtil.Util.OO;

namespace PermitServiceLayer.Service
{
    public partial interface CdPermitTypesService
    {
        /// <summary>The version of the permit type in force today; null when none is.</summary>
        CdPermitTypesDto getCdPermitTypesDtoCompleteStatusInCurrentDate(string baseJuris, string permitCd);
    }
}
