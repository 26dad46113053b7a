/*
 * Lists the service providers named on a self-registration request, each with a display name taken
 * from the business client whose CAN equals the provider id.
 */
using System.Collections.Generic;
using EntDataLayer.Common;
using EntServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class McsSelfRegSrvcProvideQueryService : IMcsSelfRegSrvcProvideQueryService
    {
        /// <summary>
        /// When a CAN has several client rows, the one with the highest UID1 supplies the name.
        /// With none, the subquery gives NULL and the mapping turns it into an empty name.
        /// </summary>
        private const string SQL =
            "SELECT P.SRVC_PRVDR_ID, P.LAST_UPD_TS, P.LAST_UPD_USERID,"
            + " (SELECT B.BUS_NAME FROM dbo.MCS_BUS_CLIENT B WHERE B.CAN = P.SRVC_PRVDR_ID ORDER BY B.UID1 DESC LIMIT 1) AS NAME"
            + " FROM dbo.MCS_SELF_REG_SRVC_PROVIDER P WHERE P.SELF_REG_UID1 = @SELF_REG_UID1 ORDER BY P.SRVC_PRVDR_ID";

        public List<McsSelfRegSrvcProviderDto> getMcsSelfRegSrvcProviderDtoList(int selfRegUid1)
        {
            return SqlHelper.Query(SQL, new Dictionary<string, object> { { "SELF_REG_UID1", selfRegUid1 } }, r => new McsSelfRegSrvcProviderDto
            {
                SrvcPrvdrId = r.GetInt("SRVC_PRVDR_ID"), Name = r.GetString("NAME") ?? string.Empty,
                LastUpdTs = r.GetDate("LAST_UPD_TS"), LastUpdUserid = r.GetString("LAST_UPD_USERID"),
            });
        }
    }
}
