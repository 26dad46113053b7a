using System;
using System.Collections.Generic;
using GenUtil.Dto.vo;
using GenUtil.Util;

namespace WebApp.UserControl
{
    /// <summary>
    /// The comments of a permit supplement: the saved ones (FillDataSource, listed) and a new one
    /// typed in the box. getCommentList gives both, the new one last.
    /// </summary>
    public partial class CommentView : System.Web.UI.UserControl
    {
        /// <summary>The kind of the comments (e.g. "PERMIT").</summary>
        public string CommentType
        {
            get { return (string)ViewState["CommentType"]; }
            set { ViewState["CommentType"] = value; }
        }

        /// <summary>The saved comments; DataBind lists them.</summary>
        public List<CommentDtoVO> FillDataSource
        {
            get { return (List<CommentDtoVO>)ViewState["FillDataSource"]; }
            set { ViewState["FillDataSource"] = value; }
        }

        public override void DataBind()
        {
            gvComments.DataSource = FillDataSource;
            gvComments.DataBind();
        }

        public List<CommentDtoVO> getCommentList()
        {
            List<CommentDtoVO> comments = new List<CommentDtoVO>();
            if (FillDataSource != null)
            {
                comments.AddRange(FillDataSource);
            }
            if (!StringUtil.isEmptyTrim(txtComment.Text))
            {
                comments.Add(new CommentDtoVO
                {
                    CommentText = txtComment.Text.Trim(),
                    CommentType = CommentType,
                    CreateUserId = UtilSettings.SessionContext.UserId,
                    CreateTS = DateTime.Now
                });
            }
            return comments;
        }
    }
}
