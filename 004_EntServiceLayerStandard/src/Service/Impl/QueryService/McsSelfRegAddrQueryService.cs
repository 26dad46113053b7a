/*
 * Lists the addresses recorded for one self-registration request, mapping each MCS_SELF_REG_ADDR
 * column to a McsSelfRegAddrDto field by hand through SqlHelper.
 */
using System.Collections.Generic;
using EntDataLayer.Common;
using EntServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class McsSelfRegAddrQueryService : IMcsSelfRegAddrQueryService
    {
        /// <summary>
        /// The request id is the only filter, so every address type of the request comes back, each
        /// with its validation flag and last-update stamp.
        /// </summary>
        public List<McsSelfRegAddrDto> getMcsSelfRegAddrDtos(int selfRegUid1)
        {
            // P (physical) before M (mailing): the pages show them in that order.
            return SqlHelper.Query("SELECT * FROM dbo.MCS_SELF_REG_ADDR WHERE SELF_REG_UID1 = @SELF_REG_UID1 ORDER BY ADDR_TYPE DESC",
                new Dictionary<string, object> { { "SELF_REG_UID1", selfRegUid1 } }, r => new McsSelfRegAddrDto
                {
                    AddrType = r.GetString("ADDR_TYPE"), AppTypeInd = r.GetString("APP_TYPE_IND"), AddrLine1 = r.GetString("ADDR_LINE1"),
                    AddrLine2 = r.GetString("ADDR_LINE2"), City = r.GetString("CITY"), CityCd = r.GetString("CITY_CD"), Jur = r.GetString("JUR"),
                    Zip = r.GetString("ZIP"), Cnty = r.GetString("CNTY"), CntyCd = r.GetString("CNTY_CD"), Country = r.GetString("COUNTRY"),
                    ValidAddressInd = r.GetString("VALID_ADDRESS_IND"), AttnTo = r.GetString("ATTN_TO"),
                    LastUpdTs = r.GetDate("LAST_UPD_TS"), LastUpdUserid = r.GetString("LAST_UPD_USERID"),
                });
        }
    }
}
