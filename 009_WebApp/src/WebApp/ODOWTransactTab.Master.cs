/*
 * Serves as the master page for transaction-tab pages, running the same session GUID check and
 * first-load setup as the other masters. On every request it also reattaches the focus-recording
 * script to text boxes and drop-down lists, keeping any existing onfocus script, and registers
 * startup scripts for styling, French styling and help popups.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GenUtil.Util;
using System.Web.UI.HtmlControls;

namespace WebApp
{
    public partial class ODOWTransactTab : System.Web.UI.MasterPage
    {
        #region Properties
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
        #endregion

        #region Public Methods
        public String getFocusFieldClientID()
        {
            return this.uxFocusField.Text;
        }

        public void setFocusFieldClientID(String value)
        {
            this.uxFocusField.Text = value;
        }
        #endregion

        #region Event Handling
        protected void Page_Load(object sender, EventArgs e)
        {

            // Save the current cookie value in the form just
            // in case this page is redirected back for the sake
            // of re-emittance.
            if (StringUtil.isEmpty(hfSessionUid.Value))
            {
                hfSessionUid.Value = UtilSettings.SessionContext.SessionGUID;
            }
            else if (hfSessionUid.Value != UtilSettings.SessionContext.SessionGUID)
            {
                String sTimeoutUrl = UtilSettings.TimeOutUrl;
                HttpContext.Current.Response.Clear();
                HttpContext.Current.Response.Write("<script>top.location = '" + sTimeoutUrl + "';</script>");
                HttpContext.Current.Response.End();
            }
            if (!Page.IsPostBack)
            {
                AppUtil.setLangAttribute(html);
                AppUtil.setJavaScriptReference(this.ltJSReference,"O/O");
                AppUtil.setJavaScriptAtBottomOfPage(this.ltPageBottom, "O/O");
                this.imgProcessing.Src = GenUtil.Util.OO.ODOWSettings.PermitUrl + "/OpenFiles/Images/ajax-loader-big.gif";
            }

            // Runs on every request, postbacks included, so controls created or changed after the
            // first load also get the focus script.
            SetOnFocusHandler(this);
            // Each script has its own key, so each is registered at most once per request and runs
            // when the DOM is ready.
            ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "NewScriptForCss", "$(document).ready(function () {applyStyle();});", true);
            if (StringUtil.equalsIgnoreCase(UtilSettings.SessionContext.UserLanguagePref, Constants.LanguagePreferences.FRENCH))
            {
                ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "NewScriptForFrenchCSS", "$(document).ready(function () {applyStyleForFrench();});", true);
            }
                
            // The help popup is wired only when the page defines helpDic, and the close button's
            // server ClientID is inserted into the script.
            string script = @" $(document).ready(function () {
                if (typeof helpDic !== 'undefined') {
                    $(""[helpbutton='helpbutton']"").helpPopup({ ToolTipDiv: 'pnlToolTipHelp', HelpContainer: 'pnlhelpContainer', HelpDictionary: helpDic, CloseButtonID: '" + btnToolTipHelpClose.ClientID + @"' });
                }
            });";
            ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "helpScript", script, true);
        }

        private void SetOnFocusHandler(Control CurrentControl)
        {
            if (CurrentControl.GetType() == typeof(TextBox) ||
                CurrentControl.GetType() == typeof(DropDownList)
                )
            {
                // An existing onfocus handler is kept by putting the recording code first and the
                // old script after it, both inside one try; a handler that already contains the
                // literal snippet in the Contains check is left alone.
                String sOnFocus = (CurrentControl as WebControl).Attributes["onfocus"];
                if (sOnFocus == null)
                {
                    (CurrentControl as WebControl).Attributes.Add("onfocus", "try{document.getElementById('" + uxFocusField.ClientID + "').value=this.id;} catch(e) {}");
                }
                else
                {
                    //In case of OnFocus already added in Control.
                    if (sOnFocus != null && !sOnFocus.Contains("try{document.getElementById('uxFocusField').value=this.id;"))
                    {
                        (CurrentControl as WebControl).Attributes.Add("onfocus", "try{document.getElementById('" + uxFocusField.ClientID + "').value=this.id; " + sOnFocus + "} catch(e) {}");                                       
                    }
                }

            }

            if (CurrentControl.HasControls())
            {
                foreach (Control ctrl in CurrentControl.Controls)
                {
                    SetOnFocusHandler(ctrl);
                }
            }

        }
        #endregion
    }
}
