/*
 * Handles the billing page's permit date range, its hand-off to automated routing, and a short
 * email list. doReadOnlyStartDateEndDate copies the current end dates and later start dates into
 * hidden fields and may unlock them. RedirectToEvaluateRoute later compares the text boxes with
 * those copies to decide which end dates to send. Validation results go through
 * SetValidateMessage, which either shows the override authenticator, blocks with errors, or passes
 * with warnings. The email list is kept only in gvEmail's rows and is rebuilt from GetEmailList on
 * each add or removal.
 */
using AjaxControlToolkit;
using GenServiceLayer.Util;
using GenUtil.Dto;
using GenUtil.Dto.Login;
using GenUtil.Dto.OO.Vo;
using GenUtil.Dto.OO;
using GenUtil.Util.OO;
using GenUtil.Util.OO.NoPermitClasses;
using GenUtil.Util;
using PermitGenUtil.Enum;
using PermitGenUtil.Vo;
using PermitServiceLayer.Dao;
using PermitServiceLayer.Service;
using PermitServiceLayer.Util.CodeTable;
using PermitServiceLayer.Util.framework;
using PermitServiceLayer.Util.OO;
using PermitServiceLayer.Util.OO.NoPermitUtil;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Configuration;
using System.Web.UI;
using System.Web.UI.WebControls;
using GenUtil.Dto.CustomHistory;
using Resources;
using WebApp.Util;
using Text = Resources.Text;
using Newtonsoft.Json;
using GenUtil.Dto.Enterprise;

namespace WebApp.Billing
{
    public partial class Billing : McsPage
    {
        #region Member Vars...
        /// <summary>
        /// Created with the page instance, so each request starts with an empty error set;
        /// btnAddEmail_Click adds to it, while RedirectToEvaluateRoute works on its own parameter
        /// of the same name.
        /// </summary>
        AppErrors appErrors = new AppErrors();

        /// <summary>
        /// Only single-category permits are touched. The hidden fields hold the text as it stands
        /// now, so RedirectToEvaluateRoute can tell later whether the user edited a date. Start
        /// date 1 is neither copied nor unlocked here.
        /// </summary>
        public void doReadOnlyStartDateEndDate(SessionContext context, ODPermitDto odPermitDto)
        {
            if (context.PermitCategory.Equals(ODOWConstants.PermitCategory.SINGLE))
            {
                ODSupplementDto supplementDTO = odowServiceLocator.getODSupplementService().getSupplement(context.Can, context.PermitCd, context.PermitCcYy,
                    context.PermitSupSeqNo, context.SupplementNbr, context.PermitMm);

                hdfEndDate1.Value = txtEndDate1.Text.Trim();
                hdfStartDate2.Value = txtStartDate2.Text.Trim();
                hdfEndDate2.Value = txtEndDate2.Text.Trim();
                hdfStartDate3.Value = txtStartDate3.Text.Trim();
                hdfEndDate3.Value = txtEndDate3.Text.Trim();

                // The fields are unlocked only when the supplement state is not "I", IrpFunction
                // is neither HPT nor RPT, and the application status is not "A". Nothing here sets
                // ReadOnly back to true.
                if (supplementDTO.SuppStateInd != "I"
                      && (!StringUtil.equalsIgnoreCaseOr(context.IrpFunction, new string[] { "HPT", "RPT" }))
                      && odPermitDto.PermitAppStatus != "A")
                {
                    txtEndDate1.ReadOnly = false;
                    txtStartDate2.ReadOnly = false;
                    txtEndDate2.ReadOnly = false;
                    txtStartDate3.ReadOnly = false;
                    txtEndDate3.ReadOnly = false;
                }
            }
        }

        /// <summary>
        /// Sets ISWEEKEND to "Y" when the special-condition service reports that the permit dates
        /// fall on a weekend; every other parameter, and ISWEEKEND in the other case, keeps its
        /// value. Each element is cast to McsPermitRuleparamDto, so any other PermitRuleParamVo
        /// subtype throws InvalidCastException.
        /// </summary>
        private void setParamerFromPageData(List<PermitRuleParamVo> StaticpermitRuleParamVoList, ODPermitDto odPermitDto)
        {
            foreach (PermitRuleParamVo permitRuleParamVo in StaticpermitRuleParamVoList)
            {
                if (((McsPermitRuleparamDto)permitRuleParamVo).ParamName == "ISWEEKEND"
                    && odowServiceLocator.GetSpecialConditionService().ckeckdatesinWeekend(odPermitDto))
                {
                    permitRuleParamVo.ParamValue = "Y";
                }
            }
        }
        /// <summary>
        /// Runs the date checks and stops if SetValidateMessage reports failure; otherwise it
        /// stores the restriction date lists in the session context and redirects to automated
        /// routing.
        /// </summary>
        private void RedirectToEvaluateRoute(ODPermitDto odPermitDto, SessionContext context, AppErrors appErrors, bool skipDateCalculation, bool isDateOverride)
        {
            // A start date 1 that differs from its hidden copy is reported as an error before the
            // other date checks run.
            if (hdfStartDate1.Value.Trim() != txtStartDate1.Text.Trim())
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4309"));
            }
            validatePermitDate(odPermitDto, context, appErrors, skipDateCalculation, isDateOverride);

            if (this.SetValidateMessage(appErrors))
            {
                List<DateTime> listStartDateRes = new List<DateTime>();
                List<DateTime> listEndDateRes = new List<DateTime>();
                // Blank boxes become DateTime.MinValue; otherwise StringUtil.ConvertToDateTime
                // parses the trimmed text.
                DateTime tmpStartDate1 = StringUtil.isNotBlank(txtStartDate1.Text) ? StringUtil.ConvertToDateTime(txtStartDate1.Text.Trim()) : DateTime.MinValue;
                DateTime tmpEndDate1 = StringUtil.isNotBlank(txtEndDate1.Text) ? StringUtil.ConvertToDateTime(txtEndDate1.Text.Trim()) : DateTime.MinValue;
                DateTime tmpStartDate2 = StringUtil.isNotBlank(txtStartDate2.Text) ? StringUtil.ConvertToDateTime(txtStartDate2.Text.Trim()) : DateTime.MinValue;
                DateTime tmpEndDate2 = StringUtil.isNotBlank(txtEndDate2.Text) ? StringUtil.ConvertToDateTime(txtEndDate2.Text.Trim()) : DateTime.MinValue;
                DateTime tmpStartDate3 = StringUtil.isNotBlank(txtStartDate3.Text) ? StringUtil.ConvertToDateTime(txtStartDate3.Text.Trim()) : DateTime.MinValue;
                DateTime tmpEndDate3 = StringUtil.isNotBlank(txtEndDate3.Text) ? StringUtil.ConvertToDateTime(txtEndDate3.Text.Trim()) : DateTime.MinValue;

                //Take the value before override, if the date is changed, then take changed value
                if (hdfEndDate1.Value.Trim() == txtEndDate1.Text)
                {
                    // End date unchanged: the pre-override value from the hidden field is sent as
                    // is, or MinValue when that field is blank. The box text is compared
                    // untrimmed, so a trailing space counts as a change.
                    tmpEndDate1 = StringUtil.isNotBlank(hdfEndDate1BefOverride.Value) ? StringUtil.ConvertToDateTime(hdfEndDate1BefOverride.Value) : DateTime.MinValue;
                }
                else
                {
                    // Edited end date: moved to 23.99 hours past midnight, so a date D becomes D
                    // at 23:59:24 (0.99 h = 59.4 min).
                    tmpEndDate1 = tmpEndDate1.Date.AddHours(23.99);
                }

                if (hdfEndDate2.Value.Trim() == txtEndDate2.Text)
                {
                    tmpEndDate2 = StringUtil.isNotBlank(hdfEndDate2BefOverride.Value) ? StringUtil.ConvertToDateTime(hdfEndDate2BefOverride.Value) : DateTime.MinValue;
                }
                else
                {
                    tmpEndDate2 = tmpEndDate2.Date.AddHours(23.99);
                }

                if (hdfEndDate3.Value.Trim() == txtEndDate3.Text)
                {
                    tmpEndDate3 = StringUtil.isNotBlank(hdfEndDate3BefOverride.Value) ? StringUtil.ConvertToDateTime(hdfEndDate3BefOverride.Value) : DateTime.MinValue;
                }
                else
                {
                    tmpEndDate3 = tmpEndDate3.Date.AddHours(23.99);
                }

                // Start dates get the same end-of-day time. The first pair is always added, even
                // when start date 1 is blank, which gives MinValue at 23:59:24.
                listStartDateRes.Add(tmpStartDate1.Date.AddHours(23.99));
                listEndDateRes.Add(tmpEndDate1);

                // Pairs 2 and 3 are added only when their start box has text, so both lists keep
                // equal length and index i in one matches index i in the other; a pair 3 without
                // pair 2 lands at index 1.
                if (StringUtil.isNotBlank(txtStartDate2.Text.Trim()))
                {
                    listStartDateRes.Add(tmpStartDate2.Date.AddHours(23.99));
                    listEndDateRes.Add(tmpEndDate2);
                }
                if (StringUtil.isNotBlank(txtStartDate3.Text.Trim()))
                {
                    listStartDateRes.Add(tmpStartDate3.Date.AddHours(23.99));
                    listEndDateRes.Add(tmpEndDate3);
                }

                List<string> listStartDate = new List<string>();
                List<string> listEndDate = new List<string>();

                for (int i = 0; i < listStartDateRes.Count; i++)
                {
                    listStartDate.Add(AppUtil.DateTimeToString(listStartDateRes[i]));
                }

                for (int i = 0; i < listEndDateRes.Count; i++)
                {
                    listEndDate.Add(AppUtil.DateTimeToString(listEndDateRes[i]));
                }

                GenUtil.Dto.Routing.VO.RestrictionRangeDatesVo restrictionRangeDatesVo = new GenUtil.Dto.Routing.VO.RestrictionRangeDatesVo();
                restrictionRangeDatesVo.StartDateList = listStartDate;
                restrictionRangeDatesVo.EndDateList = listEndDate;

                // The ranges travel through the session context, so they are set before the
                // redirect leaves this request.
                context.RestrictionRangeDates = restrictionRangeDatesVo;

                PageControllerForPermit.redirectToPage(ServiceUtil.getWelvidexEncrypted("FORWARD_TO_ROUTING_AUTOMATED"), false, false, true);
            }
        }
        #endregion

        #region Event Handler...
        /// <summary>
        /// Validates the typed address, rejects duplicates and a sixth entry, then rebinds gvEmail
        /// with the address appended in upper case and clears the input.
        /// </summary>
        protected void btnAddEmail_Click(object sender, EventArgs e)
        {
            if (EmailTxt.Text.Trim() == "")
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", new string[] { Text.lblEmail }));
            }
            else
                appErrors.addAppErrors(AppUtil.ValidateEmailId(Text.lblEmail, EmailTxt.Text.Trim()));

            // Format errors end the click before the grid is read, so the duplicate and limit
            // checks only see well-formed input.
            if (AppUtil.extractErrors(appErrors) != null)
            {
                CustomValidatorBilling.IsValid = false;
                CustomValidatorBilling.ErrorMessage = AppUtil.extractString(appErrors);
                return;
            }

            List<string> emailIDList = GetEmailList(false);
            // Entries added here are upper-cased, so comparing the upper-cased input finds
            // duplicates whatever case was typed.
            if (emailIDList.Contains(EmailTxt.Text.Trim().ToUpper()))
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4315"));
            }
            // A count of 5 means the list is already full; when both checks fail, both messages
            // are shown together.
            if (emailIDList.Count == 5)
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4316", new string[] { "5" }));
            }

            if (AppUtil.extractErrors(appErrors) != null)
            {
                CustomValidatorBilling.IsValid = false;
                CustomValidatorBilling.ErrorMessage = AppUtil.extractString(appErrors);
                return;
            }
            emailIDList.Add(EmailTxt.Text.Trim().ToUpper());
            gvEmail.DataSource = emailIDList;
            gvEmail.DataBind();
            EmailTxt.Text = string.Empty;
        }

        /// <summary>
        /// Rebuilds the list from the lblEmailAddr label in each grid row, because this code keeps
        /// no other copy of the addresses; with skepselected true the selected row is left out.
        /// </summary>
        private List<string> GetEmailList(bool skepselected)
        {
            List<string> emails = new List<string>();
            foreach (GridViewRow gv in gvEmail.Rows)
            {
                if (skepselected && gv.RowIndex == gvEmail.SelectedIndex)
                    continue;
                string email = ((Label)gv.FindControl("lblEmailAddr")).Text;
                emails.Add(email);
            }
            return emails;
        }

        /// <summary>
        /// Selecting a row removes it: the grid is rebound without the selected entry.
        /// </summary>
        protected void gvEmail_SelectedIndexChanged(object sender, EventArgs e)
        {
            List<string> emailIDList = GetEmailList(true);
            gvEmail.DataSource = emailIDList;
            gvEmail.DataBind();
        }

        /// <summary>
        /// Merges hard errors, overridable errors and warnings into one set, in that order, so a
        /// single message block shows all three.
        /// </summary>
        private bool SetErrorAndOverrideMessage(AppErrors appErrorsOverridable, AppErrors appErrors, AppErrors appWarnings)
        {
            AppErrors newAppErrors = new AppErrors();
            newAppErrors.addAppErrors(appErrors);
            newAppErrors.addAppErrors(appErrorsOverridable);
            newAppErrors.addAppErrors(appWarnings);
            return SetValidateMessage(newAppErrors);
        }

        /// <summary>
        /// Returns false when an override is needed and not yet given, or when any non-overridable
        /// error remains; warnings alone are displayed but still return true.
        /// </summary>
        private bool SetValidateMessage(AppErrors appErrors)
        {
            bool isSuccess = true;
            // Hidden first, so it shows only while the current messages still need an override.
            OverrideAuthenticator1.Visible = false;
            // Once OverrideAuthenticator1 reports authenticated, overridable errors are dropped
            // and only the remaining messages decide the outcome.
            if (AppUtil.extractOverridableErrors(appErrors) != null && OverrideAuthenticator1.IsAuthenticated == false)
            {
                isSuccess = false;
                OverrideAuthenticator1.Visible = true;
                CustomValidatorBilling.ErrorMessage = AppUtil.extractString(appErrors);
                CustomValidatorBilling.IsValid = false;
            }
            else
            {
                AppErrors appErrorsNotOveridable = AppUtil.extractMessagesExceptOverridable(appErrors);
                if (AppUtil.extractErrors(appErrorsNotOveridable) != null)
                {
                    isSuccess = false;
                    CustomValidatorBilling.ErrorMessage = AppUtil.extractString(appErrorsNotOveridable);
                    CustomValidatorBilling.IsValid = false;
                }
                else if (AppUtil.extractMessages(appErrorsNotOveridable) != null)
                {
                    CustomValidatorBilling.ErrorMessage = AppUtil.extractString(appErrorsNotOveridable);
                    CustomValidatorBilling.IsValid = false;
                }
            }
            return isSuccess;
        }



        #endregion
    }
}
