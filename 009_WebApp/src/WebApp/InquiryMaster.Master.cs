/*
 * Master page that ties each rendered page to the session it was first rendered under and passes a
 * requested function into the child session context. Page_Init runs before Page_Load. It stamps
 * the session GUID into a hidden field, ends the response with a top-level redirect when a later
 * request carries a different GUID, and on first load copies the IRPFunction query value plus
 * language and internal flags into the child context. Page_Load then adds script references, the
 * lang attribute, a startup style script and the loader image path.
 */
using GenUtil.Util;
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using GenServiceLayer.Util;
using GenUtil.Util.OO;

namespace WebApp
{
    public partial class InquiryMaster : System.Web.UI.MasterPage
    {
        protected void Page_Init(object sender, EventArgs e)
        {
            // The hidden field round-trips with each post, so an empty value means a first render.
            // A non-empty value that differs from the current GUID means the page was rendered
            // under another session.
            if (StringUtil.isEmpty(hfSessionUid.Value))
            {
                // Set session unique id
                hfSessionUid.Value = UtilSettings.SessionContext.SessionGUID;
            }
            else if (hfSessionUid.Value != UtilSettings.SessionContext.SessionGUID)
            {
                // If user logs in using same Session (other session is opened using same session? then log the current user off
                string _strRedirUrl = UtilSettings.TimeOutUrl;

                // Assigning top.location moves the whole browser window to the time-out URL, not
                // just the frame holding this page.
                String script = "<script>top.location = '" + _strRedirUrl + "';</script>";

                // Clears all responses from the server intended for the client
                HttpContext.Current.Response.Clear();
                // Terminates the execution of the page without executing loading event and other events.
                HttpContext.Current.Response.Write(script);
                HttpContext.Current.Response.End();
            }

            if (!Page.IsPostBack)
            {
                // The IRPFunction value is read only on first load, so postbacks never reset the
                // child context.
                string incomingIRPFunction = Request.QueryString["IRPFunction"];

                if (incomingIRPFunction != null)
                {
                    if (StringUtil.isNotBlank(incomingIRPFunction))
                    {
                        SessionContext ctxt = UtilSettings.SessionContext;
                        SessionContext tempctxt = UtilSettings.ChildSessionContext;
                        // The decrypted value loses its first character: "XABC" becomes "ABC". A
                        // one-character result gives an empty function, and an empty result makes
                        // Substring throw.
                        tempctxt.IrpFunction = ServiceUtil.getWelvidexDecrypted(incomingIRPFunction).Substring(1);
                        tempctxt.IsInternal = ctxt.IsInternal;
                        tempctxt.UserLanguagePref = ctxt.UserLanguagePref;

                        // Any value other than a trimmed "O/O", including null or blank, is
                        // replaced. A value such as " O/O " is kept as is.
                        if (tempctxt.ApplicationType == null || tempctxt.ApplicationType.Trim().Equals(String.Empty)
                            || !(tempctxt.ApplicationType.Trim().Equals("O/O")))
                        {
                            tempctxt.ApplicationType = "O/O";
                        }
                    }
                }
            }
        }

        protected void Page_Load(Object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // Script references and bottom-of-page script are written only on the first
                // render.
                AppUtil.setJavaScriptReference(ltJSReference, "O/O");
                AppUtil.setJavaScriptAtBottomOfPage(ltPageBottom, "O/O");
              
            }
            AppUtil.setLangAttribute(html);
            
            // This is registered on every request, postbacks included. The "NewScriptForCss" key
            // keeps it from being added twice within one request.
            ScriptManager.RegisterStartupScript(Page, Page.GetType(), "NewScriptForCss",
                  "$(document).ready(function () {applyStyle();});", true);
            imgProcessing.Src = ODOWSettings.PermitUrl + "/OpenFiles/Images/ajax-loader-big.gif";

            
        }
    }
}
