/*
 * Builds and runs the site-wide page frame for the permit pages: it turns an XML menu kept in the
 * session into the navigation menu and handles what happens when a menu item is clicked. On the
 * first request of a session, Page_Init adds one child entry per permit type from the service
 * layer under the Permit and VCE menu headings. It then writes the changed XML back to the session
 * and sets a flag, so later requests bind the stored string without adding the entries again. The
 * menu is bound either to the standard Menu control or to the mnuAoda control, depending on the
 * user's theme. Page_Load compares a session GUID kept in a hidden field, and an onfocus script
 * records the last focused control's id in uxFocusField.
 */
using GenServiceLayer.service;
using GenServiceLayer.Util;
using GenUtil;
using GenUtil.Dto;
using GenUtil.Dto.Enterprise;
using GenUtil.Dto.vo;
using GenUtil.Util;
using GenUtil.Util.OO;
using Resources;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml.Linq;

namespace WebApp
{
    public partial class ODOWMaster : System.Web.UI.MasterPage
    {
        /// <summary>
        /// Holds the client id of the most recently focused TextBox, Button or DropDownList, which
        /// the browser writes through the handlers added by SetOnFocusHandler.
        /// </summary>
        public string FocusFieldClientID
        {
            get { return uxFocusField.Text; }
            set { uxFocusField.Text = value; }
        }

        /// <summary>
        /// Method form of the property getter; both read the same text box.
        /// </summary>
        public string getFocusFieldClientID()
        {
            return uxFocusField.Text;
        }

        public void setFocusFieldClientID(string value)
        {
            uxFocusField.Text = value;
        }

        protected void Page_Init(object sender, EventArgs e)
        {
            // Registering both menus as postback controls makes their clicks do full postbacks, so
            // the server-side click handler can redirect.
            var ScriptManager1 = (ScriptManager)FindControl("ToolkitScriptManager1");
            ScriptManager1.RegisterPostBackControl(ODOWMenu);
            ScriptManager1.RegisterPostBackControl(mnuAoda);

            SessionContext sessionContext = UtilSettings.SessionContext;
            string userTheme = sessionContext.UserThemePref;

            // Walks the whole control tree under the master during Init and adds the
            // focus-tracking script to matching controls.
            SetOnFocusHandler(this);
            XmlDataSource permitMenuSource = new XmlDataSource();

            // Runs once per session: later requests skip the database lookups and reuse the XML
            // already stored in the session.
            if (!sessionContext.IsPermitDynamicMenuBind)
            {
                // Only top-level Menu elements whose En_Text matches PERMIT or VCE (ignoring case)
                // get permit types added.
                XDocument xdoc = XDocument.Parse(sessionContext.PermitMenu, LoadOptions.PreserveWhitespace);
                var permitMenu = from a in xdoc.Elements("root").Elements("Menu")
                                 where StringUtil
                                 .equalsIgnoreCaseOr(a.Attribute("En_Text").Value, ODOWConstants.PermitTypes.PERMIT, ODOWConstants.PermitTypes.VCE)
                                 select a;

                // Fetched once for today's date and the session role, then shared by every
                // BindPermitDynamically call below.
                List<CdPermitTypesDto> dbPermitTypes = PermitServiceLayer.Service.odowServiceLocator.getCdPermitTypesService().getDynamicPermitMenuList(DateTime.Today.Date, UtilSettings.SessionContext.Role);
                // Under PERMIT, each SubMenu child is treated as a category heading; the VCE menu
                // is itself the heading.
                foreach (var item in permitMenu)
                {
                    if (StringUtil.equalsIgnoreCase(item.Attribute("En_Text").Value, ODOWConstants.PermitTypes.PERMIT))
                    {
                        foreach (XElement mItem in item.Elements("SubMenu"))
                        {
                            BindPermitDynamically(mItem, dbPermitTypes);
                        }
                    }
                    else if (StringUtil.equalsIgnoreCase(item.Attribute("En_Text").Value, ODOWConstants.PermitTypes.VCE))
                    {
                        BindPermitDynamically(item, dbPermitTypes);
                    }
                }

                // Storing the changed XML together with the flag matters: if the flag were not
                // set, the next request would append the same permit entries a second time.
                sessionContext.PermitMenu = xdoc.ToString();
                sessionContext.IsPermitDynamicMenuBind = true;
            }
            // The XPath makes each root/Menu element a top-level item; caching is off so the
            // current session string is always used.
            permitMenuSource.Data = sessionContext.PermitMenu.ToString();
            permitMenuSource.XPath = "root/Menu";
            permitMenuSource.ID = "permitMenuSource";
            permitMenuSource.EnableCaching = false;
            permitMenuSource.DataBind();

            // A theme preference containing "AODATheme" (any case) sends the menu to mnuAoda;
            // otherwise the standard menu is used.
            if (!StringUtil.containsIgnoreCase((sessionContext.UserThemePref).Trim(), "AODATheme"))
            {
                // The standard menu is bound only on a first (non-postback) request when it has no
                // data source yet.
                if (ODOWMenu.DataSource == null && !IsPostBack)
                {
                    ODOWMenu.DataSource = permitMenuSource;
                    ODOWMenu.DataBind();
                }
            }
            else
            {
                mnuAoda.LoadAodaMenu(permitMenuSource);
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // The first render stores the session GUID in the hidden field; if a later postback
            // carries a different GUID (field A, session B), the user is sent to the TIMEOUT page.
            if (StringUtil.isEmpty(hfSessionUid.Value))
            {
                hfSessionUid.Value = UtilSettings.SessionContext.SessionGUID;
            }
            else
            {
                if (hfSessionUid.Value != UtilSettings.SessionContext.SessionGUID)
                {
                    PageControllerForPermit.redirectToPage(GenServiceLayer.Util.ServiceUtil.getWelvidexEncrypted("TIMEOUT"), false, false, true);
                }
            }

            // Language attribute, script references, loader image and the external-user CSS class
            // are set only on the first request.
            if (!Page.IsPostBack)
            {
                AppUtil.setLangAttribute(html);
                AppUtil.setJavaScriptReference(ltJSReference, "O/O");
                AppUtil.setJavaScriptAtBottomOfPage(ltPageBottom, "O/O");
                imgProcessing.Src = ODOWSettings.PermitUrl + "/OpenFiles/Images/ajax-loader-big.gif";
                if (!UtilSettings.SessionContext.IsInternal)
                {
                    ODOWMenu.CssClass = "menuProgress MenuExternal";
                }
            }
        }

        /// <summary>
        /// The item's Target decides the action: a value starting with "~" opens in a popup, any
        /// other non-blank value except "BLANK" is redirected to, and a blank target only acts when
        /// the item text is "SIGN OFF".
        /// </summary>
        protected void ODOWMenu_MenuItemClick(object sender, MenuEventArgs e)
        {
            string url = e.Item.Target;
            if (StringUtil.isNotBlank(url) && !(url.Equals("BLANK")))
            {
                // A leading tilde marks an application-relative page that is shown through the
                // popup script instead of a server redirect.
                if ((url != null) && !(url.Trim() == string.Empty) && (url.Substring(0, 1) == "~"))
                {
                    string urlToLoad = string.Empty;

                    // The redirect helper's result is used as a string here. The tilde is removed
                    // and PermitUrl is put in front, e.g. "~/X.aspx" becomes PermitUrl +
                    // "/X.aspx", before it is passed to the popup script builder.
                    string formatString = IRPConstants.myFunction(ODOWSettings.PermitUrl + PageControllerForPermit.redirectToPage(GenServiceLayer.Util.ServiceUtil.getWelvidexEncrypted(url), true, true, true).Replace("~", string.Empty), urlToLoad, "Inquiry");
                    ScriptManager.RegisterStartupScript(this.Page, Page.GetType(), "PopupScript", formatString, true);
                    // Re-applies page styling after the popup script runs; French users also get
                    // the French style script.
                    ScriptManager.RegisterStartupScript(this.Page, Page.GetType(), "NewScriptForCSS", "$(document).ready(function () {applyStyle();});", true);
                    if (StringUtil.equalsIgnoreCase(UtilSettings.SessionContext.UserLanguagePref, Constants.LanguagePreferences.FRENCH))
                    {
                        ScriptManager.RegisterStartupScript(this.Page, Page.GetType(), "NewScriptForFrenchCSS", "$(document).ready(function () {applyStyleForFrench();});", true);
                    }
                }
                else
                {
                    PageControllerForPermit.redirectToPage(GenServiceLayer.Util.ServiceUtil.getWelvidexEncrypted(url), false, false, true);
                }
            }
            else
            {
                if (StringUtil.equalsIgnoreCase(e.Item.Text, "SIGN OFF"))
                {
                    PageControllerForPermit.redirectToPage(GenServiceLayer.Util.ServiceUtil.getWelvidexEncrypted("LogOff"), false, false, true);
                }
            }
        }

        /// <summary>
        /// Goes through every top-level entry of the role's menu list taken from the map;
        /// BindPermit then handles its nested entries recursively.
        /// </summary>
        public void generateMenuByRole(WelvidexMap welvidexMap)
        {
            foreach (MenuListVo item in (List<MenuListVo>)welvidexMap.get(Constants.MAP_MENU))
            {
                BindPermit(item);
            }
        }

        /// <summary>
        /// Depth-first: children are processed before the item itself. If the item's tab name is
        /// one of six permit types, its MenuList is replaced by generated permit-type entries.
        /// </summary>
        private void BindPermit(MenuListVo item)
        {
            if (item.MenuList != null && item.MenuList.Count > 0)
            {
                foreach (MenuListVo MenuItem in item.MenuList)
                {
                    BindPermit(MenuItem);
                }
            }

            // Maps the trimmed, upper-cased tab name to a permit category, e.g. a tab named "
            // annual " becomes ANNUAL and picks PermitCategory.ANNUAL.
            if (StringUtil.equalsIgnoreCaseOr(item.TabName.ToUpper().Trim(), ODOWConstants.PermitTypes.ANNUAL, ODOWConstants.PermitTypes.SINGLE_TRIP, ODOWConstants.PermitTypes.VCE,
                ODOWConstants.PermitTypes.PROJECT, ODOWConstants.PermitTypes.SVC, ODOWConstants.PermitTypes.CERTIFICATE))
            {
                string permitCat = "";
                if (item.TabName.ToUpper().Trim() == ODOWConstants.PermitTypes.ANNUAL)
                {
                    permitCat = ODOWConstants.PermitCategory.ANNUAL;
                }
                else if (item.TabName.ToUpper().Trim() == ODOWConstants.PermitTypes.SINGLE_TRIP)
                {
                    permitCat = ODOWConstants.PermitCategory.SINGLE;
                }
                else if (item.TabName.ToUpper().Trim() == ODOWConstants.PermitTypes.VCE)
                {
                    permitCat = ODOWConstants.PermitCategory.VCE;
                }
                else if (item.TabName.ToUpper().Trim() == ODOWConstants.PermitTypes.PROJECT)
                {
                    permitCat = ODOWConstants.PermitCategory.PROJECT;
                }
                else if (item.TabName.ToUpper().Trim() == ODOWConstants.PermitTypes.SVC)
                {
                    permitCat = ODOWConstants.PermitCategory.SVC;
                }
                else if (item.TabName.ToUpper().Trim() == ODOWConstants.PermitTypes.CERTIFICATE)
                {
                    permitCat = ODOWConstants.PermitCategory.CERTIFICATE;
                }

                // This lookup runs once for each matching item and loads every permit type for the
                // base jurisdiction.
                List<CdPermitTypesDto> dbPermitTypes = PermitServiceLayer.Service.odowServiceLocator.getCdPermitTypesService().getPermitTypesMenuList(ODOWSettings.BaseJuris);
                List<MenuListVo> lstMenu = new List<MenuListVo>();

                foreach (CdPermitTypesDto ctdto in dbPermitTypes)
                {
                    // Reads definition property 101 for the type; the type is kept only when that
                    // value, trimmed, equals the category and the code is not a trip permit.
                    CdPermitDefinitionDto typeDefDto = PermitServiceLayer.Service.odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, ctdto.PermitCd, 101, ctdto.PermitSeqNbr);

                    if (typeDefDto != null && typeDefDto.PropertyValue != null && !PermitServiceLayer.Util.PermitServiceUtil.isTripPermit(ctdto.PermitCd) && typeDefDto.PropertyValue.Trim() == permitCat)
                    {
                        MenuListVo MenuDto = new MenuListVo();
                        MenuDto.TabName = ctdto.PermitName;
                        CdFunctionDto FunctionDto = new CdFunctionDto();
                        FunctionDto.FunctionDisabledF = "N";
                        // Builds the function text from the permit code, e.g. code "ABC" in a
                        // non-TRIP category gives "NewPermit-ABC"; the TRIP prefix is used only
                        // when the code is not VCEP.
                        if (StringUtil.equalsIgnoreCaseOr(permitCat, ODOWConstants.PermitCategory.TRIP) && !ctdto.PermitCd.Equals("VCEP"))
                        {
                            FunctionDto.FunctionTxt = "NewTripPermit-" + ctdto.PermitCd;
                        }
                        else
                        {
                            FunctionDto.FunctionTxt = "NewPermit-" + ctdto.PermitCd;
                        }
                        MenuDto.FunctionDto = FunctionDto;
                        lstMenu.Add(MenuDto);
                    }
                }

                // Replaces any existing children, including those just processed, with the new
                // list, which is empty when no type matched.
                item.MenuList = lstMenu;
            }
        }

        /// <summary>
        /// Recursively adds focus tracking. Only exact TextBox, Button and DropDownList types
        /// qualify, so subclasses of these are skipped.
        /// </summary>
        private void SetOnFocusHandler(Control CurrentControl)
        {
            // Appends to any existing onfocus code: "foo()" becomes "foo();try{...}". The
            // try/catch stops a missing field from raising a browser error.
            if (CurrentControl.GetType() == typeof(TextBox) ||
               CurrentControl.GetType() == typeof(System.Web.UI.WebControls.Button) ||
               CurrentControl.GetType() == typeof(System.Web.UI.WebControls.DropDownList))
            {
                (CurrentControl as WebControl).Attributes.Add("onfocus", (CurrentControl as WebControl).Attributes["onfocus"] + @";try{document.getElementById('" + uxFocusField.ClientID + "').value=this.id} catch(e) {}");
            }

            if (CurrentControl.HasControls())
            {
                foreach (Control control in CurrentControl.Controls)
                {
                    SetOnFocusHandler(control);
                }
            }
        }

        /// <summary>
        /// XML counterpart of BindPermit. It uses the prefetched type list, does not exclude trip
        /// permits, and appends SubMenu elements to the heading instead of replacing its children.
        /// </summary>
        private void BindPermitDynamically(XElement item, List<CdPermitTypesDto> PermitTypes)
        {
            var sessionContext = UtilSettings.SessionContext;
            string XapplicationName = item.Attribute("En_Text").Value.ToUpper().Trim();
            if (StringUtil.equalsIgnoreCaseOr(XapplicationName, ODOWConstants.PermitTypes.ANNUAL, ODOWConstants.PermitTypes.SINGLE_TRIP, ODOWConstants.PermitTypes.VCE,
                ODOWConstants.PermitTypes.PROJECT, ODOWConstants.PermitTypes.SVC, ODOWConstants.PermitTypes.CERTIFICATE))
            {
                string permitCat = "";
                if (XapplicationName == ODOWConstants.PermitTypes.ANNUAL)
                {
                    permitCat = ODOWConstants.PermitCategory.ANNUAL;
                }
                else if (XapplicationName == ODOWConstants.PermitTypes.SINGLE_TRIP)
                {
                    permitCat = ODOWConstants.PermitCategory.SINGLE;
                }
                else if (XapplicationName == ODOWConstants.PermitTypes.VCE)
                {
                    permitCat = ODOWConstants.PermitCategory.VCE;
                }
                else if (XapplicationName == ODOWConstants.PermitTypes.PROJECT)
                {
                    permitCat = ODOWConstants.PermitCategory.PROJECT;
                }
                else if (XapplicationName == ODOWConstants.PermitTypes.SVC)
                {
                    permitCat = ODOWConstants.PermitCategory.SVC;
                }
                else if (XapplicationName == ODOWConstants.PermitTypes.CERTIFICATE)
                {
                    permitCat = ODOWConstants.PermitCategory.CERTIFICATE;
                }

                foreach (CdPermitTypesDto ctdto in PermitTypes)
                {
                    CdPermitDefinitionDto typeDefDto = PermitServiceLayer.Service.odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, ctdto.PermitCd, 101, ctdto.PermitSeqNbr);

                    if (typeDefDto != null && typeDefDto.PropertyValue != null && typeDefDto.PropertyValue.Trim() == permitCat)
                    {
                        XElement newXelement = new XElement("SubMenu");
                        // Text follows the language preference ("F" shows the French name), while
                        // En_Text keeps the English name, so the En_Text matching above works in
                        // either language.
                        newXelement.SetAttributeValue("Text", sessionContext.UserLanguagePref == "F" ? ctdto.PermitNameFr : ctdto.PermitName);
                        newXelement.SetAttributeValue("En_Text", ctdto.PermitName);
                        if (StringUtil.equalsIgnoreCaseOr(permitCat, ODOWConstants.PermitCategory.TRIP) && !ctdto.PermitCd.Equals("VCEP"))
                        {
                            newXelement.SetAttributeValue("Target", "NewTripPermit-" + ctdto.PermitCd);
                        }
                        else
                        {
                            newXelement.SetAttributeValue("Target", "NewPermit-" + ctdto.PermitCd);
                        }

                        // New entries are added after the heading's existing children; a heading
                        // that is not one of the six types gets nothing.
                        item.Add(newXelement);
                    }
                }
            }
        }

        /// <summary>
        /// Highlights the web-processing menu item for internal users of office "61". A
        /// notification flag of YES makes the text blink, and that takes precedence over the red
        /// style shown when pending web-processing work exists. Both lookups run before either
        /// check.
        /// </summary>
        protected void ODOWMenu_MenuItemDataBound(object sender, MenuEventArgs e)
        {
            if (StringUtil.equalsIgnoreCase(e.Item.Text, Resources.Text.lblMenuWebProc))
            {
                SessionContext sessionContext = UtilSettings.SessionContext;
                if (sessionContext != null && sessionContext.IsInternal && sessionContext.OfficeId == "61")
                {
                    bool isWebPro = false;
                    McsWebNotificationDto notificationDto = GenServiceFactory.getMcsWebNotificationService().getMcsWebNotificationDto(sessionContext.OfficeId);
                    if (PermitServiceLayer.Service.odowServiceLocator.getWebProcessingService().checkWebInformation(ODOWConstants.WebprocessingStatus.Pending, sessionContext.OfficeId))
                    {
                        isWebPro = true;
                    }

                    if (notificationDto != null && notificationDto.NotifyF == Constants.YES)
                    {
                        e.Item.Text = "<span class='blink_me'><b>" + e.Item.Text + "</b></span>";
                    }
                    else if (isWebPro)
                    {
                        e.Item.Text = "<span><b style='color:Red'>" + e.Item.Text + "</b></span>";
                    }
                }
            }
        }
    }
}
