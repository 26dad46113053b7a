/*
 * Runs the landing page, which on each load first acts on one-shot session flags: it opens popups,
 * runs a DMS script and redirects after approval or a pending permit function. On the first
 * request it shows collected errors or a status through a CustomValidator and clears the session
 * keys used by earlier flows. For internal users it may also send a credential request to the
 * browser's websocket helper, and it shows a confirmation table after an external post-payment.
 * Most flags are reset once used, so a refresh does not repeat their effect.
 */
using AjaxControlToolkit;
using GenServiceLayer.Util;
using GenUtil.Dto.Permits;
using GenUtil.Dto.Vin;
using GenUtil.Util;
using GenUtil.Util.OO;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace WebApp
{
    public partial class ODOW_Default : McsPage
    {
        #region Event Handling

        /// <summary>
        /// The sign-out button is registered for a full postback through the master's script
        /// manager, so its redirect is not handled as an asynchronous update; the cast fails if the
        /// master has no control with that id.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            ((ScriptManager)((System.Web.UI.MasterPage)Page.Master).FindControl("ToolkitScriptManager1") as ToolkitScriptManager).RegisterPostBackControl(btnSignOut);
            SessionContext sessionContext = ODOWSettings.SessionContext;
            if (sessionContext != null && StringUtil.isNotEmpty(sessionContext.CurrentData))
            {
                String stextPopup = ODOWConstants.GiveInquiryPopUpString("DisplayPage.aspx??no=1");
                ScriptManager.RegisterStartupScript(Page, Page.GetType(), "NewScriptForPopUp", stextPopup, true);
                sessionContext.ReportPath = null;
            }

            if (sessionContext != null && StringUtil.isNotEmpty(sessionContext.OpenDMSUrl))
            {
                // The stored script text is registered as is and then cleared, so it runs only
                // once.
                ScriptManager.RegisterStartupScript(Page, Page.GetType(), "NewScriptForDMS", sessionContext.OpenDMSUrl, true);
                sessionContext.OpenDMSUrl = null;
            }

            sessionContext.DisplayPageInCredential = null;

            // The flag is reset before redirecting, so the next load of this page does not
            // redirect again; "fromApproval" goes to automated routing and any other non-empty
            // value goes to the main menu.
            if (sessionContext.PermitFunction == "fromApproval")
            {
                sessionContext.PermitFunction = "";
                GenServiceLayer.Util.PageControllerForPermit.redirectToPage(GenServiceLayer.Util.ServiceUtil.getWelvidexEncrypted("FORWARD_TO_ROUTING_AUTOMATED"), false, false, true);
            }

            if (sessionContext.PermitFunction != "" && sessionContext.PermitFunction != null)
            {
                sessionContext.PermitFunction = "";
                Response.Redirect(ODOWConstants.GiveUrl("MainMenu"));
            }

            // A one-shot session key opens the permit approval popup, with the account, permit and
            // queue ids in the query string.
            if (Session["test"] != null)
            {
                Session["test"] = null;
                String sFile = "";


                sFile = ODOWConstants.GiveRootAppPath();

                String stest = ODOWConstants.GiveInquiryPopUpString(sFile + "/WIP/PermitApproval.aspx?accountNbr=" + sessionContext.getPermitAccountNo().ToString()
                    + "&permitNbr=" + sessionContext.getPermitNo() + "&queueId=" + sessionContext.QueueId.ToString());
                ScriptManager.RegisterStartupScript(Page, Page.GetType(), "NewScript", stest, true);
            }
            if (!IsPostBack)
            {
                // Errors kept in the session and the IRP message are merged, and setting IsValid
                // to false on the validator makes the message appear in the validation summary.
                AppErrors appErrors = new AppErrors();
                if (sessionContext.AppErrors != null)
                {
                    appErrors = sessionContext.AppErrors;
                }
                if (sessionContext.IrpMessage != null && sessionContext.IrpMessage.Trim() != "")
                {
                    appErrors.addAppError(sessionContext.IrpMessage);
                }
                if (AppUtil.extractErrors(appErrors) != null || AppUtil.extractMessages(appErrors) != null)
                {
                    CustomValidator1.ErrorMessage = AppUtil.extractString(appErrors);
                    CustomValidator1.IsValid = false;
                    // Cleared so the message is not repeated when the page is refreshed.
                    sessionContext.IrpMessage = null;
                    sessionContext.AppErrors?.clear();
                }

                // A non-empty status replaces any error text set just above and is then cleared.
                if (ODOWSettings.Status != null && ODOWSettings.Status != "")
                {
                    CustomValidator1.ErrorMessage = ODOWSettings.Status;
                    CustomValidator1.IsValid = false;
                    ODOWSettings.Status = "";
                }


                // The "Y" flag opens the display page in a popup once and is then removed from the
                // session.
                String DisplayPopUpInMainPage = (String)Session["DisplayPopUpInMainPage"];

                if (DisplayPopUpInMainPage != null && DisplayPopUpInMainPage == "Y")
                {
                    String sFile3 = ODOWConstants.GiveRootAppPath();
                    String sApplicationPath = Request.ApplicationPath;
                    String sNewtext = ODOWConstants.GiveInquiryPopUpString(sFile3 + "/DisplayPage.aspx");

                    ScriptManager.RegisterStartupScript(Page, Page.GetType(), "NewScript", sNewtext, true);
                    Session.Remove("DisplayPopUpInMainPage");
                }


                // Clears session values used by unit, VIN and wizard flows, so they do not carry
                // into the next flow started from this page.
                Session["TotalUnit"] = null;
                Session["vin"] = null;
                Session["vehid"] = null;
                Session["vehuid"] = null;
                Session["PermitCDThruWZD"] = null;
                Session["isTripPermitThruWZD"] = null;

                Session["cPermitCcYy"] = null;
                Session["cPermitSupSeqNo"] = null;
                Session["cSupNbr"] = null;


                // Only internal users with the flag "Y" send a credential request; entries
                // starting with HPT or CPT are dropped, and the transaction id is the trimmed text
                // after the first '-' of the first remaining entry, so "X - 123" gives "123",
                // while an entry with no '-' throws.
                if (sessionContext.ScriptToOpenActiveXForCredential != null && sessionContext.ScriptToOpenActiveXForCredential.Trim().Equals("Y") && sessionContext.IsInternal)
                {
                    List<String> supTypeList = PermitServiceLayer.Service.odowServiceLocator.getEntInvoiceService().getSupTypeListFromCartId(sessionContext.CartId);
                    supTypeList = supTypeList.Where(a => !a.Trim().StartsWith("HPT") && !a.Trim().StartsWith("CPT")).ToList();

                    if (supTypeList.Count > 0)
                    {
                        String serviceUrl = UtilSettings.CredeintialAssignmentActivityServicePath;
                        String finTransId = supTypeList[0].Split('-')[1].Trim();
                        Newtonsoft.Json.Linq.JObject requestArgs = new Newtonsoft.Json.Linq.JObject();
                        requestArgs["finTrans"] = finTransId;
                        requestArgs["ServiceUrl"] = serviceUrl;
                        requestArgs["fromRePrint"] = false;
                        requestArgs["UserId"] = sessionContext.UserId.ToUpper().Trim();
                        requestArgs["OfficeId"] = sessionContext.OfficeId;
                        requestArgs["UserLanguagePref"] = sessionContext.UserLanguagePref;
                        // RequestArgs is stored as a JSON string inside the outer object, and the
                        // whole object is passed as a literal argument to callWebSocket.
                        string stesting = new Newtonsoft.Json.Linq.JObject
                        {
                            ["ApplicationType"] = Constants.WebSocket.WebSocketRequestType.Credential,
                            ["Operation"] = Constants.WebSocket.WebSocketRequestType.PRMTCredential,
                            ["RequestArgs"] = requestArgs.ToString()
                        }.ToString();

                        ScriptManager.RegisterClientScriptBlock(this.Page, Page.GetType(), "ScriptToOpenForm", "callWebSocket(" + stesting + ")", true);
                    }
                    // The flag is cleared even when no entry was left, so the request is tried
                    // only once.
                    sessionContext.ScriptToOpenActiveXForCredential = null;
                }

                if (sessionContext != null && sessionContext.CurrentData2 != null && sessionContext.CurrentData2.ToString().Trim() != String.Empty)
                {
                    String sFile2 = ODOWConstants.GiveInquiryPopUpString("DisplayPage.aspx?no=2");
                    ScriptManager.RegisterStartupScript(Page, Page.GetType(), "NewScriptForPopUp2", sFile2, true);
                }

                // External users arriving after payment see the confirmation table, and the
                // master's menu is hidden.
                if (!sessionContext.IsInternal && sessionContext.Action == "O/O POST PAYMENT")
                {
                    tblConfirmation.Visible = true;
                    ((System.Web.UI.WebControls.Menu)(((System.Web.UI.MasterPage)Page.Master).FindControl("ODOWMenu") as Menu)).Visible = false;
                }
            }
        }
        #endregion

        /// <summary>
        /// Clearing Action keeps the confirmation from showing again when the user returns to this
        /// page.
        /// </summary>
        protected void btnCont_Click(object sender, EventArgs e)
        {
            ODOWSettings.SessionContext.Action = String.Empty;
            Response.Redirect(ODOWConstants.GiveUrl("MainMenu"));
        }

        protected void btnSignOut_Click(object sender, EventArgs e)
        {
            GenServiceLayer.Util.PageControllerForPermit.redirectToPage(GenServiceLayer.Util.ServiceUtil.getWelvidexEncrypted("LogOff"), false, false, true);
        }
    }
}
