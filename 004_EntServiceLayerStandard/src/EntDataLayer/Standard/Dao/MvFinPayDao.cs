using Utility.Standard.Dto.Enterprise;

namespace EntDataLayer.Standard.Dao
{
    /// <summary>Payments (MV_FIN_PAY).</summary>
    public class MvFinPayDao : DaoBase
    {
        public MvFinPayDto getMvFinPayDtoByPayRefId(string payRefId)
        {
            return QueryOne<MvFinPayDto>("SELECT * FROM dbo.MV_FIN_PAY WHERE PAY_REF_ID = @payRefId ORDER BY FIN_TRANS_ID DESC", "payRefId", payRefId);
        }

        /// <summary>Sets the new row's FinTransId.</summary>
        public void insertMvFinPayDto(MvFinPayDto dto)
        {
            dto.FinTransId = (int)Scalar("INSERT INTO dbo.MV_FIN_PAY (PAY_REF_ID, PAY_CAN, ESCROW_NBR, CASH_DR_ID, SESSION_NBR, SRVC_TRANS_ID, LAST_UPD_USERID) " +
                "VALUES (@PayRefId, @PayCan, @EscrowNbr, @CashDrId, @SessionNbr, @SrvcTransId, @LastUpdUserid) RETURNING FIN_TRANS_ID", dto);
        }

        public void updateMvFinPayDto(MvFinPayDto dto)
        {
            Execute("UPDATE dbo.MV_FIN_PAY SET ESCROW_NBR = @EscrowNbr, LAST_UPD_USERID = @LastUpdUserid, LAST_UPD_TS = CURRENT_TIMESTAMP WHERE FIN_TRANS_ID = @FinTransId", dto);
        }
    }
}
