/*
 * Answers the by-source bulk transaction enquiry with the DataSet that the bulk transaction DAO
 * returns.
 */
using System.Data;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public partial class McsOdowBulkTransactionServiceImpl
    {
        public DataSet getBulkTransactionBySource(int accountNbr, string permitCd, int permitCcyy, int seqNbr, short permitMm, short supNbr)
        {
            // The six key arguments are passed in the caller's order, with seqNbr before permitMm.
            return odowDaoFactory.getMcsOdowBulkTransactionDao().getBulkTransactionBySource(accountNbr, permitCd, permitCcyy, seqNbr, permitMm, supNbr);
        }
    }
}
