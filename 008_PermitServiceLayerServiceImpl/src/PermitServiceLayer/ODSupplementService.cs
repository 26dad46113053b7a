using GenUtil.Dto.OO;

namespace PermitServiceLayer.Service
{
    public interface ODSupplementService
    {
        /// <summary>The supplement with the permit key and SUP_NBR; null when none.</summary>
        ODSupplementDto getSupplement(int accountNbr, string permitCd, short permitCcyy, int seqNbr, short supNbr, short permitMm);

        /// <summary>The supplement the work-queue item of the account holds; null when none.</summary>
        ODSupplementDto getSupplemetDetailsByQueueId(int accountNbr, int queueId);
    }
}
