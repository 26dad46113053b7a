namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>A user (MV_USER).</summary>
    public class MvUserDto
    {
        public string MainframeUserId { get; set; }
        public string UserId { get; set; }
    }
}
