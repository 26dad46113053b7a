using System;
using System.Collections.Generic;
using System.Web.UI;
using GenUtil.Util;
using System.Linq;
using PermitServiceLayer.Service;
using GenServiceLayer.Util;
using GenServiceLayer.service;
using System.Web.UI.WebControls;
using PermitWebApp.UserControl;
using GenUtil.dto;
using GenUtil.Dto.Enterprise;
using GenUtil.Dto.OO.Vo;
using GenUtil.Dto.OO;
using GenUtil.Util.OO;
using PermitServiceLayer.Util;
using PermitServiceLayer.Util.OO;
using WebApp.UserControl;
using ODOEInterface;
using EnterpriseServiceLayer.Service;
using PermitUICOutbound.UIOutboundRESTfulClient;
using GenOutBound.Util;
using System.Web;
using Service = PermitServiceLayer.Service;

namespace WebApp.Billing
{
    public partial class Billing : GenUtil.Util.McsPage
    {
        /// <summary>
        /// Runs in stages, and each is gated by a SetValidateMessage or SetErrorAndOverrideMessage
        /// result. Date errors stay in the page's appErrors field and reach
        /// SetErrorAndOverrideMessage, which gates all billing work. An override prompt or a plain
        /// error message ends the request with a return. Every later branch ends in a redirect or
        /// leaves the page shown.
        /// </summary>
        protected void ProceedBtn_Click(object sender, EventArgs e)
        {
            SessionContext context = UtilSettings.SessionContext;
            // The permit is loaded from the context's key fields and reused by validateAll,
            // RedirectToEvaluateRoute, doWorkFlow and generateBilling. The internal queue redirect
            // also reads its PermitAppStatus.
            ODPermitDto permit = Service.odowServiceLocator.getPermitService().getPermitDto(context.Can, context.getPermitCd(), (int)context.getPermitCcYy(), context.PermitSupSeqNo, context.PermitMm);
            // overrrideErrors and permanaterrors are handed to validateAll for it to fill.
            // overridableErrors collects only errors that an authenticated user can override
            // through OverrideAuthenticator1.
            AppErrors overrrideErrors = new AppErrors();
            AppErrors permanaterrors = new AppErrors();
            AppErrors overridableErrors = new AppErrors();
            // updatedDate records that any date differs from its hidden field. isOverride records
            // that the date change needs an override, and it is passed to validateAll and to the
            // later override gate.
            bool updatedDate = false;
            bool isOverride = false;

            if (context.PermitCategory.Equals(ODOWConstants.PermitCategory.SINGLE))
            {
                // Format checks are skipped when IrpFunction is HPT or RPT, ignoring case. Range 1
                // is always checked. Ranges 2 and 3 are checked only when either side is filled,
                // so a range with one side filled still has both sides checked.
                if (!(StringUtil.equalsIgnoreCaseOr(context.IrpFunction ,"HPT","RPT")))
                {
                    appErrors.addAppErrors(AppUtil.ValidateDate(Resources.Text.lblStartDate1, txtStartDate1.Text.Trim()));
                    appErrors.addAppErrors(AppUtil.ValidateDate(Resources.Text.lblEndDate1, txtEndDate1.Text.Trim()));
                    if (txtStartDate2.Text.Trim().Length > 0 || txtEndDate2.Text.Trim().Length > 0)
                    {
                        appErrors.addAppErrors(AppUtil.ValidateDate(Resources.Text.lblStartDate2, txtStartDate2.Text.Trim()));
                    }
                    if (txtEndDate2.Text.Trim().Length > 0 || txtStartDate2.Text.Trim().Length > 0)
                    {
                        appErrors.addAppErrors(AppUtil.ValidateDate(Resources.Text.lblEndDate2, txtEndDate2.Text.Trim()));
                    }
                    if (txtStartDate3.Text.Trim().Length > 0 || txtEndDate3.Text.Trim().Length > 0)
                    {
                        appErrors.addAppErrors(AppUtil.ValidateDate(Resources.Text.lblStartDate3, txtStartDate3.Text.Trim()));
                    }
                    if (txtEndDate3.Text.Trim().Length > 0 || txtStartDate3.Text.Trim().Length > 0)
                    {
                        appErrors.addAppErrors(AppUtil.ValidateDate(Resources.Text.lblEndDate3, txtEndDate3.Text.Trim()));
                    }
                }

                // The ordering checks run only after the formats pass. Within a range the end may
                // not be earlier than the start (GEN4287), and each following start must be
                // strictly later than the previous end (GEN4245). For example, a range that starts
                // and ends on the same day passes, but range 2 starting on the day range 1 ends
                // raises GEN4245.
                if (SetValidateMessage(appErrors)) // validate all date fields
                {
                    if (txtStartDate1.Text.Trim().Length > 0 && txtEndDate1.Text.Trim().Length > 0 && StringUtil.ConvertToDateTime(txtEndDate1.Text) < StringUtil.ConvertToDateTime(txtStartDate1.Text))
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4287", Resources.Text.lblEndDate1, Resources.Text.lblStartDate1));
                    }
                    if (txtStartDate2.Text.Trim().Length > 0 && txtEndDate1.Text.Trim().Length > 0 && StringUtil.ConvertToDateTime(txtStartDate2.Text) <= StringUtil.ConvertToDateTime(txtEndDate1.Text))
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4245", Resources.Text.lblStartDate2, Resources.Text.lblEndDate1));
                    }
                    if (txtStartDate2.Text.Trim().Length > 0 && txtEndDate2.Text.Trim().Length > 0 && StringUtil.ConvertToDateTime(txtEndDate2.Text) < StringUtil.ConvertToDateTime(txtStartDate2.Text))
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4287", Resources.Text.lblEndDate2, Resources.Text.lblStartDate2));
                    }
                    if (txtStartDate3.Text.Trim().Length > 0 && txtEndDate2.Text.Trim().Length > 0 && StringUtil.ConvertToDateTime(txtStartDate3.Text) <= StringUtil.ConvertToDateTime(txtEndDate2.Text))
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4245", Resources.Text.lblStartDate3, Resources.Text.lblEndDate2));
                    }
                    if (txtStartDate3.Text.Trim().Length > 0 && txtEndDate3.Text.Trim().Length > 0 && StringUtil.ConvertToDateTime(txtEndDate3.Text) < StringUtil.ConvertToDateTime(txtStartDate3.Text))
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4287", Resources.Text.lblEndDate3, Resources.Text.lblStartDate3));
                    }

                    if (SetValidateMessage(appErrors))
                    {
                        // The hidden fields hold the dates last accepted on this page. A change to
                        // Start1 alone sets updatedDate but raises no override. A change to End1
                        // or any field of ranges 2 and 3 raises the OVERRIDE END DATE overridable
                        // error.
                        if (txtStartDate1.Text.Trim() != hdfStartDate1.Value.Trim())
                        {
                            updatedDate = true;
                        }

                        if (txtEndDate1.Text.Trim() != hdfEndDate1.Value.Trim() || txtStartDate2.Text.Trim() != hdfStartDate2.Value.Trim() || txtEndDate2.Text.Trim() != hdfEndDate2.Value.Trim() || txtStartDate3.Text.Trim() != hdfStartDate3.Value.Trim() || txtEndDate3.Text.Trim() != hdfEndDate3.Value.Trim())
                        {
                            overridableErrors.addAppError(new AppError("OVERRIDE END DATE", IrpSettings.ApplicationMessages("GEN4036", Resources.Text.lblUserId, Resources.Text.lblDates).getMessage(), false, true));
                            // BR007
                            if (context.IsInternal ? StringUtil.equalsIgnoreCase(ODOWSettings.InternalRoutingMode.ToUpper(), "A") : StringUtil.equalsIgnoreCase(ODOWSettings.ExternalRoutingMode.ToUpper(), "A"))
                            {
                                overridableErrors.addAppError(IrpSettings.ApplicationMessages("GEN4309"));
                            }

                            updatedDate = true;

                            // For external users PERMITBILL21 goes into appErrors as a plain
                            // error. Even after a successful override it is reported through
                            // CustomValidatorBilling, so external users cannot proceed with
                            // changed end dates.
                            if (!context.IsInternal)
                            {
                                appErrors.addAppError(IrpSettings.ApplicationMessages("PERMITBILL21"));
                            }
                        }

                        if (AppUtil.extractOverridableErrors(overridableErrors) != null)
                        {
                            isOverride = true;
                        }
                        else
                        {
                            isOverride = false;
                        }

                        if (isOverride)
                        {
                            // Without authentication the overridable errors are shown with the
                            // authenticator and the method returns, so the VCE check, validateAll
                            // and billing are not reached. After authentication with no plain
                            // errors and routing mode "A", RedirectToEvaluateRoute is called.
                            // Otherwise control falls through to the later checks.
                            OverrideAuthenticator1.Errors = AppUtil.extractOverridableErrors(overridableErrors);
                            if (OverrideAuthenticator1.IsAuthenticated) // authenticated
                            {
                                OverrideAuthenticator1.Visible = false;

                                if (AppUtil.extractErrors(appErrors) != null) // exists validation error
                                {
                                    CustomValidatorBilling.IsValid = false;
                                    CustomValidatorBilling.ErrorMessage = AppUtil.extractString(appErrors);
                                }
                                else if (context.IsInternal ? StringUtil.equalsIgnoreCase(ODOWSettings.InternalRoutingMode.ToUpper(), "A") : StringUtil.equalsIgnoreCase(ODOWSettings.ExternalRoutingMode.ToUpper(), "A"))
                                {
                                    RedirectToEvaluateRoute(permit, context, appErrors, true, isOverride);
                                }
                            }
                            else // no authentication
                            {
                                CustomValidatorBilling.IsValid = false;
                                OverrideAuthenticator1.Visible = true;
                                CustomValidatorBilling.ErrorMessage = AppUtil.extractString(overridableErrors);
                                CustomValidatorBilling.IsValid = false;
                                return;
                            }
                        }
                        else
                        {
                            // With no override needed, a date change leads to
                            // RedirectToEvaluateRoute only under routing mode "A". In any other
                            // case processing continues below.
                            OverrideAuthenticator1.Visible = false;
                            if (updatedDate)
                            {
                                if (context.IsInternal ? StringUtil.equalsIgnoreCase(ODOWSettings.InternalRoutingMode.ToUpper(), "A") : StringUtil.equalsIgnoreCase(ODOWSettings.ExternalRoutingMode.ToUpper(), "A"))
                                {
                                    RedirectToEvaluateRoute(permit, context, appErrors, true, isOverride);
                                }
                            }
                        }
                    }
                }
            }

            // This check applies to HEAVY_HAUL_TOW_TRUCK permits under function RPT or RWC when
            // PermitNoTxt is filled. It reads the special field values for the current supplement
            // and takes the first one named "VCE".
            if (StringUtil.equalsIgnoreCase(context.PermitCd, ODOWConstants.SVCPermitTypes.HEAVY_HAUL_TOW_TRUCK) && StringUtil.equalsIgnoreCaseOr(context.IrpFunction.ToUpper(), "RPT", "RWC") && StringUtil.isNotBlank(PermitNoTxt.Text))
            {
                ODSupplementDto suppDto = Service.odowServiceLocator.getODSupplementService().getSupplement(context.getPermitAccountNo(), context.getPermitCd(), context.getPermitCcYy(), context.getPermitSupSeqNo(), context.getSupplementNbr(), context.PermitMm);
                string vceNbr = Service.odowServiceLocator.getPermitSpecialFieldValueService().getPermitSpecialFieldValueVo(suppDto.AccountNbr, suppDto.PermitCode, suppDto.PermitYear, suppDto.SupplimentSeqNbr, suppDto.SuppNbr, 306, 412, suppDto.PermitMm, suppDto.PermitDefSeqNbr).FirstOrDefault(dto => dto.FieldName == "VCE")?.FieldValue;
                // GEN4251 is raised both when no VCE value exists and when no supplement is found
                // for that VCE number. A missing field gives null through the ?. operator and so
                // counts as blank.
                if (StringUtil.isNotBlank(vceNbr))
                {
                    if (Service.odowServiceLocator.getODSupplementService().getSupplementDtoByVCENbr(vceNbr) == null)
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4251", "VCE"));
                    }
                }
                else
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4251", "VCE"));
                }
            }

            // validateAll receives all three error collections and isOverride. Its results decide,
            // through SetErrorAndOverrideMessage, whether any billing work happens.
            validateAll(permit, appErrors, permanaterrors, overrrideErrors, context, isOverride);

            if (SetErrorAndOverrideMessage(permanaterrors, appErrors, overrrideErrors))
            {
                Session["Flag"] = null;
                string userId = context.getUserId().ToString();

                // For DocumentTracking only the permit type is copied from PermitTypTxt into the
                // context. No workflow, billing or redirect follows.
                if (context.getIrpFunction() == "DocumentTracking")
                {
                    context.setPermitType(PermitTypTxt.Text);
                }
                else
                {

                    ODSupplementDto odSupplementDto = convertToODSupplementDto(context, userId);

                    GenUtil.Dto.EntInvoiceDto entInvoiceDto = convertToEntInvoiceDto(context, odSupplementDto);

                    MainPanel.Visible = true;

                    // The current supplement is read again, and its state indicator chooses
                    // between the enterprise path and the workflow path.
                    ODSupplementDto datSuppl = Service.odowServiceLocator.getODSupplementService().getSupplement(context.getPermitAccountNo(), context.getPermitCd(), context.getPermitCcYy(), context.getPermitSupSeqNo(), context.getSupplementNbr(), context.PermitMm);

                    if (datSuppl != null && datSuppl.getSuppStateInd().Equals("I") || datSuppl.getSuppStateInd().Equals("B")) //Add In.Blocked permit can be only sent to enterprise
                    {
                        // Supplements in state "I" or "B" bypass workflow, overrides and
                        // generateBilling entirely.
                        addToEnterpriseAndProceed(true); //add to Enterprise and proceed to the menu, which will raise an error
                    }
                    else
                    {
                        Boolean workFlowReturn = false;
                            
                        List<McsWorkQueueReasonsDto> reason = new List<McsWorkQueueReasonsDto>();
                        bool asyncReturn = false;
                        WorkflowParamVo workflowParamVo = new WorkflowParamVo();
                        // doWorkFlow returns whether the workflow produced a return. It fills
                        // workflowParamVo and hands back reason and asyncReturn by ref. All of
                        // these are passed to generateBilling unchanged.
                        workFlowReturn = doWorkFlow(appErrors, context, datSuppl, permit, workflowParamVo, ref reason, ref asyncReturn);

                        // When the workflow added errors, the validateAll override errors are
                        // merged into appErrors so both appear in one message.
                        if (appErrors != null && appErrors.size() > 0)
                        {
                            appErrors.addAppErrors(overrrideErrors);
                        }

                        if (SetValidateMessage(appErrors))
                        {
                            bool isOverrrideError;

                            // The manual adjustment and fee waiver checks run only when the
                            // workflow gave no return. Each one adds an overridable error, plus
                            // GEN4271 as a plain error when CommentView1 holds no comment.
                            if (!workFlowReturn) //If there's no return from workflow
                            {
                                //BR007
                                if (txtManualAdjAmt.Text.Trim() != hfManualAdjAmt.Value.Trim())
                                {
                                    overridableErrors.addAppError(new AppError("MANUAL ADJUSTMENT", IrpSettings.ApplicationMessages("GEN4036", Resources.Text.lblUserId, Resources.Text.lblManualAdjAmt).getMessage(), false, true));
                                    if (CommentView1.getCommentList().Count == 0)
                                    {
                                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4271", Resources.Text.lblComment, Resources.Text.lblManualAdjAmt));
                                    }
                                }

                                //BR022
                                bool waiveFeeIsChecked = false;
                                // Only a waive checkbox that is both checked and enabled counts. A
                                // checked but disabled box is ignored.
                                foreach (GridViewRow gr in FeeDetailsGrid.Rows)
                                {
                                    CheckBox CheckBox = gr.FindControl("GridWaiveChk") as CheckBox;
                                    if (CheckBox.Checked && CheckBox.Enabled)
                                    {
                                        waiveFeeIsChecked = true;
                                    }
                                }
                                if (waiveFeeIsChecked)
                                {
                                    overridableErrors.addAppError(new AppError("WAIVE FEES", IrpSettings.ApplicationMessages("GEN4036", Resources.Text.lblUserId, Resources.Text.lblWaivingFee).getMessage(), false, true));
                                    if (CommentView1.getCommentList().Count == 0)
                                    {
                                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4271", Resources.Text.lblComment, Resources.Text.lblWaivingFee));
                                    }
                                }
                            }

                            // isOverrrideError is true when any overridable error remains,
                            // including date errors added earlier in this request.
                            if (AppUtil.extractOverridableErrors(overridableErrors) != null)
                            {
                                isOverrrideError = true;
                            }
                            else
                            {
                                isOverrrideError = false;
                            }

                            if (isOverride || (isOverrrideError && !workFlowReturn))
                            { //If current permit requires an override OR( there are overridable errors AND there's no return from workflow)
                                OverrideAuthenticator1.Errors = AppUtil.extractOverridableErrors(overridableErrors);
                                // After authentication, the accepted values are written back to
                                // the hidden fields. Plain errors still block billing.
                                if (OverrideAuthenticator1.IsAuthenticated)
                                {
                                    if (isOverride)
                                    {
                                        // Storing the accepted dates means the next postback
                                        // compares against them, so the same change does not ask
                                        // for an override again. Start1 is not stored because
                                        // changing it never asks for one.
                                        hdfEndDate1.Value = txtEndDate1.Text.Trim();
                                        hdfStartDate2.Value = txtStartDate2.Text.Trim();
                                        hdfEndDate2.Value = txtEndDate2.Text.Trim();
                                        hdfStartDate3.Value = txtStartDate3.Text.Trim();
                                        hdfEndDate3.Value = txtEndDate3.Text.Trim();
                                    }

                                    if (isOverrrideError && !workFlowReturn && AppUtil.extractErrors(appErrors) != null)
                                    {
                                        // The accepted amount is stored only when plain errors
                                        // remain. Those errors are shown just below and the method
                                        // returns.
                                        hfManualAdjAmt.Value = txtManualAdjAmt.Text.Trim();
                                    }

                                    if (AppUtil.extractErrors(appErrors) != null) // exists validation error
                                    {
                                        CustomValidatorBilling.IsValid = false;
                                        CustomValidatorBilling.ErrorMessage = AppUtil.extractString(appErrors);
                                        return;
                                    }
                                    else
                                    {
                                        OverrideAuthenticator1.Visible = false;
                                    }

                                }
                                else
                                {
                                    // Plain errors are appended to the overridable ones so the
                                    // user sees both in one message next to the authenticator. The
                                    // method returns before generateBilling.
                                    overridableErrors.addAppErrors(appErrors);
                                    CustomValidatorBilling.IsValid = false;
                                    OverrideAuthenticator1.Visible = true;
                                    CustomValidatorBilling.ErrorMessage = AppUtil.extractString(overridableErrors);
                                    CustomValidatorBilling.IsValid = false;
                                    return;
                                }
                            }
                            else
                            {
                                OverrideAuthenticator1.Visible = false;
                            }

                            // Billing is generated only after every gate above has passed. It uses
                            // the workflow outputs from doWorkFlow.
                            generateBilling(context, userId, permit, workFlowReturn, workflowParamVo, reason, asyncReturn);

                            List<McsPermitDefDocDtoVo> tempDocumentCollection = new List<McsPermitDefDocDtoVo>();
                            if (!context.IsInternal)
                            {
                                // For external users, only document rows with Status "O" are kept.
                                // Whether any remain decides below between WebProcessingSubmit and
                                // the other redirect.
                                tempDocumentCollection = UCDocumentCollection1.GetRowsFromDocumentGrid();
                                tempDocumentCollection = tempDocumentCollection.Where(a => a.Status == "O").ToList();
                                //BR030 Sub Task 2: Check for all the mandatory documents that are still in pending scan status for the related Permit Type
                                List<McsPermitDefDocDto> McsPermitDefDocDtoList = Service.odowServiceLocator.getMcsPermitDefDocService().getMcsPermitDefDocDtoMax(ODOWSettings.BaseJuris, datSuppl.PermitCode, datSuppl.PermitDefSeqNbr, datSuppl.SuppTypeInd);
                                McsPermitDefDocDtoList = McsPermitDefDocDtoList.Where(a => a.IsMandatory == Constants.YES).ToList();
                                var intersection = tempDocumentCollection.Where(a => McsPermitDefDocDtoList.Any(b => b.DocName == a.DocName)).ToList();
                            }

                            // The override errors are shown and also added to context.AppErrors,
                            // which the redirect branches below extend and pass on.
                            SetValidateMessage(overrrideErrors);
                            context.AppErrors.addAppErrors(overrrideErrors);

                            // The scan options and scan document list are refreshed before the
                            // page is redirected or shown again.
                            UCDocumentCollection1.changeScanOptions(UCDocumentCollection1);
                            UCDocumentCollection1.loadScanDocuments();

                            //BR001 BR003
                            if (workFlowReturn)
                            {
                                // Internal users with a workflow return go to the PermitQueue menu
                                // page. Each query value is passed through getWelvidexEncrypted
                                // and then URL-encoded. userType comes from the user who created
                                // the supplement.
                                if (context.IsInternal)
                                {
                                    OdowTabAction odowtabAction = new OdowTabAction();
                                    string redirectPage = odowtabAction.GotoMenu("PermitQueue");
                                    MvUserDto createUserDto = GenServiceFactory.getMvUserService().getMvUserDto(datSuppl.CreateUserId);
                                    Response.Redirect(redirectPage + "?accountNbr=" + Server.UrlEncode(ServiceUtil.getWelvidexEncrypted(datSuppl.AccountNbr + string.Empty)) +
                                        "&applNbr=" + Server.UrlEncode(ServiceUtil.getWelvidexEncrypted(datSuppl.ApplicationNbr + string.Empty)) +
                                        "&queueId=" + Server.UrlEncode(ServiceUtil.getWelvidexEncrypted(context.QueueId + string.Empty)) +
                                        "&permitCd=" + Server.UrlEncode(ServiceUtil.getWelvidexEncrypted(context.PermitCd + string.Empty)) +
                                        "&userType=" + Server.UrlEncode(ServiceUtil.getWelvidexEncrypted(createUserDto.UserType + string.Empty)) +
                                        "&permitAppStatus=" + Server.UrlEncode(ServiceUtil.getWelvidexEncrypted(permit.PermitAppStatus + string.Empty)));
                                }
                                else
                                {
                                    // External users with open documents see each context error
                                    // tagged with the billing screen label in parentheses. The
                                    // Session flags tell WebProcessingSubmit the request came from
                                    // billing and whether it is eligible for the queue.
                                    // Response.Redirect with one argument ends the response.
                                    if (tempDocumentCollection.Count > 0) {
                                        AppErrors tempErrors = new AppErrors();
                                        tempErrors = context.AppErrors;
                                        if (tempErrors != null) {
                                            if (tempErrors.IrpError != null)
                                            {
                                                foreach (AppError appError in tempErrors.IrpError)
                                                {
                                                    appError.Message += " (" + Resources.Text.lblForBillingScreen + ")";
                                                }
                                            }
                                        }

                                        context.AppErrors = tempErrors;

                                        Session["IsFromBilling"] = Constants.YES;
                                        Session["IsEligibleForQueue"] = workFlowReturn ? Constants.YES : Constants.NO;
                                        Response.Redirect("~/WebProcess/WebProcessingSubmit.aspx");
                                    }
                                    else
                                    {
                                        // With no open documents, GEN4266 is added to the context
                                        // errors before the redirect to the main menu.
                                        context.AppErrors.addAppError(UtilSettings.ApplicationMessages("GEN4266"));
                                        PageControllerForPermit.redirectToPage(ServiceUtil.getWelvidexEncrypted("MainMenu"), false, false, true);
                                    }
                                }
                            }
                            else
                            {
                                if (context.IsInternal)
                                {
                                    // With no workflow return, internal users reload the same URL.
                                    // Passing false lets the current request finish instead of
                                    // ending it.
                                    Response.Redirect(Request.RawUrl, false);
                                }
                                else
                                {
                                    //BR030 Sub Task 2
                                    if (tempDocumentCollection.Count > 0)
                                    {
                                        // This mirrors the workflow-return branch, but
                                        // workFlowReturn is false here, so IsEligibleForQueue is
                                        // always set to NO.
                                        AppErrors tempErrors = new AppErrors();
                                        tempErrors = context.AppErrors;
                                        if (tempErrors != null)
                                        {
                                            if (tempErrors.IrpError != null)
                                            {
                                                foreach (AppError appError in tempErrors.IrpError)
                                                {
                                                    appError.Message += " (" + Resources.Text.lblForBillingScreen + ")";
                                                }
                                            }
                                        }

                                        context.AppErrors = tempErrors;

                                        Session["IsFromBilling"] = Constants.YES;
                                        Session["IsEligibleForQueue"] = workFlowReturn ? Constants.YES : Constants.NO;
                                        Response.Redirect("~/WebProcess/WebProcessingSubmit.aspx");
                                    }
                                    else
                                    {
                                        // External users with no open documents also reload the
                                        // same page without ending the request.
                                        Response.Redirect(Request.RawUrl, false);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
