using Utility.Standard.Dto.Enterprise;

namespace EntDataLayer.Standard.Dao
{
    /// <summary>Bank deposits (MV_DEPOSIT).</summary>
    public class MvDepositDao : DaoBase
    {
        public MvDepositDto getMvDepositDto(int depId)
        {
            return QueryOne<MvDepositDto>("SELECT * FROM dbo.MV_DEPOSIT WHERE DEP_ID = @depId", "depId", depId);
        }
    }
}
