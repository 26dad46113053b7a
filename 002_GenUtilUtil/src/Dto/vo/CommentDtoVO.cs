using System;

namespace GenUtil.Dto.vo
{
    /// <summary>
    /// A comment on a permit supplement (dbo.MCS_COMMENT).
    /// </summary>
    [Serializable]
    public class CommentDtoVO
    {
        /// <summary>0 for a comment not saved yet.</summary>
        public int CommentNbr { get; set; }
        public string CommentText { get; set; }
        public string CommentType { get; set; }
        public string CreateUserId { get; set; }
        public DateTime CreateTS { get; set; }
    }
}
