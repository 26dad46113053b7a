/*
 * Finds an office by scanning the whole office list for the first exact, case-sensitive id match.
 */
using System.Linq;
using GenUtil.Dto.Enterprise;

namespace GenServiceLayer.service.Impl
{
    public partial class CdLocationServiceImpl
    {
        public CdLocationDto getCdLocationDto(string locId)
        {
            return getCdLocationDtoList().FirstOrDefault(location => location.LocId == locId);
        }
    }
}
