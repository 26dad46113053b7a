using GenUtil.Dto.Enterprise;

namespace GenServiceLayer.service
{
    public partial interface CdLocationService
    {
        /// <summary>The office of the location id; null for an unknown id.</summary>
        CdLocationDto getCdLocationDto(string locId);
    }
}
