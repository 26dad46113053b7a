/*
 * Reads a billed supplement's fee lines from the billing DAO; that call takes the supplement
 * number before the permit month.
 */
using System.Collections.Generic;
using GenUtil.Dto.OO;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public class ODSupplementFeeServiceImpl : ODSupplementFeeService
    {
        public List<ODSuppFeeDto> getSupplementFeeList(int accountNbr, string permitCd, short permitCcyy, int seqNbr, short supNbr, short permitMm)
        {
            return odowDaoFactory.getODBillingDao().getFeeList(accountNbr, permitCd, permitCcyy, seqNbr, supNbr, permitMm);
        }
    }
}
