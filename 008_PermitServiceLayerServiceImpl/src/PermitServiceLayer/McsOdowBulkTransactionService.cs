using System.Collections.Generic;
using GenUtil.Dto.OO;

namespace PermitServiceLayer.Service
{
    public partial interface McsOdowBulkTransactionService
    {
        /// <summary>The bulk transaction that takes the supplement along; null when none does.</summary>
        McsOdowBulkTransactionDto getMcsOdowBulkTransactionDtoByDestination(int accountNbr, string permitCd, int permitCcyy, int seqNbr, short permitMm, short supNbr);

        /// <summary>The supplements the source supplement takes along.</summary>
        List<McsOdowBulkTransactionDto> getMcsOdowBulkTransactionDtoBySource(int accountNbr, string permitCd, int permitCcyy, int seqNbr, short permitMm, short supNbr);
    }
}
