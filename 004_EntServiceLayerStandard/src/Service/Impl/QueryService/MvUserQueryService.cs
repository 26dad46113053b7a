using System.Collections.Generic;
using System.Linq;
using EntDataLayer.Common;
using EntServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class MvUserQueryService : IMvUserQueryService
    {
        public MvUserDto getMvUserDto(string userId)
        {
            return SqlHelper.Query("SELECT USER_ID, ACCOUNT_NO FROM dbo.MV_USER WHERE USER_ID = @USER_ID",
                new Dictionary<string, object> { { "USER_ID", userId } }, r => new MvUserDto { UserId = r.GetString("USER_ID"), AccountNo = r.GetInt("ACCOUNT_NO") }).FirstOrDefault();
        }
    }
}
