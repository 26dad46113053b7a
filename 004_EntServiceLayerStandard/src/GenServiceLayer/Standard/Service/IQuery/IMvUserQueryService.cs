using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace GenServiceLayer.Standard.Service.IQuery
{
    public interface IMvUserQueryService
    {
        /// <summary>The active web users of an account.</summary>
        List<MvUserRoleDto> getMvUserRoleDtoListByCAN(int can);

        /// <summary>The user, or null.</summary>
        MvUserDto getMvUserDto(string userId);
    }
}
