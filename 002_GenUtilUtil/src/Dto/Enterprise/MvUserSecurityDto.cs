namespace GenUtil.Dto.Enterprise
{
    /// <summary>
    /// The password row of a user (dbo.MV_USER_SECURITY).
    /// </summary>
    public class MvUserSecurityDto
    {
        public string UserId { get; set; }
        public string UserPassword { get; set; }
    }
}
