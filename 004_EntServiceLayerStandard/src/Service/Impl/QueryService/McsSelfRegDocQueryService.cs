/*
 * Lists the documents attached to one self-registration request with their type, stored path, file
 * name and last-update stamp.
 */
using System.Collections.Generic;
using EntDataLayer.Common;
using EntServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class McsSelfRegDocQueryService : IMcsSelfRegDocQueryService
    {
        public List<McsSelfRegDocDto> getMcsSelfRegDocDtos(int selfRegUid1)
        {
            // Sorting by DOC_NBR keeps the documents in the same order on every read.
            return SqlHelper.Query("SELECT * FROM dbo.MCS_SELF_REG_DOC WHERE SELF_REG_UID1 = @SELF_REG_UID1 ORDER BY DOC_NBR",
                new Dictionary<string, object> { { "SELF_REG_UID1", selfRegUid1 } }, r => new McsSelfRegDocDto
                {
                    DocNbr = r.GetInt("DOC_NBR"), DocType = r.GetString("DOC_TYPE"), Path = r.GetString("PATH"), FileName = r.GetString("FILE_NAME"),
                    LastUpdTs = r.GetDate("LAST_UPD_TS"), LastUpdUserid = r.GetString("LAST_UPD_USERID"),
                });
        }
    }
}
