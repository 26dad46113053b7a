using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Core.Models.Comments
{
    /// <summary>The comments (of one type) shown or entered on a page (the field names are commentsVM&lt;index&gt;.CommentList[i].…), and the one being written (editComment).</summary>
    public class CommentsVM
    {
        private const string TimestampFormat = "yyyy-MM-dd HH:mm:ss";

        public string index { get; set; }

        /// <summary>The comment being written; its type is the type of the comments added on the page.</summary>
        public CommentsModel editComment { get; set; }

        private List<CommentsModel> commentList = new List<CommentsModel>();

        /// <summary>The comments that have text (a posted empty comment box adds none).</summary>
        public List<CommentsModel> CommentList
        {
            get { return commentList; }
            set { commentList = (value ?? new List<CommentsModel>()).FindAll(c => c != null && !string.IsNullOrWhiteSpace(c.CommentTxt)); }
        }

        /// <summary>The comments with a text as VOs (to be saved); a new one (CommentNbr -1 or 0) typed as editComment.</summary>
        public List<CommentDtoVO> getCommentList()
        {
            return CommentList.Where(c => c != null && !string.IsNullOrWhiteSpace(c.CommentTxt)).Select(c => new CommentDtoVO
            {
                CommentNbr = c.CommentNbr,
                CommentType = c.commentType ?? editComment?.commentType,
                CommentTxt = c.CommentTxt.Trim(),
                AccessLevel = c.AccessLevel,
                ApplicationType = c.ApplicationType,
                CmntDeleted = c.CmntDeleted,
                LastUpdUserid = c.LastUpdUserid,
                LastUpdTs = DateTime.TryParseExact(c.LastUpdTs, TimestampFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime lastUpdTs) ? lastUpdTs : default(DateTime),
            }).ToList();
        }

        /// <summary>The comments as shown on a page (times as yyyy-MM-dd HH:mm:ss).</summary>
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
    }
}
