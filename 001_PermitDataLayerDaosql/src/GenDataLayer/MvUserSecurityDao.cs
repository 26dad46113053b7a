using System.Collections.Generic;
using System.Threading.Tasks;
using GenUtil.Dto.Enterprise;

namespace GenDataLayer.Dao
{
    public interface MvUserSecurityDao
    {
        /// <summary>
        /// The users that the PSUID stands for; empty when none.
        /// </summary>
        Task<IEnumerable<MvUserPsuidDto>> GetUsersByPsuidAsync(string psuid);

        /// <summary>
        /// The password row of the user; null when there is none.
        /// </summary>
        MvUserSecurityDto getMvUserSecurityDtoByUserId(string userId);

        /// <summary>
        /// True when the user's role may use the function (dbo.MV_ROLE_FUNCTION).
        /// </summary>
        bool isFunctionAssignedToUser(string userId, string functionUrl);
    }
}
