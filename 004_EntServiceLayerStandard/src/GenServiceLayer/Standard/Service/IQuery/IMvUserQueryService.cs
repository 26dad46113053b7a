using Utility.Standard.Dto.Enterprise;

namespace GenServiceLayer.Standard.Service.IQuery
{
    public interface IMvUserQueryService
    {
        /// <summary>The user, or null.</summary>
        MvUserDto getMvUserDto(string userId);
    }
}
