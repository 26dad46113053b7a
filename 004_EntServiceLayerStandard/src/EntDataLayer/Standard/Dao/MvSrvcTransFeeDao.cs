using Utility.Standard.Dto.Enterprise;

namespace EntDataLayer.Standard.Dao
{
    /// <summary>The fees of service transactions (MV_SRVC_TRANS_FEE).</summary>
    public class MvSrvcTransFeeDao : DaoBase
    {
        public MvSrvcTransFeeDto getMvSrvcTransFeeDto(string srvcFeeType, long srvcTransId)
        {
            return QueryOne<MvSrvcTransFeeDto>("SELECT * FROM dbo.MV_SRVC_TRANS_FEE WHERE SRVC_FEE_TYPE = @srvcFeeType AND SRVC_TRANS_ID = @srvcTransId",
                "srvcFeeType", srvcFeeType, "srvcTransId", srvcTransId);
        }

        public void updateMvSrvcTransFeeDto(MvSrvcTransFeeDto dto)
        {
            Execute("UPDATE dbo.MV_SRVC_TRANS_FEE SET SRVC_FEE_AMT = @SrvcFeeAmt, FIN_TRANS_ID = @FinTransId WHERE SRVC_FEE_TYPE = @SrvcFeeType AND SRVC_TRANS_ID = @SrvcTransId", dto);
        }
    }
}
