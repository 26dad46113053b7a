/*
 * Reads one deposit's totals per pay type, each joined to its pay type description.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace EntDataLayer.Standard.Dao
{
    /// <summary>A deposit's totals per pay type (MV_DEPOSIT_PAY_TYPE).</summary>
    public class MvDepositPayTypeDao : DaoBase
    {
        public List<MvDepositPayTypeDto> getMvDepositPayTypeDtos(int depId)
        {
            // Rows come back in pay type code order. Because this is an inner join, a pay type
            // missing from CD_PAY_TYPE drops its row.
            return Query<MvDepositPayTypeDto>("SELECT d.*, p.PAY_TYPE_DESC FROM dbo.MV_DEPOSIT_PAY_TYPE d JOIN dbo.CD_PAY_TYPE p ON p.PAY_TYPE = d.PAY_TYPE " +
                "WHERE d.DEP_ID = @depId ORDER BY d.PAY_TYPE", "depId", depId);
        }
    }
}
