using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao
{
    public partial interface ODSupplementDao
    {
        /// <summary>Sets the supplement's certificate file (TowTruckCertificatePath).</summary>
        void updateTowTruckCertificatePath(ODSupplementDto supplementDto);
    }
}
