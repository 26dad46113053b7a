namespace PermitServiceLayer.Util
{
    /// <summary>
    /// The tab menu of the permit wizard's steps (WebApp.UserControl.ODOWTransactTab): a tab per
    /// step, named as OdowTabAction names them.
    /// </summary>
    public abstract class ATransactTabMenu : System.Web.UI.UserControl
    {
        public event TabClickDelegate TabClick;

        /// <summary>
        /// Marks the tab of the page shown.
        /// </summary>
        public abstract void Select(string tab, string irpFunction);

        /// <summary>
        /// Shows or hides a tab.
        /// </summary>
        public abstract void ShowTab(string tab, bool visible);

        protected void OnTabClick(object linkButton, string commandName)
        {
            if (TabClick != null)
            {
                TabClick(linkButton, commandName);
            }
        }
    }
}
