/*
 * Declares the read and write of a supplement's billing fields, with the lookup by VCE number.
 */
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao
{
    public partial interface ODSupplementDao
    {
        ODSupplementDto getSupplementDtoByVCENbr(string vceNbr);

        void updateBilling(ODSupplementDto supplementDto);
    }
}
