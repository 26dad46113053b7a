using System;
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.IQuery;

namespace EntServiceLayer.Standard.Service.Query
{
    public class McsBondQueryService : IMcsBondQueryService
    {
        public bool chkForCustomerUpdate(int can)
        {
            return Convert.ToInt32(EntDb.Scalar("SELECT COUNT(*) FROM dbo.MCS_BOND WHERE ACCOUNT_NBR = @CAN AND BOND_STATUS = 'A'", "CAN", can)) > 0;
        }
    }
}
