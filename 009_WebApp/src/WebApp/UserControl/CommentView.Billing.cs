namespace WebApp.UserControl
{
    public partial class CommentView
    {
        /// <summary>True: the comments are only shown, no new one can be typed.</summary>
        public bool ViewMode
        {
            get { return !txtComment.Enabled; }
            set { txtComment.Enabled = !value; }
        }
    }
}
