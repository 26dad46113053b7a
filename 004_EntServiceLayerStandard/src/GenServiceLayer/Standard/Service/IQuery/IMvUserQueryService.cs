using Utility.Standard.Dto.Enterprise;

namespace GenServiceLayer.Standard.Service.IQuery
{
    public interface IMvUserQueryService
    {
        MvUserDto getMvUserDto(string userId);
    }
}
