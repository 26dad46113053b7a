namespace GenUtil.Dto
{
    /// <summary>
    /// The web-application notice of an office (dbo.MCS_WEB_NOTIFICATION): NotifyF "Y" while new
    /// web applications wait to be looked at.
    /// </summary>
    public class McsWebNotificationDto
    {
        public string OfficeId { get; set; }
        public string NotifyF { get; set; }
    }
}
