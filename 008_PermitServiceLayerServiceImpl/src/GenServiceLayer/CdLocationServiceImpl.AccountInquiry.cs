/*
 * Labels an office "id - name" from getCdLocationDto; an unknown id gives an empty string, not
 * null.
 */
using GenUtil.Dto.Enterprise;

namespace GenServiceLayer.service.Impl
{
    public partial class CdLocationServiceImpl
    {
        public string getCdLocationDescNewWithhif(string locId)
        {
            CdLocationDto location = getCdLocationDto(locId);
            return location == null ? "" : location.LocId + " - " + location.LocName;
        }
    }
}
