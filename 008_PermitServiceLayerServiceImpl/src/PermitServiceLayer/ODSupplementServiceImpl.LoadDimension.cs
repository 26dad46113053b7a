/*
 * Tells whether a permit number belongs to an annual permit: it loads the number's supplement and
 * maps that supplement's permit code to a category with PermitServiceUtil.
 */
using GenUtil.Dto.OO;
using GenUtil.Util.OO;
using PermitServiceLayer.Util;

namespace PermitServiceLayer.Service.Impl
{
    public partial class ODSupplementServiceImpl
    {
        public bool checkExistingAnnualPermitNbr(string permitNbr)
        {
            ODSupplementDto supplement = getPermitDtoByPermitNbr(permitNbr);
            return supplement != null && PermitServiceUtil.getPermitCategory(supplement.PermitCode) == ODOWConstants.PermitCategory.ANNUAL;
        }
    }
}
