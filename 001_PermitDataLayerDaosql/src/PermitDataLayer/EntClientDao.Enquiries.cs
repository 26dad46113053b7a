using GenUtil.Dto.Enterprise;

namespace PermitDataLayer.Dao
{
    public partial interface EntClientDao
    {
        /// <summary>The client address (dbo.MCS_CLIENT_ADDR) of the uid; null when there is none.</summary>
        EntClientAddressDto getMcsClientAddByUid(int addrUid);
    }
}
