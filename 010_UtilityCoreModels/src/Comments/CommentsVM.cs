using System.Collections.Generic;
using System.Linq;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Core.Models.Comments
{
    /// <summary>The comments of one type on a page.</summary>
    public class CommentsVM
    {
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
    }
}
