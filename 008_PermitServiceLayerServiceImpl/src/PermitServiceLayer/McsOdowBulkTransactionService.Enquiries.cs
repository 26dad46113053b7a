using System.Data;

namespace PermitServiceLayer.Service
{
    public partial interface McsOdowBulkTransactionService
    {
        /// <summary>
        /// The supplements the source supplement takes along (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM,
        /// SEQ_NBR, SUP_NBR, APPLICATION_NBR, PERMIT_NBR, LAST_UPD_USERID, PERMIT_ISSUE_TS, SUP_STAT_IND).
        /// </summary>
        DataSet getBulkTransactionBySource(int accountNbr, string permitCd, int permitCcyy, int seqNbr, short permitMm, short supNbr);
    }
}
