/*
 * Reads permit type edits through the edits DAO: one call keeps the version given and passes true
 * for the DAO's last flag, the other uses the base jurisdiction setting, passes false, then
 * filters by edit type and id.
 */
using System.Collections.Generic;
using System.Linq;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util.OO;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public partial class SpecialConditionServiceImpl
    {
        public List<PermitEditsDtoVo> GetMcsPermitEditsDtoExcludeDeleted(string permitCd, string baseJuris, int secondSeqNbr, int permitSeqNbr)
        {
            return odowDaoFactory.getMcsPermitEditsDao().getPermitEdits(baseJuris, permitCd, secondSeqNbr, true);
        }

        public List<PermitEditsDtoVo> GetMcsPermitEditsDtoByPermit(string permitCd, int permitSeqNbr, string editType, int editId)
        {
            return odowDaoFactory.getMcsPermitEditsDao().getPermitEdits(ODOWSettings.BaseJuris, permitCd, permitSeqNbr, false)
                .Where(a => (editType == null || a.EditType == editType) && (editId == 0 || a.EditId == editId)).ToList();
        }
    }
}
