/*
 * Provides a master page that guards each request against a changed session, builds the permit
 * menu and records which control last had focus. On every load the session GUID kept in a hidden
 * field is compared with the current session, and a mismatch sends the browser to the timeout
 * page. On the first request the menu XML kept in the session is enriched once with permit-type
 * submenus from the service layer, written back to the session, and bound to the Menu through an
 * XmlDataSource. Menu clicks either open a popup script or redirect, and generateMenuByRole fills
 * a MenuListVo tree the same way for callers that supply one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GenUtil.Util.OO;
using GenUtil.Util;
using System.Web.UI.HtmlControls;
using GenUtil.Dto.Permits;
using GenUtil.Dto.Enterprise;
using GenUtil.Dto.Unit;
using GenUtil.Dto.vo;
using System.Xml.Linq;

namespace WebApp
{
    public partial class ODOWMasterWithoutUP : System.Web.UI.MasterPage
    {
        /// <summary>
        /// Holds the client id of the TextBox or Button that last had focus, as written in the
        /// browser by the onfocus script that SetOnFocusHandler attaches; the get and set methods
        /// below read and write the same text box.
        /// </summary>
        public String FocusFieldClientID
        {
            get
            {
                return this.uxFocusField.Text;
            }
            set
            {
                this.uxFocusField.Text = value;
            }
        }

        public String getFocusFieldClientID()
        {
            return this.uxFocusField.Text;
        }

        public void setFocusFieldClientID(String value)
        {
            this.uxFocusField.Text = value;
        }

        /// <summary>
        /// Runs before Page_Load, so for ADA-compliant sessions the menu is emptied and hidden;
        /// Page_Load still binds data on the first request, but nothing sets Visible back to true.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            if (ODOWSettings.SessionContext.IsADACompliant)
            {
                this.ODOWMenu.DataSource = null;
                this.ODOWMenu.DataBind();
                this.ODOWMenu.Visible = false;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Save the current cookie value in the form just
            // in case this page is redirected back for the sake
            // of re-emittance.
            if (StringUtil.isEmpty(hfSessionUid.Value))
            {
                // On the first render the current session GUID is stored in the hidden field, so
                // it comes back with every postback of this form.
                hfSessionUid.Value = UtilSettings.SessionContext.SessionGUID;
            }
            else if (hfSessionUid.Value != UtilSettings.SessionContext.SessionGUID)
            {
                // A posted GUID that differs from the current session means the form was rendered
                // under another session; the response is replaced by a script that moves the top
                // window to the timeout URL, and Response.End stops the rest of the page from
                // running.
                String sTimeoutUrl = UtilSettings.TimeOutUrl;
                HttpContext.Current.Response.Clear();
                HttpContext.Current.Response.Write("<script>top.location = '" + sTimeoutUrl + "';</script>");
                HttpContext.Current.Response.End();
            }
            if (!Page.IsPostBack)
            {
                // Walks the whole control tree under this master, content pages included, to
                // attach the focus-recording script.
                SetOnFocusHandler(this);

                SessionContext sc = UtilSettings.SessionContext;



                XmlDataSource xds = new XmlDataSource();

                // The flag makes the service calls run once per session; later first loads bind
                // the XML already stored in sc.PermitMenu.
                if (!sc.IsPermitDynamicMenuBind)
                {

                    // The XML must have root/Menu elements, each with an En_Text attribute; a Menu
                    // without one makes Attribute return null, and reading Value then throws
                    // inside the Where filter.
                    XDocument doc = XDocument.Parse(sc.PermitMenu, LoadOptions.PreserveWhitespace);
                    foreach (XElement item in doc.Elements("root").Elements("Menu").Where(a => a.Attribute("En_Text").Value == ODOWConstants.PermitTypes.PERMIT || a.Attribute("En_Text").Value == ODOWConstants.PermitTypes.VCE))
                    {
                        // Under the PERMIT menu each SubMenu is enriched by its own En_Text, while
                        // a VCE menu is enriched itself, so its permit entries are added directly
                        // beneath the top item.
                        if (item.Attribute("En_Text").Value == ODOWConstants.PermitTypes.PERMIT)
                        {
                            foreach (XElement childItem in item.Elements("SubMenu"))
                            {
                                BindPermitDynamically(childItem);
                            }
                        }
                        else if (item.Attribute("En_Text").Value == ODOWConstants.PermitTypes.VCE)
                        {
                            BindPermitDynamically(item);
                        }
                    }
                    // Writing the changed document back keeps the added SubMenu elements for the
                    // rest of the session.
                    sc.PermitMenu = doc.ToString();
                    sc.IsPermitDynamicMenuBind = true;
                }


                xds.Data = sc.PermitMenu.ToString();
                // The XPath selects the top-level Menu nodes, and the nested SubMenu elements
                // become child items; caching is off so each bind parses the string now in the
                // session.
                xds.XPath = "root/Menu";
                xds.ID = "permitMenuSource";
                xds.EnableCaching = false;
                xds.DataBind();
                this.ODOWMenu.DataSource = xds;
                this.ODOWMenu.DataBind();
                AppUtil.setLangAttribute(html);
                AppUtil.setJavaScriptReference(this.ltJSReference,"O/O");
                AppUtil.setJavaScriptAtBottomOfPage(this.ltPageBottom, "O/O");
                imgProcessing.Src = ODOWSettings.PermitUrl + "/OpenFiles/Images/ajax-loader-big.gif";
            }
        }

        /// <summary>
        /// Blank targets and the literal "BLANK" do nothing; targets starting with "~" are opened
        /// by a startup script from myFunction with PermitUrl prefixed and tildes removed from the
        /// path that redirectToPage returns, and all other targets redirect directly.
        /// </summary>
        protected void ODOWMenu_MenuItemClick(object sender, MenuEventArgs e)
        {
            String target = e.Item.Target;

            if (StringUtil.isNotBlank(target) && !target.Equals("BLANK"))
            {
                if ((target != null) && (target.Trim() != String.Empty) && (target.Substring(0, 1) == "~"))
                {
                    
                    String sEvents3 = "";
                    String stext = GenUtil.IRPConstants.myFunction(ODOWSettings.PermitUrl + GenServiceLayer.Util.PageControllerForPermit.redirectToPage(GenServiceLayer.Util.ServiceUtil.getWelvidexEncrypted(target), true, true, true).Replace("~", String.Empty), sEvents3, "Inquiry");
                    ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "NewScript", stext, true);
                }
                else
                {
                    GenServiceLayer.Util.PageControllerForPermit.redirectToPage(GenServiceLayer.Util.ServiceUtil.getWelvidexEncrypted(target), false, false, true);
                }
            }
        }

        /// <summary>
        /// The map entry under Constants.MAP_MENU must be a List&lt;MenuListVo&gt;, or the cast
        /// throws; each top item is then processed recursively by BindPermit.
        /// </summary>
        public void generateMenuByRole(WelvidexMap welvidexMap)
        {
            List<MenuListVo> menuList = (List<MenuListVo>)welvidexMap.get(Constants.MAP_MENU);
            foreach (MenuListVo item in menuList)
            {

                BindPermit(item);
            }
        }

        /// <summary>
        /// Recurses into children first, then handles the node itself; a node whose trimmed,
        /// upper-cased tab name is ANNUAL, SINGLE_TRIP or VCE has its MenuList replaced by
        /// generated entries, so anything built under it in the recursion is discarded.
        /// </summary>
        private void BindPermit(MenuListVo item)
        {
            if (item.MenuList != null && item.MenuList.Count > 0)
            {
                foreach (MenuListVo subMenus in item.MenuList)
                {
                    BindPermit(subMenus);
                }
            }

            if (StringUtil.equalsIgnoreCaseOr(item.TabName.ToUpper().Trim(), ODOWConstants.PermitTypes.ANNUAL, ODOWConstants.PermitTypes.SINGLE_TRIP, ODOWConstants.PermitTypes.VCE))
            {
                string dataCode = "";
                if (item.TabName.ToUpper().Trim() == ODOWConstants.PermitTypes.ANNUAL)
                {
                    dataCode = ODOWConstants.PermitCategory.ANNUAL;
                }
                else if (item.TabName.ToUpper().Trim() == ODOWConstants.PermitTypes.SINGLE_TRIP)
                {
                    dataCode = ODOWConstants.PermitCategory.SINGLE;
                }
                else if (item.TabName.ToUpper().Trim() == ODOWConstants.PermitTypes.VCE)
                {
                    dataCode = ODOWConstants.PermitCategory.VCE;
                }


                // The permit-type list for BaseJuris is fetched again for every matching node.
                List<CdPermitTypesDto> ret = PermitServiceLayer.Service.odowServiceLocator.getCdPermitTypesService().getPermitTypesMenuList(
               ODOWSettings.BaseJuris);


                List<MenuListVo> menuListVos = new List<MenuListVo>();
                foreach (CdPermitTypesDto dto in ret)
                {
                    CdPermitDefinitionDto cdPermitDefinitionDto = PermitServiceLayer.Service.odowServiceLocator.getCdPermitDefinitionService()
                        .getCdPermitDefinitionDto(ODOWSettings.BaseJuris, dto.PermitCd, 101, dto.PermitSeqNbr);
                    // A permit type is skipped when it has no definition or property value, is a
                    // trip permit, or its trimmed property value differs from the category code
                    // chosen above.
                    if (cdPermitDefinitionDto == null || cdPermitDefinitionDto.PropertyValue == null ||
                        PermitServiceLayer.Util.PermitServiceUtil.isTripPermit(dto.PermitCd) || cdPermitDefinitionDto.PropertyValue.Trim() != dataCode)
                        continue;
                    MenuListVo obj = new MenuListVo();
                    obj.TabName = dto.PermitName;
                    CdFunctionDto cdFunctionDto = new CdFunctionDto();
                    cdFunctionDto.FunctionDisabledF = "N";
                    // The function text joins a prefix with the permit code, so a code of "ABC" in
                    // the else branch gives "NewPermit-ABC".
                    if (StringUtil.equalsIgnoreCaseOr(dataCode, ODOWConstants.PermitCategory.TRIP) && !dto.PermitCd.Equals("VCEP"))
                    {
                        cdFunctionDto.FunctionTxt = "NewTripPermit-" + dto.PermitCd;
                    }
                    else
                    {
                        cdFunctionDto.FunctionTxt = "NewPermit-" + dto.PermitCd;
                    }
                    obj.FunctionDto = cdFunctionDto;
                    menuListVos.Add(obj);

                }
                item.MenuList = menuListVos;

            }
        }

        /// <summary>
        /// Compares exact types, so subclasses of TextBox or Button are not matched; the try/catch
        /// keeps a missing focus field from raising a browser error.
        /// </summary>
        private void SetOnFocusHandler(Control CurrentControl)
        {
            if (CurrentControl.GetType() == typeof(TextBox) ||
                CurrentControl.GetType() == typeof(Button)
                )
            {
                (CurrentControl as WebControl).Attributes.Add("onfocus", "try{document.getElementById('" + uxFocusField.ClientID + "').value=this.id} catch(e) {}");

            }

            if (CurrentControl.HasControls())
            {
                foreach (Control ctrl in CurrentControl.Controls)
                {
                    SetOnFocusHandler(ctrl);
                }
            }

        }
        /// <summary>
        /// Maps one of six top-menu names to a category code and appends a SubMenu for each permit
        /// type in that category; a name outside the six leaves the element unchanged.
        /// </summary>
        private void BindPermitDynamically(XElement item)
        {
            string topMenu = item.Attribute("En_Text").Value.ToUpper().Trim();

            if (StringUtil.equalsIgnoreCaseOr(topMenu, ODOWConstants.PermitTypes.ANNUAL, ODOWConstants.PermitTypes.SINGLE_TRIP, ODOWConstants.PermitTypes.VCE, ODOWConstants.PermitTypes.PROJECT, ODOWConstants.PermitTypes.SVC, ODOWConstants.PermitTypes.CERTIFICATE))
            {
                string dataCode = "";
                if (topMenu == ODOWConstants.PermitTypes.ANNUAL)
                {
                    dataCode = ODOWConstants.PermitCategory.ANNUAL;
                }
                else if (topMenu == ODOWConstants.PermitTypes.SINGLE_TRIP)
                {
                    dataCode = ODOWConstants.PermitCategory.SINGLE;
                }
                else if (topMenu == ODOWConstants.PermitTypes.VCE)
                {
                    dataCode = ODOWConstants.PermitCategory.VCE;
                }
                else if (topMenu == ODOWConstants.PermitTypes.PROJECT)
                {
                    dataCode = ODOWConstants.PermitCategory.PROJECT;
                }
                else if (topMenu == ODOWConstants.PermitTypes.SVC)
                {
                    dataCode = ODOWConstants.PermitCategory.SVC;
                }
                else if (topMenu == ODOWConstants.PermitTypes.CERTIFICATE)
                {
                    dataCode = ODOWConstants.PermitCategory.CERTIFICATE;
                }
                PermitServiceLayer.Service.CdPermitTypesService cs = PermitServiceLayer.Service.odowServiceLocator.getCdPermitTypesService();
                // The dynamic list depends on today's server date and on the user's role.
                DateTime dt = DateTime.Today;
                List<CdPermitTypesDto> ret = cs.getDynamicPermitMenuList(dt.Date, UtilSettings.SessionContext.Role);

                foreach (CdPermitTypesDto dto in ret)
                {
                    CdPermitDefinitionDto cdPermitDefinitionDto = PermitServiceLayer.Service.odowServiceLocator.getCdPermitDefinitionService()
                    .getCdPermitDefinitionDto(ODOWSettings.BaseJuris, dto.PermitCd, 101, dto.PermitSeqNbr);
                    // Uses the same filter as BindPermit: no definition, trip permits and other
                    // categories are skipped.
                    if (cdPermitDefinitionDto == null || cdPermitDefinitionDto.PropertyValue == null ||
                        PermitServiceLayer.Util.PermitServiceUtil.isTripPermit(dto.PermitCd) || cdPermitDefinitionDto.PropertyValue.Trim() != dataCode)
                        continue;

                    XElement permitItem = new XElement("SubMenu");
                    // The display text is French when the language preference is "F", while
                    // En_Text always keeps the English name, since the menu filters match on
                    // En_Text.
                    permitItem.SetAttributeValue("Text", UtilSettings.SessionContext.UserLanguagePref == "F" ? dto.PermitNameFr : dto.PermitName );
                    permitItem.SetAttributeValue("En_Text", dto.PermitName);
                    if (StringUtil.equalsIgnoreCaseOr(dataCode, ODOWConstants.PermitCategory.TRIP) && !dto.PermitCd.Equals("VCEP"))
                    {
                        permitItem.SetAttributeValue("Target", "NewTripPermit-" + dto.PermitCd);
                    }
                    else
                    {
                        permitItem.SetAttributeValue("Target", "NewPermit-" + dto.PermitCd);
                    }

                    // Each entry is added as a child element, so the Menu shows it as a sub-item
                    // of the element passed in.
                    item.Add(permitItem);
                }
            }

        }
    }
}
