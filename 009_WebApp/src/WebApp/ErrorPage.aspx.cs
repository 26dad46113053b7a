/*
 * On first load, shows the session id and the exception record logged for this session, binds its
 * deserialized exception list to ResultList, and writes each entry to the fatal log. The record is
 * looked up by user id and session id first, then by session id alone. Session context flags
 * decide which exit link and whether the stack panel are shown. The two click handlers send the
 * user on through PageControllerForPermit with a fixed action token.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GenServiceLayer.Util;
using GenUtil.Util;
using GenServiceLayer.service;
using GenUtil.Dto;
using GenUtil.Dto.vo;
using System.Text;
using System.Diagnostics;

namespace WebApp
{
    public partial class ErrorPage : McsPublicPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // The session number label is filled only when both Session and its SessionID are
                // non-null; otherwise it keeps its markup text.
                if((Session!=null) && (Session.SessionID!=null))
                SessionNoLbl.Text = Session.SessionID;
                AppLogger rlogger = new AppLogger(typeof(ErrorPage));
                // Exactly one of the two exit controls stays visible: the log-off link button is
                // hidden for requests flagged IsFromPhoenixClient, and the close hyperlink is
                // hidden otherwise.
                if (UtilSettings.SessionContext.IsFromPhoenixClient)
                {
                    HyperLink1.Visible = false;
                }
                else
                {
                    CloseLB.Visible = false;
                }
                // A record keyed by user and session wins; only when it is null does the
                // session-only lookup on the next branch run.
                ExceptionLogsDto exceptionlogdto = GenServiceFactory.getExceptionLogsService().getExceptionLogsDto(UtilSettings.SessionContext.getUserId(), Session.SessionID);
                if (exceptionlogdto == null)
                {
                    exceptionlogdto = GenServiceFactory.getExceptionLogsService().getExceptionLogsDto(Session.SessionID);
                }
                if (exceptionlogdto != null)
                {
                    ExceptionIdlblView.Text  = exceptionlogdto.LogId.ToString();
                    // Setting PostBackUrl makes the back button post to the last page. When no
                    // record is found it stays unset, so a click posts back here and
                    // BackLnkBtn_Click handles it.
                    BackLnkBtn.PostBackUrl = exceptionlogdto.LastPageUrl;
                    // LogDetail is deserialized into an ExceptionLogDetailVo, and only its
                    // ExceptionVos list is used for binding and logging.
                    List<ExceptionVo> exceptionlist = SerializationUtil.DeSerializeObject<ExceptionLogDetailVo>(exceptionlogdto.LogDetail, new ExceptionLogDetailVo()).ExceptionVos;
                    ResultList.DataSource = exceptionlist;
                    ResultList.DataBind();
                    foreach (ExceptionVo ex in exceptionlist)
                    {
                        // Message and stack trace are joined with no separator into a single fatal
                        // entry per exception.
                        rlogger.fatal(ex.Message + ex.StackTrace);
                    }
                    if (!(UtilSettings.SessionContext.IsInternal))
                    {
                        // The stack panel is hidden for users whose session context is not
                        // internal.
                        ErrorStackpnl.Visible = false;
                    }
                } 
               
            }
        }
        /// <summary>
        /// Builds one flat string from the exceptions, numbering them from 1. For two exceptions
        /// the result reads "####Exception Object No -1,Message:…,Target Site:…####Exception Object
        /// No -2,…". An empty list returns an empty string.
        /// </summary>
        protected String GiveErrorString(List<Exception> exceptions)
        {
            StringBuilder stringbuilder = new StringBuilder();
            Int32 i = 1;
            
            foreach (Exception ex in exceptions)
            {
                stringbuilder.Append("####Exception Object No -" + i.ToString());
                stringbuilder.Append(",Message:" + ex.Message);
                stringbuilder.Append(",Stack Trace:" + ex.StackTrace);
                stringbuilder.Append(",Help Link:" + ex.HelpLink);
                stringbuilder.Append(",Source:" + ex.Source);
                stringbuilder.Append(",Target Site:" + ex.TargetSite);
                i = i + 1;
            }
            return stringbuilder.ToString();
        }
        protected void BackLnkBtn_Click(object sender, EventArgs e)
        {
            // Redirects with the "FINISH" token passed through getWelvidexEncrypted.
            PageControllerForPermit.redirectToPage(ServiceUtil.getWelvidexEncrypted("FINISH"),
                                        false, false, true);
        }

        protected void HyperLink1_Click(object sender, EventArgs e)
        {
            // Redirects with the "LogOff" token, using the same flags as the back button.
            PageControllerForPermit.redirectToPage(ServiceUtil.getWelvidexEncrypted("LogOff"),
                                        false, false, true);
        }
    }
}
