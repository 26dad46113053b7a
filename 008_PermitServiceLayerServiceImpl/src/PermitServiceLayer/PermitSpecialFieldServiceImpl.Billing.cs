/*
 * Reads a supplement's special-field values as rule parameters from the special-field DAO.
 */
using System.Collections.Generic;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public partial class PermitSpecialFieldServiceImpl
    {
        public List<PermitRuleParamVo> getPermitRuleParamVo(ODSupplementDto supplement)
        {
            // A null supplement falls back to the supplement keys in the shared session context,
            // so callers without a supplement object rely on the session being set.
            if (supplement == null)
            {
                SessionContext context = UtilSettings.SessionContext;
                return odowDaoFactory.getPermitSpecialFieldDao().getPermitRuleParamVoList(context.PermitAccountNo, context.PermitCd, context.PermitCcYy,
                    context.PermitSupSeqNo, context.SupplementNbr, context.PermitMm);
            }
            return odowDaoFactory.getPermitSpecialFieldDao().getPermitRuleParamVoList(supplement.AccountNbr, supplement.PermitCode, supplement.PermitYear,
                supplement.SupplimentSeqNbr, supplement.SuppNbr, supplement.PermitMm);
        }
    }
}
