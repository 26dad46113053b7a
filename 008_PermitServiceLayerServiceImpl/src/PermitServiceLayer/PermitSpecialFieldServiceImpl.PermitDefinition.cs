/*
 * Reads the special-field rule groups of a permit type version through the rule group DAO. It
 * passes the flag true for the exclude-deleted lookup and false for the by-permit lookup, which it
 * then filters by status.
 */
using System.Collections.Generic;
using System.Linq;
using GenUtil.Dto.OO.Vo;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public partial class PermitSpecialFieldServiceImpl
    {
        public List<SpecialFieldBusinessRuleGroupVo> GetSpecialFieldBusinessRuleGroupVoExcludeDeleted(string permitCd, string baseJuris, int secondSeqNbr, int permitSeqNbr)
        {
            return odowDaoFactory.getPermitSfRuleGroupDao().getRuleGroups(baseJuris, permitCd, secondSeqNbr, true);
        }

        public List<SpecialFieldBusinessRuleGroupVo> GetSpecialFieldBusinessRuleGroupVoByPermit(string baseJuris, string permitCd, int permitSeqNbr, string status)
        {
            // Only string.Empty turns the status filter off; a null status keeps only groups whose
            // Status is null.
            return odowDaoFactory.getPermitSfRuleGroupDao().getRuleGroups(baseJuris, permitCd, permitSeqNbr, false)
                .Where(a => status == string.Empty || a.Status == status).ToList();
        }
    }
}
