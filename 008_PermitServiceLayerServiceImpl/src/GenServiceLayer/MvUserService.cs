using GenUtil.Dto.Enterprise;

namespace GenServiceLayer.service
{
    public interface MvUserService
    {
        /// <summary>
        /// The user with the id; null when there is none.
        /// </summary>
        MvUserDto getMvUserDto(string userId);
    }
}
