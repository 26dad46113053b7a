/*
 * Reads web users: a single user by id through MvUserDao, or an account's users with their roles
 * through EntDb.
 */
using System.Collections.Generic;
using EntDataLayer.Standard.Dao;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class MvUserQueryService : IMvUserQueryService
    {
        private readonly MvUserDao _MvUserDao;

        public MvUserQueryService(MvUserDao mvUserDao)
        {
            _MvUserDao = mvUserDao;
        }

        public MvUserDto getMvUserDto(string userId)
        {
            return _MvUserDao.getMvUserDto(userId);
        }

        /// <summary>The active web users of an account.</summary>
        public List<MvUserRoleDto> getMvUserRoleDtoListByCAN(int can)
        {
            // Rows are sorted by user id, and each DTO is given only its id and role.
            return EntDb.Query("SELECT USER_ID, USER_ROLE FROM dbo.MV_USER WHERE ACCOUNT_NO = @CAN AND USER_STATUS_IND = 'A' ORDER BY USER_ID",
                reader => new MvUserRoleDto { UserId = EntDb.Text(reader, "USER_ID"), UserRole = EntDb.Text(reader, "USER_ROLE") }, "CAN", can);
        }
    }
}
