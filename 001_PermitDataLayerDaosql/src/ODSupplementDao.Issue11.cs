using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao
{
    public partial interface ODSupplementDao
    {
        /// <summary>The supplement with the key; null when none.</summary>
        ODSupplementDto getSupplement(int accountNbr, string permitCd, short permitCcyy, int seqNbr, short supNbr, short permitMm);

        /// <summary>Sets the supplement's certificate file (TowTruckCertificatePath).</summary>
        void updateTowTruckCertificatePath(ODSupplementDto supplementDto);
    }
}
