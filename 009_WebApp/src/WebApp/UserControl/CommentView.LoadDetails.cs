using GenUtil.Util;

namespace WebApp.UserControl
{
    public partial class CommentView
    {
        /// <summary>"Y": an inquiry, the comments are only shown (ViewMode); "N": a new one can be typed.</summary>
        public string IsInquiry
        {
            get { return ViewMode ? Constants.YES : Constants.NO; }
            set { ViewMode = value == Constants.YES; }
        }
    }
}
