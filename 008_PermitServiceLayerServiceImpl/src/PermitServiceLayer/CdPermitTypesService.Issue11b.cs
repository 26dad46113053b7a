using GenUtil.Util.OO;

namespace PermitServiceLayer.Service
{
    public partial interface CdPermitTypesService
    {
        /// <summary>The latest version of the permit type with its definition state; null when none.</summary>
        CdPermitTypesDto getCdPermitTypesDtoLeatest(string baseJuris, string permitCd);
    }
}
