using System.Data;
using System.Web.UI.WebControls;
using GenUtil.Dto.OO;

namespace PermitServiceLayer.Service
{
    /// <summary>
    /// The supplements (applications) of the permits. Partial: each job adds its members in a file
    /// of its own.
    /// </summary>
    public partial interface ODSupplementService
    {
        /// <summary>
        /// The supplement; null when there is none.
        /// </summary>
        ODSupplementDto getSupplement(int accountNbr, string permitCd, short permitCcYy, int seqNbr, short supNbr, short permitMm);

        /// <summary>
        /// One page (pageNbr, from 1) of the account's paid supplements that a payment can be
        /// cancelled for (PermitDataLayer ODSupplementDao.getSupplementsForCancelPayment).
        /// </summary>
        DataSet getSupplementsForCancelPayment(int accountNbr, short permitCcYy, string permitNbr, string permitCd, short suppNbr,
            ref int totalCount, int pageNbr, string sortExpression, SortDirection sortDirection, int blockSize, string language, string baseJuris);
    }
}
