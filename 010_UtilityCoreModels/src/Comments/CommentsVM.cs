using System.Collections.Generic;
using System.Linq;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Core.Models.Comments
{
    /// <summary>The comments of one type on a page (the field names are commentsVM&lt;index&gt;.CommentList[i].…).</summary>
    public class CommentsVM
    {
        public string index { get; set; }
        /// <summary>The type of the comments added on the page.</summary>
        public CommentsModel editComment { get; set; }
        public List<CommentsModel> CommentList { get; set; }

        public List<CommentsModel> SetCommentList(List<CommentDtoVO> comments)
        {
            return comments.Select(c => new CommentsModel
            {
                CommentNbr = c.CommentNbr,
                commentType = c.CommentType,
                CommentTxt = c.CommentTxt,
                LastUpdUserid = c.LastUpdUserid,
                LastUpdTs = c.LastUpdTs.ToString("yyyy-MM-dd HH:mm:ss"),
            }).ToList();
        }

        /// <summary>The comments with a text, a new one typed as editComment.</summary>
        public List<CommentDtoVO> getCommentList()
        {
            return (CommentList ?? new List<CommentsModel>())
                .Where(c => StringUtil.isNotBlank(c.CommentTxt))
                .Select(c => new CommentDtoVO
                {
                    CommentNbr = c.CommentNbr,
                    CommentType = c.commentType ?? editComment?.commentType,
                    CommentTxt = c.CommentTxt.Trim(),
                }).ToList();
        }
    }
}
