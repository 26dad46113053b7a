/*
 * Declares a lookup of one user's security record by user id.
 */
using Utility.Standard.Dto.Enterprise;

namespace GenServiceLayer.Standard.Service.IQuery
{
    /// <summary>Users' passwords.</summary>
    public interface IMvUserSecurityQueryService
    {
        MvUserSecurityDto getMvUserSecurityDtoByUserId(string userId);
    }
}
