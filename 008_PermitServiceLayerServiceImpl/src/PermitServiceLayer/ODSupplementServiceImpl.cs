using System.Data;
using System.Web.UI.WebControls;
using GenUtil.Dto.OO;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public partial class ODSupplementServiceImpl : ODSupplementService
    {
        public ODSupplementDto getSupplement(int accountNbr, string permitCd, short permitCcYy, int seqNbr, short supNbr, short permitMm)
        {
            return odowDaoFactory.getODSupplementDao().getSupplement(accountNbr, permitCd, permitCcYy, seqNbr, supNbr, permitMm);
        }

        public DataSet getSupplementsForCancelPayment(int accountNbr, short permitCcYy, string permitNbr, string permitCd, short suppNbr,
            ref int totalCount, int pageNbr, string sortExpression, SortDirection sortDirection, int blockSize, string language, string baseJuris)
        {
            return odowDaoFactory.getODSupplementDao().getSupplementsForCancelPayment(accountNbr, permitCcYy, permitNbr, permitCd, suppNbr,
                ref totalCount, pageNbr, sortExpression, sortDirection, blockSize, language, baseJuris);
        }
    }
}
