using System.Collections.Generic;
using GenUtil.Util;

namespace PermitServiceLayer.Util
{
    /// <summary>
    /// The steps of the permit wizard as tabs, in order, with their pages. The tabs up to the one
    /// shown can be clicked; the later ones once the permit is saved (it has its year).
    /// </summary>
    public class OdowTabAction
    {
        private static readonly string[] Tabs = { "permit", "loaddimension", "billing" };

        private static readonly Dictionary<string, string> Pages = new Dictionary<string, string>
        {
            { "permit", "~/Permit/PermitDetails.aspx" },
            { "loaddimension", "~/LoadDimension/LoadDimensionDetails.aspx" },
            { "billing", "~/Billing/Billing.aspx" }
        };

        private int currentIndex;
        private readonly HashSet<string> reachable = new HashSet<string>();

        /// <summary>
        /// The page of the tab.
        /// </summary>
        public string GotoMenu(string tab)
        {
            return Pages[tab];
        }

        /// <summary>
        /// The tab after the one shown (the wizard's next step); the last tab has none.
        /// </summary>
        public string GetNextLocation(SessionContext context, string currentTab)
        {
            currentIndex = System.Array.IndexOf(Tabs, currentTab);
            return currentIndex + 1 < Tabs.Length ? Tabs[currentIndex + 1] : null;
        }

        /// <summary>
        /// Decides which tabs can be clicked for the permit of the context.
        /// </summary>
        public void setTabAction(SessionContext context)
        {
            reachable.Clear();
            for (int i = 0; i < Tabs.Length; i++)
            {
                if (i <= currentIndex || context.PermitCcYy > 0)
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
