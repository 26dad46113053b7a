/*
 * Fetches one payment gateway response by transaction id, mapping the row's columns onto
 * McsOnMpgResponseDto; null when no response has that id.
 */
using Utility.Standard.Dto.Enterprise;

namespace EntDataLayer.Standard.Dao
{
    /// <summary>The payment gateway's answers (MCS_ON_MPG_RESPONSE).</summary>
    public class McsOnMpgResponseDao : DaoBase
    {
        public McsOnMpgResponseDto getMcsOnMpgResponseDto(string transactionId)
        {
            return QueryOne<McsOnMpgResponseDto>("SELECT * FROM dbo.MCS_ON_MPG_RESPONSE WHERE TRANSACTION_ID = @transactionId", "transactionId", transactionId);
        }
    }
}
