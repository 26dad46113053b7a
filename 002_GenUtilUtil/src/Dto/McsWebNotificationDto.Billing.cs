using System;

namespace GenUtil.Dto
{
    /// <summary>Who raised the office's notice and when.</summary>
    public partial class McsWebNotificationDto
    {
        public DateTime CreateTs { get; set; }
        public string CreateUserid { get; set; }
        public DateTime LastUpdTs { get; set; }
        public string LastUpdUserid { get; set; }
    }
}
