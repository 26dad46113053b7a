namespace GenUtil.Dto
{
    /// <summary>The code table a row belongs to.</summary>
    public partial class CodeTableDto
    {
        public string TableName { get; set; }
    }
}
