using System.Collections.Generic;
using System.Linq;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Core.Models.Comments
{
    /// <summary>The comments of a form and the one being written (editComment).</summary>
    public class CommentsVM
    {
        public CommentsModel editComment { get; set; }
        public List<CommentsModel> CommentList { get; set; } = new List<CommentsModel>();

        public List<CommentsModel> SetCommentList(List<CommentDtoVO> comments)
        {
            return comments.Select(c => new CommentsModel
            {
                CommentNbr = c.CommentNbr,
                commentType = c.CommentType,
                CommentTxt = c.CommentTxt,
                AccessLevel = c.AccessLevel,
                ApplicationType = c.ApplicationType,
                EditableComment = c.EditableComment,
                LastUpdUserid = c.LastUpdUserid,
                LastUpdTs = StringUtil.DateTimeToString(c.LastUpdTs),
            }).ToList();
        }

        /// <summary>The comments to save; a new one has CommentNbr -1 or 0.</summary>
        public List<CommentDtoVO> getCommentList()
        {
            return CommentList.Select(c => new CommentDtoVO
            {
                CommentNbr = c.CommentNbr,
                CommentType = c.commentType,
                CommentTxt = c.CommentTxt,
                AccessLevel = c.AccessLevel,
                ApplicationType = c.ApplicationType,
                CmntDeleted = c.CmntDeleted,
                LastUpdUserid = c.LastUpdUserid,
            }).ToList();
        }
    }
}
