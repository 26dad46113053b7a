using System.Collections.Generic;
using EntDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;

namespace GenServiceLayer.Standard.Service.Query
{
    public class MvUserQueryService : IMvUserQueryService
    {
        public List<MvUserRoleDto> getMvUserRoleDtoListByCAN(int can)
        {
            return EntDb.Query("SELECT USER_ID, USER_ROLE FROM dbo.MV_USER WHERE ACCOUNT_NO = @CAN AND USER_STATUS_IND = 'A' ORDER BY USER_ID",
                reader => new MvUserRoleDto { UserId = EntDb.Text(reader, "USER_ID"), UserRole = EntDb.Text(reader, "USER_ROLE") }, "CAN", can);
        }
    }
}
