using System;

namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>A user's password (dbo.MV_USER_SECURITY) and role (dbo.MV_USER).</summary>
    public class MvUserSecurityDto
    {
        public string UserId { get; set; }
        public string UserPassword { get; set; }
        public string UserRole { get; set; }
        public DateTime LastUpdTs { get; set; }
    }
}
