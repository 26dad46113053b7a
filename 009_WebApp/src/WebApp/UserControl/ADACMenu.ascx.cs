/*
 * Builds an accessible menu from an XML file and turns clicks on its items into redirects or
 * pop-up scripts. Page_Init loads the file named by SourceXMLFile only when the session reports
 * ADA compliance. It then calls CreateADACompliantMenu, which also needs this control's own
 * isADACompliant flag set, and that hands the root's children to TrimAdaMenu. TrimAdaMenu and the
 * recursive appendChild turn each permitted node into a LinkButton inside nested li and ul
 * elements, placed in one table row, while getMenuName keeps button IDs distinct through a counter
 * dictionary shared by the whole build. Each button packs its target and URL into CommandName
 * joined by '^', and LinkButton_Click splits them to choose where the user goes.
 */
using System;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml;
using System.Collections.Generic;
using GenUtil.Util.OO;
using GenServiceLayer.Util;
using GenUtil.Util;
using GenUtil.Dto;
using GenUtil.Dto.Enterprise;
using PermitServiceLayer.Util;
using PermitUICOutbound.Service;

namespace WebApp.UserControl
{
    public partial class ADACMenu : System.Web.UI.UserControl
    {

        /// <summary>
        /// An app-relative path that Page_Init passes to Server.MapPath, so it has to be set before
        /// Init runs, for example from the control's markup.
        /// </summary>
        string sourceXMLFile = "";
        string applicationLevel = "";

        public string SourceXMLFile
        {
            set { sourceXMLFile = value; }
            get { return sourceXMLFile; }
        }

        /// <summary>
        /// Has to be true, together with the session's IsADACompliant flag, for Page_Init to
        /// produce any menu at all.
        /// </summary>
        bool isADAcompliant = false;
        public bool isADACompliant
        {
            set { isADAcompliant = value; }
            get { return isADAcompliant; }
        }

        /// <summary>
        /// Expected to be "Enterprise", "IRP", "IFTA" or "Permit"; getApplicationCodeByLevel turns
        /// it into the application code whose action roles decide which items appear.
        /// </summary>
        public string ApplicationLevel
        {
            set { applicationLevel = value; }
            get { return applicationLevel; }
        }

        /// <summary>
        /// Building the menu in Init re-creates the dynamic buttons on every request, postbacks
        /// included, so the clicked button and its Click handler exist when ASP.NET raises the
        /// postback event; buttons added later or only on first load would leave LinkButton_Click
        /// uncalled.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            
          if (ODOWSettings.SessionContext.IsADACompliant)
            {
                XmlTextReader reader = new XmlTextReader(Server.MapPath(SourceXMLFile));
                reader.WhitespaceHandling = WhitespaceHandling.None;
                // Null resolvers on both the reader and the document stop external resources such
                // as DTDs or entities from being fetched while the file loads.
                reader.XmlResolver = null;
                XmlDocument xml = new XmlDocument();
                xml.XmlResolver = null;
                xml.Load(reader);
                // Reparses the loaded document from its own InnerXml, replacing its content with
                // an equal copy.
                xml.LoadXml(xml.InnerXml);
                
               
                 
                // Only the root element's direct children become top-level items; deeper levels
                // are reached through appendChild.
                XmlNodeList nodeList = xml.DocumentElement.ChildNodes;
                CreateADACompliantMenu(nodeList);
            }
        }

        public void CreateADACompliantMenu(XmlNodeList nodeList)
        {
            // A fresh counter dictionary per build restarts ID numbering on every request, so the
            // same file yields the same button IDs on each postback, which event routing depends
            // on.
            if (isADAcompliant)
            {
                Dictionary<string, int> menuItemCount = new Dictionary<string, int>();
                if (nodeList != null)
                {
                    TrimAdaMenu(nodeList, menuItemCount);
                }
            }
        }

        private void TrimAdaMenu(XmlNodeList nodeList, Dictionary<string, int> menuItemCount)
        {
            // Looked up once per build and passed down to every level, so one role map decides
            // visibility for the whole tree; an unknown ApplicationLevel gives "" as the
            // application code.
            Dictionary<string, string> AllActionRoles = Authenticator.GiveAllActions(getApplicationCodeByLevel(applicationLevel));
            // All top-level items share this single row, so they lay out side by side as columns.
            HtmlTable htbl = new HtmlTable();
            HtmlTableRow htbr = new HtmlTableRow();
            for (int i = 0; i < nodeList.Count; i++)
            {

                XmlNode childNode = nodeList[i];
                String popOutImageUrl = "";
                String text = "";
                String target = "";

                if (childNode.InnerXml != "" || childNode.Attributes != null)
                {
                    // Missing attributes become "", so the checks below only need to test for the
                    // empty string.
                    popOutImageUrl = childNode.Attributes["PopOutImageUrl"] == null ? "" : childNode.Attributes["PopOutImageUrl"].Value;
                    text = childNode.Attributes["TextValue"] == null ? "" : childNode.Attributes["TextValue"].Value;
                    target = childNode.Attributes["Target"] == null ? "" : childNode.Attributes["Target"].Value;
                    // An explicit PopOutImageUrl wins; otherwise a URL is built from Target, and a
                    // node with neither keeps "" so its click does nothing in LinkButton_Click.
                    if (popOutImageUrl == null || popOutImageUrl == "")
                    {
                        if (target != "")
                        {
                            popOutImageUrl = PageControllerForPermit.redirectToPage(ServiceUtil.getWelvidexEncrypted(target), true, true, true);
                        }
                      }
                    

                    // A node the user's roles don't allow is skipped together with its whole
                    // subtree, because children are only added beneath a visible parent.
                    if (Authenticator.CanClientAccess(target, AllActionRoles))
                    {
                        HtmlTableCell htbc1 = new HtmlTableCell();
                        HtmlGenericControl ul = new HtmlGenericControl();
                        ul.TagName = "li";

                        LinkButton lnkBtn = new LinkButton();
                        // For example, a second top-level or nested item labelled "Help" gets the
                        // ID "lnkBtnHelp1", since the counter dictionary is shared across the
                        // build.
                        lnkBtn.ID = "lnkBtn" + getMenuName(text, ref menuItemCount);
                        // '^' joins the two parts for LinkButton_Click, which takes index 0 as the
                        // target and index 1 as the URL.
                        lnkBtn.CommandName = target + "^" + popOutImageUrl;
                        // Non-breaking spaces keep multi-word labels on one line; single-word
                        // labels stay unchanged, which LinkButton_Click relies on when it compares
                        // Text with "IRP", "IFTA" or "Permit".
                        lnkBtn.Text = text.Replace(" ", "&nbsp;");
                        // Top-level menu clicks skip page validation, so navigation works even
                        // while other fields on the page are invalid.
                        lnkBtn.CausesValidation = false;
                        lnkBtn.CssClass = "cssPagerPageLabel";
                        lnkBtn.Click += new EventHandler(LinkButton_Click);
                        ul.Controls.Add(lnkBtn);
                        if (childNode.ChildNodes.Count > 0)
                        {
                            appendChild(ul, childNode.ChildNodes, ref menuItemCount, AllActionRoles);
                        }
                        htbc1.Controls.Add(ul);
                        htbr.Cells.Add(htbc1);
                        htbc1.VAlign = "top";
                    }

                }
            }

            htbl.Rows.Add(htbr);
            this.Controls.Add(htbl);

            // Top alignment on the table and on each cell keeps short columns level with columns
            // that carry long submenus.
            htbl.Style.Add(System.Web.UI.HtmlTextWriterStyle.VerticalAlign, "top");
        }

        /// <summary>
        /// Maps an application level to its code; any other value, null included, matches no case
        /// and returns "".
        /// </summary>
        private string getApplicationCodeByLevel(string applicationLevel)
        {
            string applicationCode = "";

           switch (applicationLevel)
            {
                case "Enterprise":
                    applicationCode = "EntOutter";
                    break;
              
                case "IRP":
                    applicationCode = "IrpOutter";
                    break;

                case "IFTA":
                    applicationCode = "IftaOutter";
                    break;

                case "Permit":
                    applicationCode = "ODOWOutter";
                    break;
            }

            return applicationCode;

        }
        
        private void appendChild(HtmlControl parentControl, XmlNodeList childNodes, ref Dictionary<string, int> menuItemCount, Dictionary<string, string> AllActionRoles)
        {

            // One ul holds all siblings at this level and is added to the parent even when every
            // child is filtered out, in which case it renders as an empty list.
            HtmlGenericControl ul = new HtmlGenericControl();
            ul.TagName = "ul";

            foreach (XmlNode childNode in childNodes)
            {
                String popOutImageUrl = "";
                String text = "";
                String target = "";
                if (childNode.InnerXml != "" || childNode.Attributes != null)
                {
                    popOutImageUrl = childNode.Attributes["PopOutImageUrl"] == null ? "" : childNode.Attributes["PopOutImageUrl"].Value;
                    text = childNode.Attributes["TextValue"] == null ? "" : childNode.Attributes["TextValue"].Value;
                    target = childNode.Attributes["Target"] == null ? "" : childNode.Attributes["Target"].Value;
                    if ( popOutImageUrl == null || popOutImageUrl == "")
                    {
                        if (target != "")
                        {
                            popOutImageUrl = PageControllerForPermit.redirectToPage(ServiceUtil.getWelvidexEncrypted(target), true, true, true);
                        }
                    }
                    

                    // The same role check as the top level applies, and a refused node drops its
                    // whole subtree here too.
                    if(Authenticator.CanClientAccess(target,AllActionRoles))   
                    {
                    
                    HtmlGenericControl li = new HtmlGenericControl();
                    li.TagName = "li";
                    LinkButton lnkBtn = new LinkButton();
                    // menuItemCount is shared with the caller and every recursion level, so IDs
                    // stay unique across the whole menu and not just within one list.
                    lnkBtn.ID = "lnkBtn" + getMenuName(text, ref menuItemCount);
                    lnkBtn.CommandName = target + "^" + popOutImageUrl;
                    lnkBtn.Text = text.Replace(" ", "&nbsp;");
                    lnkBtn.CssClass = "cssPagerPageLabel";
                    lnkBtn.Click += new EventHandler(LinkButton_Click);
                    li.Controls.Add(lnkBtn);

                    if (childNode.ChildNodes.Count > 0)
                    {
                        // Recursion depth follows the XML nesting, one ul per level beneath each
                        // visible li.
                        appendChild(li, childNode.ChildNodes, ref menuItemCount, AllActionRoles);
                    }
                    ul.Controls.Add(li);
                }

                }
            }

            parentControl.Controls.Add(ul);

        }

        /// <summary>
        /// The first use of a label returns it with spaces turned into underscores and records a
        /// count of 1; later uses append the running count to the label. Trace for "Help": first
        /// returns "Help" (count 1), second returns "Help1" (count 2), third returns "Help2" (count
        /// 3).
        /// </summary>
        private string getMenuName(string menuId, ref Dictionary<string, int> menuItemCount)
        {
            string menuName = menuId.Replace(' ', '_');


            int count = 0;
            if (menuItemCount.ContainsKey(menuId))
            {
                count = menuItemCount[menuId];
            }

            if (count > 0)
            {
                menuName = menuId + count++;
                menuItemCount[menuId] = count;
            }
            else
            {
                count++;
                menuItemCount.Add(menuId, count);
            }
            return menuName;
        }

        /// <summary>
        /// LinkButton_Click splits CommandName on '^' and reads index 1, so the target passed here
        /// is expected in the "target^url" form.
        /// </summary>
        private LinkButton GetLinkButton(string text, string id, string target)
        {
            LinkButton lnkBtn = new LinkButton
            {
                Text = text,
                ID = id,
                CommandName = target
            };
            lnkBtn.Click += new EventHandler(LinkButton_Click);
            return lnkBtn;
        }

        /// <summary>
        /// The decision rests on three things: whether the URL part is empty, whether the target is
        /// empty, and whether it starts with '~'. '~' targets always end by writing a script and
        /// returning; other targets end in a redirect.
        /// </summary>
        protected void LinkButton_Click(object sender, EventArgs e)
        {
            LinkButton lnkBtn = (LinkButton)sender;
            string targetUrl = lnkBtn.CommandName.Split('^')[0];
            string popOutImageUrl = lnkBtn.CommandName.Split('^')[1];
            string originalImageUrl = popOutImageUrl;

            // separator[1] is the text after the first '~', which the '~' branch uses as the page
            // name when it builds the inquiry script.
            string[] separator = targetUrl.Split('~');


            // An item with neither PopOutImageUrl nor Target has an empty URL part, and clicking
            // it does nothing.
            if (popOutImageUrl.Length != 0)
            {
                if (targetUrl.Length != 0)
                {
                    // Targets without a leading '~' are recorded in SessionContext and later
                    // redirected; '~' targets are recorded in ChildSessionContext and handled by a
                    // script.
                    if (targetUrl.Substring(0, 1) != "~")
                    {
                       // The "ODOW" target swaps the URL for a fixed external login address before
                       // the redirect below.
                       if (targetUrl == "ODOW")
                        {
                            popOutImageUrl = "http://fee.example/CCVIEW/login.aspx?uId=USER_ID_PLACEHOLDER&pId=PASSWORD_PLACEHOLDER";
                        }
                        // Recording the target as CurrentAction before the SelectClientID test
                        // lets the account reset further down fire for that action.
                        GenUtil.Util.OO.ODOWSettings.SessionContext.CurrentAction = targetUrl;
                        if (GenUtil.Util.OO.ODOWSettings.SessionContext.CurrentAction != "SelectClientID")
                        {
                            System.Web.Security.Roles.GetRolesForUser();
                            int canNbr = GenUtil.Util.OO.ODOWSettings.SessionContext.getCan();
                            EntClientDto aclientDto = PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(canNbr);
                            // Refuses access when the session account number is nonzero, the user
                            // is not internal, the client record exists and its status is anything
                            // but "A". For example, an external user whose client status is "S" is
                            // sent to the contact page.
                            if (canNbr != 0 && !Authenticator.IsInternal() && aclientDto != null && aclientDto.getClientStatus() != "A")
                            {
                                GenUtil.Util.OO.ODOWSettings.Status = "You are not authorized to view this website Please call Example Licensing Office at (555) 010-0100 Monday through Friday 8:00 a.m. until 4:30 p.m";
                                // Response.Redirect(string) ends the response, so no later step in
                                // this handler runs after it.
                                System.Web.HttpContext.Current.Response.Redirect("~/ContactMCS.aspx?FromPage=" + GenUtil.Util.OO.ODOWConstants.AppTypeCode.ESCROW);
                            }
                        }
                     }
                    else
                    {
                        // Root path prefixed to the address in the window.open script below.
                        String rootId = GenUtil.Util.OO.ODOWConstants.GiveRootAppPath();
                        GenUtil.Util.OO.ODOWSettings.ChildSessionContext.CurrentAction = targetUrl;
                        if (GenUtil.Util.OO.ODOWSettings.ChildSessionContext.CurrentAction != "SelectClientID")
                        {
                            System.Web.Security.Roles.GetRolesForUser();
                            int canNbr = GenUtil.Util.OO.ODOWSettings.SessionContext.getCan();
                            EntClientDto aclientDto = PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(canNbr);
                            if (canNbr != 0 && !Authenticator.IsInternal() && aclientDto != null && aclientDto.getClientStatus() != "A")
                            {
                                GenUtil.Util.OO.ODOWSettings.Status = "You are not authorized to view this website Please call Example Licensing Office at (555) 010-0100 Monday through Friday 8:00 a.m. until 4:30 p.m";
                                System.Web.HttpContext.Current.Response.Redirect("~/ContactMCS.aspx?FromPage=" + GenUtil.Util.OO.ODOWConstants.AppTypeCode.ESCROW);
                            }
                        }
                        // Clearing rootId leaves the absolute login address unprefixed in
                        // window.open.
                        if (targetUrl == "~ODOW")
                        {
                            rootId ="";
                            popOutImageUrl = "http://dev.example:81/CCVIEW/login.aspx?uId=USER_ID_PLACEHOLDER&pId=PASSWORD_PLACEHOLDER";

                        }

                    // Tests the URL from the markup, not the replaced "~ODOW" one,
                    // case-insensitively. Without "ENTERPRISE", the script comes from myFunction
                    // over the page built from the text after '~'; with it, a fixed-size pop-up
                    // window opens. Both paths return after writing the script.
                    if (!originalImageUrl.ToUpper().Contains("ENTERPRISE"))
                    {
                        String rootPath =  Constants.GiveRootAppPath();
                        string strRtn1 = "";
                       
                        string strRtn = GenUtil.IRPConstants.myFunction(rootPath + PageControllerForPermit.redirectToPage(ServiceUtil.getWelvidexEncrypted(separator[1]), true, true, true), strRtn1, "Inquiry");

                        Response.Write("<script language='javascript' type='text/javascript'>" + strRtn + "</script>");
                        return;
                            }
                        else
                        {
                         
                        Response.Write("<script language='javascript' type='text/javascript'>window.open('" + rootId + popOutImageUrl + "','','height=630,width=865,scrollbars=yes,status=yes,left=100,top=20, toolbar=no,menubar=no,location=center,resizable=yes');</script>");
                        return;

                        }

                    }

                }
              
                    // Reached only for targets without '~'. CurrentAction equals "SelectClientID"
                    // when this click's target was SelectClientID, or when the target was empty
                    // and an earlier click left it set; clearing the account number makes the user
                    // choose again.
                    if (GenUtil.Util.OO.ODOWSettings.SessionContext.CurrentAction == "SelectClientID")
                    {
               
                        GenUtil.Util.OO.ODOWSettings.SessionContext.setCan(0);                                 
                        // The encrypted app type code is URL-encoded so it travels as a single
                        // query value.
                        Response.Redirect(popOutImageUrl + "?FromMenu=" + System.Web.HttpUtility.UrlEncode(GenServiceLayer.Util.ServiceUtil.getWelvidexEncrypted(GenUtil.Util.OO.ODOWConstants.AppTypeCode.ESCROW)));
                    }
                                      
               // Empty-target items labelled IRP, IFTA or Permit are gated by the user's first
               // role only, and an empty roles array would throw IndexOutOfRangeException. A
               // processing agent without a permit account number is told to select one, a
               // correspond agent is refused, and anyone else goes to the URL.
               if (targetUrl.Length == 0)
                {
                    if (lnkBtn.Text == "IRP" || lnkBtn.Text == "IFTA" || lnkBtn.Text == "Permit")
                    {
                        int panelNo = GenUtil.Util.OO.ODOWSettings.SessionContext.getPermitAccountNo();
                        String[] roles = Roles.GetRolesForUser();
                        if (roles[0] == CustomRoles.ProcessingAgent && panelNo == 0)
                        {                            
                            GenUtil.Util.OO.ODOWSettings.SessionContext.IrpMessage = "Please select your carrier's Account No. using \"Select Account\" menu option.";                         
                            Response.Redirect( "~/Enterprise/Default.aspx");
                            return;
                        }
                        else if (roles[0] == CustomRoles.CorrespondAgent)
                        {
                            GenUtil.Util.OO.ODOWSettings.SessionContext.IrpMessage = "Do not have sufficient access rights.";                           
                            Response.Redirect( "~/Enterprise/Default.aspx");
                            return;
                        }
                        else
                        {
                            Response.Redirect(popOutImageUrl);
                            return;
                        }
                    }
                }
                // Every other click without a '~' target, empty-target clicks with other labels
                // included, ends in a plain redirect to the URL.
                Response.Redirect(popOutImageUrl);
            }
        }
    }
}
