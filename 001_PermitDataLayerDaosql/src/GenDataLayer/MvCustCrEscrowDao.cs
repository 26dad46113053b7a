using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace GenDataLayer.Dao
{
    /// <summary>A customer's credit and prepaid balances (dbo.MV_CUST_CR_ESCROW).</summary>
    public interface MvCustCrEscrowDao
    {
        /// <summary>The customer's rows of the pay types in the state, newest first.</summary>
        List<MvCustCrEscrowDto> getCustCrEscrowDtoList(int can, List<string> payTypes, string statusInd);
    }
}
