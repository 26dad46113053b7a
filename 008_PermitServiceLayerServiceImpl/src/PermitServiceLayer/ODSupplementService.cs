using GenUtil.Dto.OO;

namespace PermitServiceLayer.Service
{
    public interface ODSupplementService
    {
        /// <summary>The supplement with the key; null when none.</summary>
        ODSupplementDto getSupplement(int accountNbr, string permitCd, short permitCcyy, int seqNbr, short supNbr, short permitMm);
    }
}
