/*
 * Finds the bulk transactions linked to a supplement, either the one transaction that takes it
 * along (by destination) or the list it takes along (by source). Both lookups pass the six-part
 * supplement key unchanged to the bulk transaction DAO.
 */
using System.Collections.Generic;
using GenUtil.Dto.OO;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public partial class McsOdowBulkTransactionServiceImpl : McsOdowBulkTransactionService
    {
        public McsOdowBulkTransactionDto getMcsOdowBulkTransactionDtoByDestination(int accountNbr, string permitCd, int permitCcyy, int seqNbr, short permitMm, short supNbr)
        {
            // A null from the DAO goes back to the caller as is.
            return odowDaoFactory.getMcsOdowBulkTransactionDao().getMcsOdowBulkTransactionDtoByDestination(accountNbr, permitCd, permitCcyy, seqNbr, permitMm, supNbr);
        }

        public List<McsOdowBulkTransactionDto> getMcsOdowBulkTransactionDtoBySource(int accountNbr, string permitCd, int permitCcyy, int seqNbr, short permitMm, short supNbr)
        {
            // The list comes straight from the DAO and is not copied or filtered here.
            return odowDaoFactory.getMcsOdowBulkTransactionDao().getMcsOdowBulkTransactionDtoBySource(accountNbr, permitCd, permitCcyy, seqNbr, permitMm, supNbr);
        }
    }
}
