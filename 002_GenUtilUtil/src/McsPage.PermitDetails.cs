namespace GenUtil.Util
{
    public partial class McsPage
    {
        /// <summary>
        /// The window's title (the page needs a &lt;head runat="server"&gt;).
        /// </summary>
        public void setPageTitle(string title)
        {
            Title = title;
        }
    }
}
