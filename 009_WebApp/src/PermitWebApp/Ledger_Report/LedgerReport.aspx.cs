/*
 * Drives a ledger report page: the user picks a report type, an office, a date or date range and a
 * delivery channel, and the page then either shows the generated report or emails it as an
 * attachment. Page_Load fills the three drop-downs and defaults every date box to today on the
 * first request only. Changing the report type reloads the office list and switches which date
 * block is visible. CustomValidator_ServerValidate checks the dates and the email box, and
 * ProceedBtn_Click runs a PermitReport generator only when the page is valid. SetValidateMessage
 * is the shared path by which any error or message reaches the screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GenUtil;
using GenUtil.Dto.Enterprise;
using GenUtil.Util;
using GenUtil.Util.Email;
using PermitServiceLayer.Util;
using Resources;
using GenServiceLayer.service;
using GenUtil.Util.OO;
using GenUtil.Permit.Dto;
using GenServiceLayer.Util;
using System.Data;

namespace PermitWebApp.Ledger_Report
{
    public partial class LedgerReport : McsPage
    {
        /// <summary>
        /// Static, so one logger instance serves every request to this page type.
        /// </summary>
        static AppLogger logger = new AppLogger(typeof(LedgerReport));
        protected void Page_Load(object sender, EventArgs e)
        {
            logger.debug("Starting of LedgerReport.Page_Load()");
            // The controls are filled only on the first request; on postbacks view state carries
            // the user's choices, and refilling here would overwrite them before the event
            // handlers read them.
            if (!IsPostBack)
            {
                SessionContext sessionContext = UtilSettings.SessionContext;
                HelpUtil.setHelpLink(btnHelp, sessionContext, "LedgerReport");
                setPageTitle(Text.ttlLedgerReport);
                loadElectDelChannel();
                // The report types must be loaded before loadOfficeId, because it reads
                // ddlReportType.SelectedValue, which after AddRange is the first item's value.
                loadReportType();
                loadOfficeId(ddlReportType.SelectedValue.Trim());
                // Today is the default for every date box, which also passes the validator's
                // rejection of future dates.
                txtFromDT.Text = AppUtil.DateToString(DateTime.Now.Date);
                txtToDate.Text = AppUtil.DateToString(DateTime.Now.Date);
                txtPaymentDate.Text = AppUtil.DateToString(DateTime.Now.Date);
            }
            logger.debug("Ending of LedgerReport.Page_Load()");
        }

        private void loadReportType()
        {
            List<ListItem> stateList = PageControllerForPermit.getCodeTableService().getCodeTableListItemsWoCode("LEDREP");
            ddlReportType.Items.Clear();
            ddlReportType.Items.AddRange(stateList.ToArray());            
        }

        /// <summary>
        /// Builds the office list for a report type. It first drops every location whose id matches
        /// an entry of the comma-separated ExcludeServiceLocations setting; for example, "A1,B2"
        /// excludes two ids. For type "W" only OffType "W" offices are listed, with no all-offices
        /// entry and no preselection. Any other type lists "O" and "W" offices, adds an all-offices
        /// entry and preselects the session office when it is present.
        /// </summary>
        private void loadOfficeId(string ReportType)
        {
            SessionContext sessionContext = UtilSettings.SessionContext;
            List<CdLocationDto> cdLocation = GenServiceFactory.getCdLocationService().getCdLocationDtoList();
            string[] excludeServiceLocations = ODOWSettings.ExcludeServiceLocations.Split(',').ToArray();
            cdLocation = cdLocation.Where(a => !StringUtil.equalsIgnoreCaseOr(a.LocId, excludeServiceLocations)).ToList();
            if (ReportType.Equals("W"))
            {
                cdLocation = cdLocation.Where(a => a.OffType == "W").ToList();
                ddlOfficeID.Items.Clear();
                for (int i = 0; i < cdLocation.Count; i++)
                {
                    ddlOfficeID.Items.Add(new ListItem(cdLocation[i].LocId.ToString() + "-" + cdLocation[i].LocName, cdLocation[i].LocId.ToString()));
                }
            }
            else
            {
                cdLocation = cdLocation.Where(a => a.OffType == "O" || a.OffType == "W").ToList();
                ddlOfficeID.Items.Clear();
                for (int i = 0; i < cdLocation.Count; i++)
                {
                    ddlOfficeID.Items.Add(new ListItem(cdLocation[i].LocId.ToString() + "-" + cdLocation[i].LocName, cdLocation[i].LocId.ToString()));
                }
                // The value "O" is the marker that ProceedBtn_Click turns into an empty office id.
                ddlOfficeID.Items.Add(new ListItem(Text.txtAllOffices, "O"));
                if (ddlOfficeID.Items.FindByValue(sessionContext.OfficeId) != null)
                {
                    ddlOfficeID.SelectedValue = sessionContext.OfficeId;
                }
            }           
            // Only roles listed in the comma-separated OOSuperRole setting may change the office;
            // everyone else stays on the preselected entry, which for type "W" is the first office
            // listed.
            if (StringUtil.equalsIgnoreCaseOr(sessionContext.Role, ODOWSettings.OOSuperRole.Split(',')))
            {ddlOfficeID.Enabled = true; }
            else
            {ddlOfficeID.Enabled = false; }                    
        }        

        private void loadElectDelChannel()
        {
            List<ListItem> stateList = PageControllerForPermit.getCodeTableService().getCodeTableListItemsWoCode("DELTYPE");
            // Values "P" and "F" are removed, so the choices checked elsewhere are "D" (show) and
            // "E" (email).
            stateList = stateList.Where(a => a.Value != "P" && a.Value != "F").ToList();
            ddlElecDelType.Items.Clear();
            ddlElecDelType.Items.AddRange(stateList.ToArray());

        }

        protected void RefreshBtn_Click(object sender, EventArgs e)
        {
            // Redirecting to the same URL discards view state, so the page reloads as a first
            // request with its defaults.
            Response.Redirect(Request.RawUrl);
        }

        protected void QuitBtn_Click(object sender, EventArgs e)
        {
            PageControllerForPermit.redirectToPage(ServiceUtil.getWelvidexEncrypted("MainMenu"), false, false, true);
        }

        /// <summary>
        /// The date checks depend on the report type: "S" and "W" check the from/to range, and "D"
        /// and "A" check the single payment date. Errors accumulate in one AppErrors, and
        /// SetValidateMessage returns false as soon as it holds anything. Each follow-up check
        /// therefore runs only while no earlier error exists. The from/to order comparison is
        /// reached only when both dates parsed and neither lies in the future.
        /// </summary>
        protected void CustomValidator_ServerValidate(object source, ServerValidateEventArgs args)
        {
            AppErrors appErrors = new AppErrors();
            if (StringUtil.equalsIgnoreCaseOr(ddlReportType.SelectedValue.Trim(), new string[] { "S", "W" }))
            {
                appErrors.addAppErrors(AppUtil.ValidateDate(Resources.Text.FromDtLbl, txtFromDT.Text.Trim()));
                if (SetValidateMessage(appErrors))
                {
                    if (StringUtil.isNotBlank(txtFromDT.Text.Trim())
                        && StringUtil.ConvertToDateTime(txtFromDT.Text.Trim()) > DateTime.Now)
                    {
                        appErrors.addAppError(UtilSettings.ApplicationMessages(IRPConstants.ApplicationMessages.ENTPAY26, new string[] { Resources.Text.FromDtLbl }));
                    }
                }
                // The to-date format check runs even after a from-date error, so both format
                // errors can be reported together.
                appErrors.addAppErrors(AppUtil.ValidateDate(Resources.Text.lblTodate, txtToDate.Text.Trim()));
                if (SetValidateMessage(appErrors))
                {
                    if (StringUtil.isNotBlank(txtToDate.Text.Trim())
                        && StringUtil.ConvertToDateTime(txtToDate.Text.Trim()) > DateTime.Now)
                    {
                        appErrors.addAppError(UtilSettings.ApplicationMessages(IRPConstants.ApplicationMessages.ENTPAY26, new string[] { Resources.Text.lblTodate }));
                    }
                }
                if (SetValidateMessage(appErrors))
                {
                    // Example: a from date of the 5th and a to date of the 3rd adds message
                    // GEN4141, naming both labels.
                    if (StringUtil.ConvertToDateTime(txtFromDT.Text.Trim()) > StringUtil.ConvertToDateTime(txtToDate.Text.Trim()))
                    {
                        appErrors.addAppError(UtilSettings.ApplicationMessages("GEN4141", new string[] { Resources.Text.FromDtLbl, Resources.Text.lblTodate }));
                    }
                }
            }
            else if (StringUtil.equalsIgnoreCaseOr(ddlReportType.SelectedValue.Trim(), new string[] { "D", "A" }))
            {
                appErrors.addAppErrors(AppUtil.ValidateDate(Resources.Text.lblPaymentDate, txtPaymentDate.Text.Trim()));
                if (SetValidateMessage(appErrors))
                {
                    if (StringUtil.isNotBlank(txtPaymentDate.Text.Trim())
                      && StringUtil.ConvertToDateTime(txtPaymentDate.Text.Trim()) > DateTime.Now)
                    {
                        appErrors.addAppError(UtilSettings.ApplicationMessages(IRPConstants.ApplicationMessages.ENTPAY26, new string[] { Resources.Text.lblPaymentDate }));
                    }
                }
            }


            // The email is checked whatever the report type, but only for delivery "E". A blank
            // box sets IsValid directly and adds message GEN4223; otherwise the address format is
            // validated.
            if (ddlElecDelType.SelectedValue.Trim() == "E")
            {
                if (txtEmail.Text.Trim() == String.Empty)
                {
                    args.IsValid = false;
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", new String[] { Text.lblEmail }).getMessage());
                }
                else
                {
                    appErrors.addAppErrors(AppUtil.ValidateEmailId(Text.lblEmail, txtEmail.Text.Trim()));                    
                }
            }


            // Any accumulated error fails the validation, and SetValidateMessage has already
            // written the combined text onto the validator.
            if (!SetValidateMessage(appErrors))
            {
                args.IsValid = false;
            }
        }


        /// <summary>
        /// Reloads the offices for the new type and shows the matching date block. A type outside
        /// "S", "W", "D" and "A" leaves both blocks as they were. The dates end up as today and the
        /// email box is cleared, while the delivery choice is kept.
        /// </summary>
        protected void ddlReportType_SelectedIndexChanged(object sender, EventArgs e)
        {
            loadOfficeId(ddlReportType.SelectedValue.Trim());
            if (StringUtil.equalsIgnoreCaseOr(ddlReportType.SelectedValue.Trim(), new string[] { "S", "W" }))
            {
                divFromToDate.Visible = true;
                divPaymentDate.Visible = false;
            }
            else if (StringUtil.equalsIgnoreCaseOr(ddlReportType.SelectedValue.Trim(), new string[] { "D", "A" }))
            {
                divFromToDate.Visible = false;
                divPaymentDate.Visible = true;
            }
            txtFromDT.Text = string.Empty;
            txtToDate.Text = string.Empty;
            txtPaymentDate.Text = string.Empty;
            // Reselects the session office after the reload. This also applies to type "W", which
            // loadOfficeId does not preselect itself.
            if (ddlOfficeID.Items.FindByValue(UtilSettings.SessionContext.OfficeId) != null)
            {
                ddlOfficeID.SelectedValue = UtilSettings.SessionContext.OfficeId;
            }
            txtEmail.Text = string.Empty;
            txtFromDT.Text = AppUtil.DateToString(DateTime.Now.Date);
            txtToDate.Text = AppUtil.DateToString(DateTime.Now.Date);
            txtPaymentDate.Text = AppUtil.DateToString(DateTime.Now.Date);
        }

        /// <summary>
        /// Returns true only when the AppErrors holds neither errors nor messages. Otherwise it
        /// marks the page's CustomValidator invalid and replaces its ErrorMessage with all the
        /// accumulated text. Because ProceedBtn_Click also routes informational results through
        /// here, such as the email-sent message, those are shown as validator text as well.
        /// </summary>
        private bool SetValidateMessage(AppErrors appErrors)
        {
            bool isValid = true;
            if (AppUtil.extractErrors(appErrors) != null
                || AppUtil.extractMessages(appErrors) != null)
            {
                isValid = false;
                CustomValidator.IsValid = false;
                CustomValidator.ErrorMessage = AppUtil.extractString(appErrors);
            }
            return isValid;
        }

        /// <summary>
        /// The email box is shown only for delivery "E"; the validator checks the address under the
        /// same condition.
        /// </summary>
        protected void ddlElecDelType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ddlElecDelType.SelectedValue.Trim() == "E")
            {
                divEmail.Visible = true;
            }
            else
            {
                divEmail.Visible = false;
            }
        }

        protected void ProceedBtn_Click(object sender, EventArgs e)
        {
            logger.debug("Starting of LedgerReport.ProceedBtn_Click()");
            // Page.IsValid includes the result of CustomValidator_ServerValidate, so the dates
            // parsed below have already passed that method's checks.
            if (Page.IsValid)
            {
                SessionContext sessionContext = UtilSettings.SessionContext;
                string rptType = ddlReportType.SelectedValue.Trim(); string reportDesc = ODOWConstants.ReportType.getReportName[rptType];
                AppErrors appError = new AppErrors();
                DateTime FromDate = DateTime.MinValue; DateTime ToDate = DateTime.MinValue; DateTime PaymentDate = DateTime.MinValue;
                // The all-offices marker "O" is passed to the generators as an empty office id;
                // any other value is the office's LocId.
                string OfficeId = ddlOfficeID.SelectedValue.Equals("O") ? string.Empty : ddlOfficeID.SelectedValue;
                // The display text, in the "LocId-LocName" form built by loadOfficeId, is used
                // only by the "W" generator.
                string OfceLocName = ddlOfficeID.SelectedItem.Text;
                string Report = string.Empty;
                // The generators set rowcount by reference. When it stays zero, IRPLEDGER05 is
                // added, but delivery still proceeds.
                int rowcount = 0;
                PermitReport permitReport = new PermitReport();
                if (rptType == "D")
                {
                    PaymentDate = StringUtil.ConvertToDateTime(txtPaymentDate.Text.Trim());
                    Report = permitReport.generateDailyDetailReport(PaymentDate, OfficeId, sessionContext, ref rowcount, rptType);
                    if (rowcount == 0) { appError.addAppError(IrpSettings.ErrorMessages(IRPConstants.ErrorMessages.IRPLEDGER05)); }
                    if (ddlElecDelType.SelectedValue.Trim() == "D")
                    {
                        // ShowOrPrintReport returns a message that is collected with the others
                        // and displayed at the end.
                        appError.addAppError(AppUtil.ShowOrPrintReport(Page, Report, reportDesc.Trim(), "D", "../"));
                    }
                    else if (ddlElecDelType.SelectedValue.Trim() == "E")
                    {
                        appError.addAppError(email(Report, "", reportDesc));
                    }
                }
                else if (rptType == "S")
                {
                    FromDate = StringUtil.ConvertToDateTime(txtFromDT.Text.Trim());
                    ToDate = StringUtil.ConvertToDateTime(txtToDate.Text.Trim());
                    Report = permitReport.generateDailySummaryReport(FromDate, ToDate, OfficeId, sessionContext, ref rowcount, rptType);
                    if (rowcount == 0) { appError.addAppError(IrpSettings.ErrorMessages(IRPConstants.ErrorMessages.IRPLEDGER05)); }
                    if (ddlElecDelType.SelectedValue.Trim() == "D")
                    {
                        appError.addAppError(AppUtil.ShowOrPrintReport(Page, Report, reportDesc.Trim(), "D", "../"));
                    }
                    else if (ddlElecDelType.SelectedValue.Trim() == "E")
                    {
                        appError.addAppError(email(Report, "", reportDesc));
                    }
                }
                else if (rptType == "A")
                {
                    // Type "A" uses the single payment date as the from date, the to date and the
                    // payment date.
                    FromDate = StringUtil.ConvertToDateTime(txtPaymentDate.Text.Trim());
                    ToDate = StringUtil.ConvertToDateTime(txtPaymentDate.Text.Trim());
                    PaymentDate = StringUtil.ConvertToDateTime(txtPaymentDate.Text.Trim());
                    Report = permitReport.generateDailyLedgerReport(FromDate, ToDate, PaymentDate, OfficeId, sessionContext, ref rowcount);
                    if (rowcount == 0) { appError.addAppError(IrpSettings.ErrorMessages(IRPConstants.ErrorMessages.IRPLEDGER05)); }
                    if (ddlElecDelType.SelectedValue.Trim() == "D")
                    {
                        appError.addAppError(AppUtil.ShowOrPrintReport(Page, Report, reportDesc.Trim(), "D", "../"));
                    }
                    else if (ddlElecDelType.SelectedValue.Trim() == "E")
                    {
                        appError.addAppError(email(Report, "", reportDesc));
                    }

                }
                else if (rptType == "W")
                {
                    // generateWebSummaryReports returns two strings: index 0 is compared with "0"
                    // as a row count, and index 1 is the report passed on for delivery.
                    string[] stringParams = new string[2];
                    PaymentDate = DateTime.MinValue;
                    FromDate = StringUtil.ConvertToDateTime(txtFromDT.Text.Trim());
                    ToDate = StringUtil.ConvertToDateTime(txtToDate.Text.Trim());
                    stringParams = permitReport.generateWebSummaryReports(FromDate,ToDate,OfficeId,PaymentDate,OfceLocName);
                    if (ddlElecDelType.SelectedValue.Equals("E"))
                    {
                        appError.addAppError(email(stringParams[1].ToString(), "", reportDesc));
                    }
                    if (ddlElecDelType.SelectedValue.Equals("D"))
                    {
                        appError.addAppError(AppUtil.ShowOrPrintReport(Page, stringParams[1].ToString(), Text.hdrWebSummary, "D", "../"));
                        // For type "W", the zero-row check is made only on the show path, not the
                        // email path.
                        if (stringParams[0].Equals("0")) { appError.addAppError(IrpSettings.ErrorMessages(IRPConstants.ErrorMessages.IRPLEDGER05)); }
                    }                    
                }                
                // Shows every collected result, whether error or success text, through the
                // validator.
                SetValidateMessage(appError);
            }
            logger.debug("Ending of LedgerReport.ProceedBtn_Click()");
        }

   

        /// <summary>
        /// Emails the file at path to the address in txtEmail, using the report name in upper case
        /// as the subject. It sends through the last letter template returned for
        /// "PermitAttachment" and "E". It returns message GEN4091 when SendEmailFromTemplate
        /// reports success, and GEN4138 otherwise, each filled with the recipient address.
        /// </summary>
        public string email(string path, string address, string reportName)
        {
            String msgDisplay = String.Empty;
            MailSender mailSender = new MailSender(txtEmail.Text.Trim(), "", string.Empty);
            mailSender.attachFile(path);
            EmailVo emailVo = new EmailVo();
            emailVo.Subject = StringUtil.upperCase(reportName);

            List<LetterTemplateDto> templateList = new List<LetterTemplateDto>();
            templateList = PageControllerForPermit.getCorrespondenceService().getLetterTemplateDtos(
            "PermitAttachment", null, "E", string.Empty);
            // The last template in the list is used; an empty list makes the index -1, which
            // throws ArgumentOutOfRangeException.
            string template = templateList[templateList.Count - 1].FileName;
            string[] bccTo = null;
            if (mailSender.SendEmailFromTemplate(template, emailVo, "ENT", bccTo))
            {
                msgDisplay = String.Format(IrpSettings.ApplicationMessages(IRPConstants.ApplicationMessages.GEN4091, new string[] { txtEmail.Text.Trim() }).getMessage());
            }
            else
            {
                msgDisplay = String.Format(IrpSettings.ApplicationMessages("GEN4138", new string[] { txtEmail.Text.Trim() }).getMessage());
            }
            return msgDisplay;
            
        }
    }
}
