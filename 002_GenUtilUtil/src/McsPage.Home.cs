using System;
using System.Web.UI;
using GenUtil.Util.OO;

namespace GenUtil.Util
{
    /// <summary>
    /// Base of the pages that need a signed-in user (one handed over from the Enterprise app by
    /// ODOWEnterprise.aspx); without one the request goes to the time-out address.
    /// </summary>
    public partial class McsPage : Page
    {
        protected override void OnPreInit(EventArgs e)
        {
            if (ODOWSettings.SessionContext.UserId == null)
            {
                Response.Redirect(UtilSettings.TimeOutUrl, true);
            }
            base.OnPreInit(e);
        }
    }
}
