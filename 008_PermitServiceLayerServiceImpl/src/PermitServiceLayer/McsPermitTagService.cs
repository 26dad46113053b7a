using GenUtil.Dto.OO;

namespace PermitServiceLayer.Service
{
    public interface McsPermitTagService
    {
        /// <summary>Tags the billed supplement with its permit category and its delivery (method and electronic type).</summary>
        void IdentifyAndInsertTags(ODSupplementDto supplement);
    }
}
