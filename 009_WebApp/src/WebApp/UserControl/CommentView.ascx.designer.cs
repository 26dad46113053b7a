namespace WebApp.UserControl
{
    public partial class CommentView
    {
        protected global::System.Web.UI.WebControls.GridView gvComments;
        protected global::System.Web.UI.WebControls.TextBox txtComment;
    }
}
