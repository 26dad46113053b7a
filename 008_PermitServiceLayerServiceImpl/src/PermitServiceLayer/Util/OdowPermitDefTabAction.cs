using System.Collections.Generic;
using GenUtil.Util;

namespace PermitServiceLayer.Util
{
    /// <summary>
    /// The steps of the permit-type definition wizard as tabs, in order: the general step always
    /// shows; the later ones once a permit type is being defined (the context has its code).
    /// </summary>
    public class OdowPermitDefTabAction
    {
        private static readonly string[] Tabs = { "PermitDefGeneral", "PermitDefFeeLogic" };

        private int currentIndex;
        private readonly HashSet<string> reachable = new HashSet<string>();

        /// <summary>
        /// The tab after the one shown (the wizard's next step); the last tab has none.
        /// </summary>
        public string GetNextLocation(SessionContext context, string currentTab)
        {
            currentIndex = System.Array.IndexOf(Tabs, currentTab);
            return currentIndex + 1 < Tabs.Length ? Tabs[currentIndex + 1] : null;
        }

        /// <summary>
        /// Decides which tabs show for the permit type of the context.
        /// </summary>
        public void setTabAction(SessionContext context)
        {
            reachable.Clear();
            for (int i = 0; i < Tabs.Length; i++)
            {
                if (i <= currentIndex || !string.IsNullOrEmpty(context.PermitCd))
                {
                    reachable.Add(Tabs[i]);
                }
            }
        }

        public void DoShowHide(ATransactTabMenu menu, SessionContext context)
        {
            foreach (string tab in Tabs)
            {
                menu.ShowTab(tab, reachable.Contains(tab));
            }
        }
    }
}
