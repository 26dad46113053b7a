using GenUtil.Dto.Enterprise;

namespace GenDataLayer.Dao
{
    public interface MvUserDao
    {
        /// <summary>
        /// The user with the id (dbo.MV_USER); null when there is none.
        /// </summary>
        MvUserDto getMvUserDto(string userId);
    }
}
