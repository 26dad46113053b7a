namespace WebApp.UserControl
{
    public partial class CommentHistInq
    {
        protected GridNavigator GridNavigator1;
        protected global::System.Web.UI.WebControls.GridView grdCommentHist;
    }
}
