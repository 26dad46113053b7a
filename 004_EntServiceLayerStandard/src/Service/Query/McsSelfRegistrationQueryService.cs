using System.Collections.Generic;
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;

namespace EntServiceLayer.Standard.Service.Query
{
    public class McsSelfRegistrationQueryService : IMcsSelfRegistrationQueryService
    {
        public List<McsSelfRegistrationDto> getMcsSelfRegistrationDtoByTinAndStatus(int tin, string statusInd)
        {
            return EntDb.Query("SELECT * FROM dbo.MCS_SELF_REGISTRATION WHERE TIN = @TIN AND STATUS_IND = @STATUS_IND", reader => new McsSelfRegistrationDto
            {
                SelfRegUid1 = EntDb.Int(reader, "SELF_REG_UID1"),
                Tin = EntDb.Int(reader, "TIN"),
                StatusInd = EntDb.Text(reader, "STATUS_IND"),
                RequestType = EntDb.Text(reader, "REQUEST_TYPE"),
            }, "TIN", tin, "STATUS_IND", statusInd);
        }
    }
}
