/*
 * Reads a user by id straight from the GenDaoFactory user DAO; ServiceUtil signs users in with it.
 */
using GenDataLayer.Dao;
using GenUtil.Dto.Enterprise;

namespace GenServiceLayer.service.Impl
{
    public class MvUserServiceImpl : MvUserService
    {
        public MvUserDto getMvUserDto(string userId)
        {
            return GenDaoFactory.getMvUserDao().getMvUserDto(userId);
        }
    }
}
