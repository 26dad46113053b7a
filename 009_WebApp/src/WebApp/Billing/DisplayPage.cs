/*
 * Streams a PDF whose address was left in the session. The page picks CurrentData or CurrentData2
 * by the query string, clears that slot, downloads the bytes and writes them as the whole
 * response.
 */
using PermitServiceLayer.Util.framework;
using GenUtil.Util.OO;
using PermitServiceLayer.Service;
using System;
using System.Web.UI;
using GenUtil.Dto.CustomHistory;
using Resources;
using GenServiceLayer.Util;
using GenUtil.Util;
using PermitServiceLayer.Util.OO;
using GenUtil.Util.OO.NoPermitClasses;
using GenUtil.Dto.Login;
using PermitGenUtil.Vo;
using PermitGenUtil.Enum;

namespace WebApp.Billing
{
    public class DisplayPage : PermitMcsPageForPopUps
    {
        private static AppLogger logger = new AppLogger(typeof(DisplayPage));

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        #region Member Vars...
        #endregion

        #region Event Handler...


        /// <summary>
        /// Session CurrentData (CurrentData2 for ?no=2) must hold the document's address; a null
        /// value throws at ToString.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            logger.debug("Entering in DisplayPage.Page_Load()");
            this.setPageTitle(Text.ttlDisplayPage);

            // Any value of "no" other than "2", or none at all, selects CurrentData.
            bool second = Request.QueryString["no"] == "2";
            string showData = (second ? ODOWSettings.SessionContext.CurrentData2 : ODOWSettings.SessionContext.CurrentData).ToString();
            // Clearing the slot makes each stored address usable for one load only.
            if (second) ODOWSettings.SessionContext.CurrentData2 = null; else ODOWSettings.SessionContext.CurrentData = null;
            // WebClient.DownloadData fetches the address synchronously and throws WebException if
            // the request fails.
            System.Net.WebClient wc = new System.Net.WebClient();
            byte[] pdf = wc.DownloadData(showData);

            if (pdf != null)
            {
                // Headers and buffered output are cleared so that the PDF bytes form the entire
                // body.
                Response.Clear();
                Response.ClearContent();
                Response.ClearHeaders();
                Response.ContentType = "application/pdf";
                Response.AddHeader("content-length", pdf.Length.ToString());
                Response.BinaryWrite(pdf);
                Response.Flush();
                // Response.End stops the request, so the closing debug line runs only when pdf is
                // null.
                Response.End();
            }

            logger.debug("Ending in DisplayPage.Page_Load()");
        }
        #endregion
    }
}
