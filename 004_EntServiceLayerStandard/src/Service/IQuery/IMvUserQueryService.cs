using Utility.Standard.Dto.Enterprise;

namespace EntServiceLayer.Standard.Service.IQuery
{
    public interface IMvUserQueryService
    {
        /// <summary>The user, or null.</summary>
        MvUserDto getMvUserDto(string userId);
    }
}
