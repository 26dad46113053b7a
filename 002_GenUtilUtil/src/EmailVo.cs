namespace GenUtil.Util
{
    /// <summary>
    /// The values an e-mail template fills in (MailSender serializes it to XML for the template).
    /// </summary>
    public class EmailVo
    {
        public string Subject { get; set; }
    }
}
