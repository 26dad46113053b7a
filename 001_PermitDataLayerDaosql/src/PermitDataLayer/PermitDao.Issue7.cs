using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao
{
    public partial interface PermitDao
    {
        /// <summary>The permit as it was at the supplement (its latest history row); null when there is none.</summary>
        ODPermitHistDto getPermitHistDto(int accountNbr, string permitCd, short permitCcyy, int seqNbr, short permitMm, short supNbr);
    }
}
