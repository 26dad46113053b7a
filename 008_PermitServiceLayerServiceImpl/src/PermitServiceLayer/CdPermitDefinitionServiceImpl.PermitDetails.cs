/*
 * Returns every definition property of one permit type version as the definition DAO gives them,
 * under the jurisdiction the caller passes.
 */
using System.Collections.Generic;
using GenUtil.Util.OO;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public partial class CdPermitDefinitionServiceImpl
    {
        public List<CdPermitDefinitionDto> getCdPermitDefinitionDtoList(string baseJuris, string permitCd, int permitSeqNbr)
        {
            return odowDaoFactory.getCdPermitDefinitionDao().getCdPermitDefinitionDtoList(baseJuris, permitCd, permitSeqNbr);
        }
    }
}
