namespace GenUtil.Dto
{
    /// <summary>
    /// A code of a code table (dbo.CD_CODE_TABLE), with its English and French descriptions.
    /// </summary>
    public partial class CodeTableDto
    {
        public string TableCode { get; set; }
        public string TableE { get; set; }
        public string TableF { get; set; }
    }
}
