namespace GenUtil.Dto.Enterprise
{
    /// <summary>
    /// An e-mail template (dbo.LETTER_TEMPLATE).
    /// </summary>
    public class LetterTemplateDto
    {
        public string TemplateId { get; set; }
        public string TemplateCd { get; set; }
        public string FileName { get; set; }
    }
}
