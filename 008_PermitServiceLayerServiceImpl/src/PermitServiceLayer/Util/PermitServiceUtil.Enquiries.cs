using System.Linq;
using GenUtil.Util.OO;

namespace PermitServiceLayer.Util
{
    public static partial class PermitServiceUtil
    {
        /// <summary>The category (definition property 101) of the permit code's latest version; null for an unknown code.</summary>
        public static string getPermitCategory(string permitCd)
        {
            CdPermitTypesDto type = Service.odowServiceLocator.getCdPermitTypesService().getPermitTypesMenuList(ODOWSettings.BaseJuris)
                .FirstOrDefault(dto => dto.PermitCd == permitCd);
            return type == null ? null
                : Service.odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, permitCd, 101, type.PermitSeqNbr)?.PropertyValue;
        }
    }
}
