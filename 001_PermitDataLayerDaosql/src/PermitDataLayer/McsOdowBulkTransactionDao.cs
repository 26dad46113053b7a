using System.Collections.Generic;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao
{
    /// <summary>
    /// The permits the bulk transactions take along, coo.MCS_ODOW_BULK_TRANSACTION.
    /// </summary>
    public partial interface McsOdowBulkTransactionDao
    {
        McsOdowBulkTransactionDto getMcsOdowBulkTransactionDtoByDestination(int accountNbr, string permitCd, int permitCcyy, int seqNbr, short permitMm, short supNbr);

        List<McsOdowBulkTransactionDto> getMcsOdowBulkTransactionDtoBySource(int accountNbr, string permitCd, int permitCcyy, int seqNbr, short permitMm, short supNbr);

        /// <summary>Replaces the permits that the source supplement takes along.</summary>
        void replaceBySource(int accountNbr, string permitCd, int permitCcyy, int seqNbr, short permitMm, short supNbr, List<McsOdowBulkTransactionDto> dtos);
    }
}
