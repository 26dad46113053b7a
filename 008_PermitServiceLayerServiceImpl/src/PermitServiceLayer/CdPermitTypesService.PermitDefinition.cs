using GenUtil.Util.OO;

namespace PermitServiceLayer.Service
{
    public partial interface CdPermitTypesService
    {
        /// <summary>The latest version of the permit type with its definition state; null when none.</summary>
        CdPermitTypesDto getCdPermitTypesDtoLeatest(string baseJuris, string permitCd);

        /// <summary>The highest permit code of the category (its first two letters); null when none.</summary>
        string getMaxPermitCode(string baseJuris, string permitCategory);
    }
}
