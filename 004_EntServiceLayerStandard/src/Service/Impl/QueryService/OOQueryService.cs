using System.Collections.Generic;
using System.Linq;
using EntDataLayer.Common;
using EntServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.OO;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class OOQueryService : IOOQueryService
    {
        public ODAccountDto getAccount(int can)
        {
            return SqlHelper.Query("SELECT ACCOUNT_NBR FROM coo.MCS_OD_ACCOUNT WHERE ACCOUNT_NBR = @ACCOUNT_NBR",
                new Dictionary<string, object> { { "ACCOUNT_NBR", can } }, r => new ODAccountDto { AccountNbr = r.GetInt("ACCOUNT_NBR") }).FirstOrDefault();
        }

        public List<McsPermitSrvcProviderDto> getMcsPermitSrvcProviderDtosByAccountNbr(int accountNbr)
        {
            return SqlHelper.Query("SELECT SRVC_PRVDR_ID FROM coo.MCS_PERMIT_SRVC_PROVIDER WHERE ACCOUNT_NBR = @ACCOUNT_NBR ORDER BY SRVC_PRVDR_ID",
                new Dictionary<string, object> { { "ACCOUNT_NBR", accountNbr } }, r => new McsPermitSrvcProviderDto { SrvcPrvdrId = r.GetInt("SRVC_PRVDR_ID") });
        }
    }
}
