/*
 * Writes refund rows: getNewRefundTransId draws the next sequence id, and the insert writes the
 * DTO's RefundTrans as given.
 */
using Utility.Standard.Dto.Enterprise;

namespace EntDataLayer.Standard.Dao
{
    /// <summary>Refunds (MCS_REFUND_TRANS).</summary>
    public class McsRefundTransDao : DaoBase
    {
        public int getNewRefundTransId()
        {
            // nextval returns a bigint boxed as long, so it is unboxed to long before the cast to
            // int.
            return (int)(long)Scalar("SELECT nextval('dbo.MCS_REFUND_TRANS_SEQ')");
        }

        public void insertMcsRefundTransDto(McsRefundTransDto dto)
        {
            Execute("INSERT INTO dbo.MCS_REFUND_TRANS (REFUND_TRANS, FINANCIAL_TRANS, ESCROW_NBR, TRANS_TYPE_IND, REFUND_STATUS_IND, REFUND_M_CAD, REFUND_M_USD, WORK_STATION_ID, LAST_UPD_TS) " +
                "VALUES (@RefundTrans, @FinancialTrans, @Escrow_Nbr, @TransTypeInd, @RefundStatusInd, @RefundMCad, @RefundMUsd, @WorkStationId, @LastUpdTs)", dto);
        }
    }
}
