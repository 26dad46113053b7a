using GenServiceLayer.Util;

namespace PermitServiceLayer.Util
{
    /// <summary>
    /// Where the permit screens' tabs and menu keys lead.
    /// </summary>
    public class OdowTabAction
    {
        /// <summary>The page of the menu key (PageControllerForPermit), without going there.</summary>
        public string GotoMenu(string menuKey)
        {
            return PageControllerForPermit.redirectToPage(ServiceUtil.getWelvidexEncrypted(menuKey), true, false, false);
        }
    }
}
