/*
 * Adds one pay-type row to a payment.
 */
using Utility.Standard.Dto.Enterprise;

namespace EntDataLayer.Standard.Dao
{
    /// <summary>The methods of a payment (MV_FIN_PAY_METHOD).</summary>
    public class MvFinPayMethodDao : DaoBase
    {
        public void insertMvFinPayMethodDto(MvFinPayMethodDto dto)
        {
            // FinTransId should carry the id that MvFinPayDao.insertMvFinPayDto set on the
            // payment. Each call writes one row.
            Execute("INSERT INTO dbo.MV_FIN_PAY_METHOD (FIN_TRANS_ID, PAY_TYPE, PAY_AMT, PAY_REF_NBR) VALUES (@FinTransId, @PayType, @PayAmt, @PayRefNbr)", dto);
        }
    }
}
