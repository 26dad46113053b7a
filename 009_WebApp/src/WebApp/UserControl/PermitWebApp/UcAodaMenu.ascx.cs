// PermitWebApp.UserControl.UcAodaMenu: the accessible (AODA) menu that ODOWMaster shows instead of
// its asp:Menu for users with the AODA theme. Its code-behind is missing from the first commit
// (it belongs with 009_WebApp/src/PermitWebApp/UserControl); written here in its plainest form.
using System;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml;
using GenServiceLayer.Util;
using GenUtil.Util;

namespace PermitWebApp.UserControl
{
    public partial class UcAodaMenu : System.Web.UI.UserControl
    {
        private int itemCount;

        /// <summary>
        /// Lists the menu of the data source (its XPath's Menu elements with their SubMenu
        /// elements) as nested lists of links; call it in Init on every request.
        /// </summary>
        public void LoadAodaMenu(XmlDataSource permitMenuSource)
        {
            itemCount = 0;
            Controls.Add(createList(permitMenuSource.GetXmlDocument().SelectNodes(permitMenuSource.XPath)));
        }

        private HtmlGenericControl createList(XmlNodeList nodes)
        {
            HtmlGenericControl list = new HtmlGenericControl("ul");
            foreach (XmlNode node in nodes)
            {
                HtmlGenericControl item = new HtmlGenericControl("li");
                LinkButton link = new LinkButton();
                link.ID = "lnkAodaMenu" + itemCount++;
                link.Text = node.Attributes["Text"] == null ? "" : node.Attributes["Text"].Value;
                link.CommandName = node.Attributes["Target"] == null ? "" : node.Attributes["Target"].Value;
                link.CausesValidation = false;
                link.Click += new EventHandler(Menu_Click);
                item.Controls.Add(link);
                if (node.SelectNodes("SubMenu").Count > 0)
                {
                    item.Controls.Add(createList(node.SelectNodes("SubMenu")));
                }
                list.Controls.Add(item);
            }
            return list;
        }

        /// <summary>
        /// Goes where the entry's Target leads (PageControllerForPermit); an entry without a
        /// target only heads its sub-entries, except SIGN OFF, which logs the user off.
        /// </summary>
        protected void Menu_Click(object sender, EventArgs e)
        {
            LinkButton link = (LinkButton)sender;
            if (StringUtil.isNotBlank(link.CommandName) && link.CommandName != "BLANK")
            {
                PageControllerForPermit.redirectToPage(ServiceUtil.getWelvidexEncrypted(link.CommandName), false, false, true);
            }
            else if (StringUtil.equalsIgnoreCase(link.Text, "SIGN OFF"))
            {
                PageControllerForPermit.redirectToPage(ServiceUtil.getWelvidexEncrypted("LogOff"), false, false, true);
            }
        }
    }
}
