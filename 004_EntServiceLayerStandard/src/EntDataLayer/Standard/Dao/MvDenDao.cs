/*
 * Lists a deposit's denomination rows, ordered by currency and then by bill or coin, so each
 * currency's counts come together.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace EntDataLayer.Standard.Dao
{
    /// <summary>A deposit's bill and coin counts (MV_DEPO_DENOMINATION).</summary>
    public class MvDenDao : DaoBase
    {
        public List<MvDepoDenominationDto> getMvDepoDenominationDtos(int depId)
        {
            return Query<MvDepoDenominationDto>("SELECT * FROM dbo.MV_DEPO_DENOMINATION WHERE DEP_ID = @depId ORDER BY CURR_TYPE, BILL_COIN", "depId", depId);
        }
    }
}
