using System.Collections.Generic;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Core.Models.Comments
{
    /// <summary>The comments entered on a page.</summary>
    public class CommentsVM
    {
        private List<CommentDtoVO> commentList = new List<CommentDtoVO>();

        /// <summary>The comments that have text (a posted empty comment box adds none).</summary>
        public List<CommentDtoVO> CommentList
        {
            get { return commentList; }
            set { commentList = (value ?? new List<CommentDtoVO>()).FindAll(c => !string.IsNullOrWhiteSpace(c.CommentTxt)); }
        }

        public List<CommentDtoVO> getCommentList()
        {
            return CommentList;
        }
    }
}
