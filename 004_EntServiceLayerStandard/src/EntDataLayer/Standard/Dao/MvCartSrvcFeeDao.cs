using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace EntDataLayer.Standard.Dao
{
    /// <summary>The service fees of invoices in carts (MV_CART_SRVC_FEE).</summary>
    public class MvCartSrvcFeeDao : DaoBase
    {
        /// <summary>The fees of each invoice's newest service transaction.</summary>
        public List<MvCartSrvcFeeDto> getMvCartSrvcFeesByMaxSrvcTransId(int[] invoiceNos)
        {
            return Query<MvCartSrvcFeeDto>("SELECT * FROM dbo.MV_CART_SRVC_FEE f WHERE INV_ID = ANY(@invoiceNos) " +
                "AND SRVC_TRANS_ID = (SELECT MAX(SRVC_TRANS_ID) FROM dbo.MV_CART_SRVC_FEE m WHERE m.INV_ID = f.INV_ID)", "invoiceNos", invoiceNos);
        }
    }
}
