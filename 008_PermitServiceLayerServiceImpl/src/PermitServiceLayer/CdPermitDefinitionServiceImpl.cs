/*
 * Looks up one property of a permit type version's definition through the definition DAO; the
 * property id and sequence number pick the row.
 */
using GenUtil.Util.OO;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public partial class CdPermitDefinitionServiceImpl : CdPermitDefinitionService
    {
        public CdPermitDefinitionDto getCdPermitDefinitionDto(string baseJuris, string permitCd, int propertyId, int permitSeqNbr)
        {
            return odowDaoFactory.getCdPermitDefinitionDao().getCdPermitDefinitionDto(baseJuris, permitCd, propertyId, permitSeqNbr);
        }
    }
}
