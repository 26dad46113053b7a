namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>A web user of an account (dbo.MV_USER.ACCOUNT_NO).</summary>
    public class MvUserRoleDto
    {
        public string UserId { get; set; }
        public string UserRole { get; set; }
    }
}
