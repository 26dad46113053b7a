using GenUtil.Dto.Enterprise;

namespace PermitDataLayer.Dao
{
    public partial interface EntClientDao
    {
        /// <summary>
        /// The newest client row of the CAN (dbo.MCS_CLIENT); null when there is none.
        /// </summary>
        EntClientDto getEntClientDtoByCan(int can);
    }
}
