namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>An Enterprise user (dbo.MV_USER); AccountNo is a service provider's own account.</summary>
    public class MvUserDto
    {
        public int AccountNo { get; set; }
        public string MainframeUserId { get; set; }
        public string UserId { get; set; }
    }
}
