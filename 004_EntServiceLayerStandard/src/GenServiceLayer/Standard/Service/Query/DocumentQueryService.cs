using System.Collections.Generic;
using EntDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;

namespace GenServiceLayer.Standard.Service.Query
{
    public class DocumentQueryService : IDocumentQueryService
    {
        public List<McsDocumentRelIrpDto> getMcsDocumentRelIrpDtoList(int can, short fleetNbr, short fleetExpYear, short supplementNbr, short vehicleId, string appType)
        {
            return EntDb.Query("SELECT * FROM dbo.MCS_DOCUMENT WHERE ACCOUNT_NBR = @CAN AND APP_TYPE = @APP_TYPE ORDER BY DOC_NBR", reader => new McsDocumentRelIrpDto
            {
                DocType = EntDb.Text(reader, "DOC_TYPE"),
                DocStatInd = EntDb.Text(reader, "DOC_STAT_IND"),
                DocRefNbr = EntDb.Int(reader, "DOC_REF_NBR"),
                DocNbr = EntDb.Int(reader, "DOC_NBR"),
            }, "CAN", can, "APP_TYPE", appType);
        }
    }
}
