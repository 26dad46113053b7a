/*
 * Finds a supplement by its VCE number; the supplement DAO does the lookup and nothing is added
 * here.
 */
using GenUtil.Dto.OO;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public partial class ODSupplementServiceImpl
    {
        public ODSupplementDto getSupplementDtoByVCENbr(string vceNbr)
        {
            return odowDaoFactory.getODSupplementDao().getSupplementDtoByVCENbr(vceNbr);
        }
    }
}
