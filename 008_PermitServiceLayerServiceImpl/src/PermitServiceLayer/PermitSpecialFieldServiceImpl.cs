/*
 * Lists the special fields a permit type version defines for a screen control by passing the four
 * keys to the special-field DAO.
 */
using System.Collections.Generic;
using GenUtil.Dto.OO;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public partial class PermitSpecialFieldServiceImpl : PermitSpecialFieldService
    {
        public List<McsPermitSpecialFieldDto> getPermitSpecialFieldList(string permitCd, int permitSeqNbr, int screenId, int userControlId)
        {
            return odowDaoFactory.getPermitSpecialFieldDao().getPermitSpecialFieldList(permitCd, permitSeqNbr, screenId, userControlId);
        }
    }
}
