namespace Utility.Core.Models.Comments
{
    /// <summary>A comment on a page or form; CommentNbr 0 (or -1) for a new one.</summary>
    public class CommentsModel
    {
        public int CommentNbr { get; set; }
        public string commentType { get; set; }
        public string CommentTxt { get; set; }
        public string AccessLevel { get; set; }
        public char ApplicationType { get; set; }
        public bool DelAllowed { get; set; }
        public bool EditableComment { get; set; }
        public bool CmntDeleted { get; set; }
        public string LastUpdUserid { get; set; }
        /// <summary>yyyy-MM-dd HH:mm:ss, so the text sorts as the time.</summary>
        public string LastUpdTs { get; set; }
    }
}
