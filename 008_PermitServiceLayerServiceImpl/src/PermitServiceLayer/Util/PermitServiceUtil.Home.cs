/*
 * Decides whether a permit code is a trip permit by reading the category definition property 101
 * of each base-jurisdiction menu entry that has that code.
 */
using System.Linq;
using GenUtil.Util.OO;

namespace PermitServiceLayer.Util
{
    public static partial class PermitServiceUtil
    {
        /// <summary>
        /// True for the trip permits, whose permit type's category (definition property 101) is
        /// ODOWConstants.PermitCategory.TRIP.
        /// </summary>
        public static bool isTripPermit(string permitCd)
        {
            // Any stops at the first TRIP match. A code missing from the menu, or without property
            // 101, gives false. The code comparison is exact and case-sensitive.
            return Service.odowServiceLocator.getCdPermitTypesService().getPermitTypesMenuList(ODOWSettings.BaseJuris)
                .Where(type => type.PermitCd == permitCd)
                .Select(type => Service.odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, permitCd, 101, type.PermitSeqNbr))
                .Any(definition => definition != null && definition.PropertyValue == ODOWConstants.PermitCategory.TRIP);
        }
    }
}
