using GenUtil.Util.OO;

namespace PermitServiceLayer.Service
{
    public partial interface CdPermitDefinitionService
    {
        /// <summary>
        /// The property of the permit type version's definition; null when it is not defined.
        /// </summary>
        CdPermitDefinitionDto getCdPermitDefinitionDto(string baseJuris, string permitCd, int propertyId, int permitSeqNbr);
    }
}
