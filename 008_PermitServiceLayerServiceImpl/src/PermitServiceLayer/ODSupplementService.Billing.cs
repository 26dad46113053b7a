using GenUtil.Dto.OO;

namespace PermitServiceLayer.Service
{
    public partial interface ODSupplementService
    {
        /// <summary>The latest supplement of the VCE (vehicle configuration evaluation) number; null when there is none.</summary>
        ODSupplementDto getSupplementDtoByVCENbr(string vceNbr);
    }
}
