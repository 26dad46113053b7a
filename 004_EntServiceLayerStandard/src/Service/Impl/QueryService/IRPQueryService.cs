using System.Collections.Generic;
using System.Linq;
using EntDataLayer.Common;
using EntServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.IRP;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class IRPQueryService : IIRPQueryService
    {
        public AccountDto getAccountDto(int can)
        {
            return SqlHelper.Query("SELECT ACCOUNT_NBR, AC_STATUS_IND FROM dbo.IRP_ACCOUNT WHERE ACCOUNT_NBR = @ACCOUNT_NBR",
                new Dictionary<string, object> { { "ACCOUNT_NBR", can } }, r => new AccountDto { AccountNbr = r.GetInt("ACCOUNT_NBR"), AcStatusInd = r.GetString("AC_STATUS_IND") }).FirstOrDefault();
        }
    }
}
