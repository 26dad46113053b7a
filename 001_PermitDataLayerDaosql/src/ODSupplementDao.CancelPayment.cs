using System.Data;
using System.Web.UI.WebControls;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao
{
    public partial interface ODSupplementDao
    {
        /// <summary>
        /// One page (pageNbr, from 1, of blockSize rows) of the account's paid supplements from
        /// supplement suppNbr on, of the year, permit number and permit type when given (0 or ""
        /// when not), sorted by the column sortExpression; totalCount is counted when it is -1 or 0.
        /// The permit and supplement type names are in the language given.
        /// </summary>
        DataSet getSupplementsForCancelPayment(int accountNbr, short permitCcYy, string permitNbr, string permitCd, short suppNbr,
            ref int totalCount, int pageNbr, string sortExpression, SortDirection sortDirection, int blockSize, string language, string baseJuris);
    }
}
