/*
 * Reads and updates a service transaction's fee rows, keyed by fee name and transaction id
 * together.
 */
using Utility.Standard.Dto.Enterprise;

namespace EntDataLayer.Standard.Dao
{
    /// <summary>The fees of service transactions (MV_SRVC_TRANS_FEE).</summary>
    public class MvSrvcTransFeeDao : DaoBase
    {
        public MvSrvcTransFeeDto getMvSrvcTransFeeDto(string srvcFeeType, long srvcTransId)
        {
            // srvcTransId arrives as a long but is bound as an int, so the column is matched
            // against a 32-bit value.
            return QueryOne<MvSrvcTransFeeDto>("SELECT * FROM dbo.MV_SRVC_TRANS_FEE WHERE SRVC_TRANS_FEE_NM = @srvcFeeType AND SRVC_TRANS_ID = @srvcTransId",
                "srvcFeeType", srvcFeeType, "srvcTransId", (int)srvcTransId);
        }

        public void updateMvSrvcTransFeeDto(MvSrvcTransFeeDto dto)
        {
            // Only the amount changes. The dto's fee name and transaction id pick the row.
            Execute("UPDATE dbo.MV_SRVC_TRANS_FEE SET SRVC_FEE_AMT = @SrvcFeeAmt WHERE SRVC_TRANS_FEE_NM = @SrvcTransFeeNm AND SRVC_TRANS_ID = @SrvcTransId", dto);
        }

        /// <summary>Records the payment that paid the fee.</summary>
        public void updateFinTransId(string srvcFeeType, long srvcTransId, int finTransId)
        {
            // Uses the same key as getMvTransFeeDistDto's lookup, with the transaction id again
            // bound as an int.
            Execute("UPDATE dbo.MV_SRVC_TRANS_FEE SET FIN_TRANS_ID = @finTransId WHERE SRVC_TRANS_FEE_NM = @srvcFeeType AND SRVC_TRANS_ID = @srvcTransId",
                "finTransId", finTransId, "srvcFeeType", srvcFeeType, "srvcTransId", (int)srvcTransId);
        }
    }
}
