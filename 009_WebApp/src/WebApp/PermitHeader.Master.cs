/*
 * Provides a minimal master page that checks on each request that the posted session GUID matches
 * the current session, sending the top window to the timeout URL when it does not. On the first
 * request it also fills the script literals and sets the loading image path.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GenUtil.Util.OO;
using System.Web.UI.HtmlControls;
using GenUtil.Dto.Permits;
using GenUtil.Dto.Esciprocity;
using GenUtil.Util;
using GenUtil.Dto.Unit;

namespace WebApp
{
    public partial class PermitHeader : System.Web.UI.MasterPage
    {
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

                // Unlike the other masters, no language attribute is set here; the script literals
                // and image are set only on the first request.
                AppUtil.setJavaScriptReference(this.ltJSReference, "O/O");
                AppUtil.setJavaScriptAtBottomOfPage(this.ltPageBottom, "O/O");
                this.imgProcessing.Src = GenUtil.Util.OO.ODOWSettings.PermitUrl + "/OpenFiles/Images/ajax-loader-big.gif";

            }
        }
        #endregion
    }
}
