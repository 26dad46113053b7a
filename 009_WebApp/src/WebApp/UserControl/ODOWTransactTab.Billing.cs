namespace WebApp.UserControl
{
    public partial class ODOWTransactTab
    {
        /// <summary>Acts as a click on the named tab.</summary>
        public void CallAsynchronously(object sender, System.EventArgs e, string tab)
        {
            OnTabClick(sender, tab);
        }
    }
}
