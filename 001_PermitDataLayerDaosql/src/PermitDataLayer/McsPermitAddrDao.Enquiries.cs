/*
 * Adds a lookup of one account address by its uid.
 */
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao
{
    public partial interface McsPermitAddrDao
    {
        McsPermitAddrDto getMcsPermitAddrDtoByUid(int addrUid);
    }
}
