/*
 * Declares one lookup of bulk transactions that returns its result as a DataSet.
 */
using System.Data;

namespace PermitDataLayer.Dao
{
    public partial interface McsOdowBulkTransactionDao
    {
        DataSet getBulkTransactionBySource(int accountNbr, string permitCd, int permitCcyy, int seqNbr, short permitMm, short supNbr);
    }
}
