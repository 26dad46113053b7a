namespace GenUtil.Dto
{
    /// <summary>
    /// A comment code of an application and comment type (coo.CD_COMMENT).
    /// </summary>
    public class CdCommentDto
    {
        public string CommentCd { get; set; }
        public string CommentDesc { get; set; }
    }
}
