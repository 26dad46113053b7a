/*
 * Code-behind for the billing page of a permit supplement. On the first request it reads the
 * permit keys from the session context, loads the permit, account and supplement, and fills
 * account, delivery, date-range, document, fee, credit and comment sections. It then enables or
 * hides controls by invoice state, IRP function, permit category and whether the user is internal.
 * Fee rows come from the applicant before invoicing and from stored supplement fees after it. On
 * every request, including postbacks, a supplement in state "O" gets its document rows matched
 * against attachment names held in the session, and Page_LoadComplete then sets the initial focus.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using WebApp.UserControl;
using PermitServiceLayer.ServiceLocator;
using PermitUICOutbound.ServiceLocator;
using GenServiceLayer.service;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitServiceLayer.Service;
using PermitServiceLayer.Util;
using GenUtil.Dto;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Dto.Enterprise;
using GenUtil.Dto.Phoenix;
using GenUtil.Dto.vo;
using PermitGenUtil.OO;
using PermitGenUtil.Util;
using PermitGenUtil.CustomExceptions;
using PermitServiceLayer.Exceptions;
using AjaxControlToolkit;
using Resources;
using GenOutBound.Service;
using PermitGenUtil.Util.IRP;
using GenUtil.Dto.Routing.VO;

namespace WebApp.Billing
{
    public partial class Billing : McsPage
    {
        #region events

        protected void Page_Load(object sender, EventArgs e)
        {
            // The title comes from resource text. The two registrations that follow make
            // ProceedBtn and btnUpload cause full postbacks under the AJAX script manager, which a
            // file upload control needs to send its file.
            setPageTitle(Text.ttlBilling);
            ((ScriptManager)Master.FindControl("ScriptManager1") as ToolkitScriptManager).RegisterPostBackControl(ProceedBtn);
            ((ScriptManager)Master.FindControl("ScriptManager1") as ToolkitScriptManager).RegisterPostBackControl(btnUpload);
            SessionContext context;
            // The session context carries the permit keys (account, permit code, year, supplement
            // sequence, supplement number, month) that every lookup on this page uses.
            context = ODOWSettings.SessionContext;

            // Web Forms does not keep event subscriptions between requests, so the tab click
            // handler is attached on every request, postbacks included.
            TransactTabMenu.TabClick += new PermitServiceLayer.Util.
                TabClickDelegate(TransactTabMenu_TabClick);

            // With the "W" approach the tab menu is hidden entirely; the tab actions near the end
            // of the first load still run against it.
            if (StringUtil.equalsIgnoreCase(ODOWSettings.SessionContext.AppApproach, "W"))
            {
                this.TransactTabMenu.Visible = false;
            }

            if (context != null && StringUtil.isNotEmpty(context.OpenDMSUrl))
            {
                // The DMS script is registered once and the URL is cleared at once, so later
                // postbacks do not open it again.
                ScriptManager.RegisterStartupScript(this.Page, Page.GetType(), "ScriptForDMS", context.OpenDMSUrl, true);
                context.OpenDMSUrl = null;
            }

            //Obtain OD Supplement
            ODSupplementDto supp = odowServiceLocator.getODSupplementService().getSupplement(context.Can,
                                                    context.PermitCd, context.PermitCcYy, context.PermitSupSeqNo,
                                                    context.SupplementNbr, context.PermitMm);
            // The supplement read just above sits outside this check because the attachment
            // matching at the end of Page_Load needs it on postbacks as well.
            if (!Page.IsPostBack)
            {
                //Load invoice details, documents and fill in other fields and widgets appropriately
                //based on Permit Extension Functions (HPT, RPT, CPT etc.)

                AppErrors rtnErrors = new AppErrors();

                //Load permit coversheet information
                ODPermitDto permitDto = odowServiceLocator.getPermitService()
                                        .getPermitDto(context.Can, context.getPermitCd(),
                                        (Int32)context.getPermitCcYy(), context.PermitSupSeqNo, context.PermitMm);
                // Errors queued in the session by an earlier page are copied into this page's
                // collection and then cleared, so SetValidateMessage shows them once.
                rtnErrors.addAppErrors(context.AppErrors);
                context.AppErrors.clear();
                // Pressing Enter inside MainPanel triggers Proceed.
                AppUtil.setDefaultButton(MainPanel, ProceedBtn);

                // Internal and external users get different help topics.
                String pageViewMode = context.IsInternal == true ? "Billing" : "BillingExternal  ";
                HelpUtil.setHelpLink(btnHelp, context, pageViewMode);

                // tabAction is used only after the page is filled, to work out the next location
                // and to show or hide tabs.
                OdowTabAction tabAction = new OdowTabAction();
                this.TransactTabMenu.Select("Billing", context.getIrpFunction());

                //Used if billing tab in IRP
                if (context.PermitCategory == ODOWConstants.PermitCategory.VCE)
                {
                    // For VCE the header gets the billing label as a prefix, and the permit labels
                    // and the report button switch to VCE wording.
                    lblRightHdr.Text = Text.lblBilling + " - "
                        + PermitServiceUtil.getPageHeader(context.getPermitCd().Trim(), context.PermitSeqNbr);
                    PermitTypLbl.Text = Text.lblVCEType;
                    PermitNoLbl.Text = Text.lblVceNo;
                    IssueReportBtn.Text = Text.lblDraftVCE;
                }
                else
                {
                    lblRightHdr.Text = PermitServiceUtil.getPageHeader(context.getPermitCd().Trim(), context.PermitSeqNbr);
                }

                // The keys are copied into locals and reused for the later supplement, attachment,
                // fee and credit lookups.
                Int32 can = context.PermitAccountNo;
                String permitCd = context.PermitCd;
                Int16 year = context.PermitCcYy;
                Int32 supplimentSeqNb = context.PermitSupSeqNo;
                Int16 suppNbr = context.getSupplementNbr();
                Int16 permitMonth = context.PermitMm;
                EntClientDto accountDto = PermitUICOutbound.Service.PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(can);
                ODSupplementDto oDSupplementDto = odowServiceLocator.getODSupplementService().
                     getSupplement(context.Can, context.PermitCd, context.PermitCcYy, context.PermitSupSeqNo, context.SupplementNbr, context.PermitMm);
                // All four fill steps depend on the account record; if it is missing, account,
                // permit and delivery details stay empty.
                if (accountDto != null)
                {
                    fillAccDetails(accountDto, oDSupplementDto);
                    fillPermitDetails(oDSupplementDto);
                    fillServiceLocationDdl();
                    fillPermitDeliveryDetails(accountDto, oDSupplementDto);
                }

                if (permitDto != null)
                {
                    // This runs after fillPermitDeliveryDetails, so the permit's service location
                    // replaces any pickup location that was taken from the account.
                    txtExcemptionCode.Text = permitDto.ExemptionCode;
                    ddlPickupLocation.SelectedValue = permitDto.SrvcLocation;

                    //Show Start and End Date for SVC Permits
                    if (context.PermitCategory == ODOWConstants.PermitCategory.SVC)
                    {
                        trStartEndDateSVC.Visible = true;
                        txtStartDate.Text = StringUtil.DateToString(StringUtil.ConvertToDateTime(permitDto.PermitEffDT));
                        // DateTime.MinValue marks an unset expiry date and is shown as an empty
                        // box.
                        txtEndDate.Text = permitDto.PermitExpDT == DateTime.MinValue ? string.Empty : StringUtil.DateToString(permitDto.PermitExpDT);
                    }
                }

                // For single trip permits the date ranges come from one of three sources, in this
                // order: ranges held in the session, dates saved on the permit (when an expiry
                // exists), or a default start date that the change handler extends.
                if (context.PermitCategory == ODOWConstants.PermitCategory.SINGLE)
                {
                    if (context.RestrictionRangeDates != null)
                    {
                        RestrictionRangeDatesVo restrictionRangeDatesVo = context.RestrictionRangeDates;
                        // Each visible date is mirrored into a hidden field. The BefOverride field
                        // stores the end with DateTimeToString, not DateToString, so it keeps the
                        // full original end value.
                        this.txtStartDate1.Text = StringUtil.DateToString(AppUtil.stringToDateTime(restrictionRangeDatesVo.StartDateList[0]));
                        this.hdfStartDate1.Value = this.txtStartDate1.Text;
                        this.txtEndDate1.Text = StringUtil.DateToString(AppUtil.stringToDateTime(restrictionRangeDatesVo.EndDateList[0]));
                        this.hdfEndDate1.Value = this.txtEndDate1.Text;
                        this.hdfEndDate1BefOverride.Value = StringUtil.DateTimeToString(AppUtil.stringToDateTime(restrictionRangeDatesVo.EndDateList[0]));
                        // StartDateList and EndDateList are read by the same index, as parallel
                        // lists. With a count of 2, ranges 1 and 2 are filled and range 3 stays
                        // blank.
                        if (restrictionRangeDatesVo.StartDateList.Count > 1)
                        {
                            this.txtStartDate2.Text = StringUtil.DateToString(AppUtil.stringToDateTime(restrictionRangeDatesVo.StartDateList[1]));
                            this.txtEndDate2.Text = StringUtil.DateToString(AppUtil.stringToDateTime(restrictionRangeDatesVo.EndDateList[1]));
                            this.hdfStartDate2.Value = this.txtStartDate2.Text;
                            this.hdfEndDate2.Value = this.txtEndDate2.Text;
                            this.hdfEndDate2BefOverride.Value = StringUtil.DateTimeToString(AppUtil.stringToDateTime(restrictionRangeDatesVo.EndDateList[1]));
                        }
                        if (restrictionRangeDatesVo.StartDateList.Count > 2)
                        {
                            this.txtStartDate3.Text = StringUtil.DateToString(AppUtil.stringToDateTime(restrictionRangeDatesVo.StartDateList[2]));
                            this.txtEndDate3.Text = StringUtil.DateToString(AppUtil.stringToDateTime(restrictionRangeDatesVo.EndDateList[2]));
                            this.hdfStartDate3.Value = this.txtStartDate3.Text;
                            this.hdfEndDate3.Value = this.txtEndDate3.Text;
                            this.hdfEndDate3BefOverride.Value = StringUtil.DateTimeToString(AppUtil.stringToDateTime(restrictionRangeDatesVo.EndDateList[2]));
                        }
                        doReadOnlyStartDateEndDate(context, permitDto);
                    }
                    else if (context.RestrictionRangeDates == null && permitDto.PermitExpDT != DateTime.MinValue)
                    {

                        // Saved permit dates are used only when the session holds no ranges. A
                        // second or third range is shown only when both its effective and expiry
                        // dates are set.
                        this.txtStartDate1.Text = StringUtil.DateToString(permitDto.PermitEffDT);
                        this.hdfStartDate1.Value = this.txtStartDate1.Text;
                        this.txtEndDate1.Text = StringUtil.DateToString(permitDto.PermitExpDT);
                        this.hdfEndDate1.Value = this.txtEndDate1.Text;
                        this.hdfEndDate1BefOverride.Value = StringUtil.DateTimeToString(permitDto.PermitExpDT);
                        if (permitDto.PermitEffDt2 != DateTime.MinValue && permitDto.PermitExpDt2 != DateTime.MinValue)
                        {
                            this.txtStartDate2.Text = StringUtil.DateToString(permitDto.PermitEffDt2);
                            this.txtEndDate2.Text = StringUtil.DateToString(permitDto.PermitExpDt2);
                            this.hdfStartDate2.Value = this.txtStartDate2.Text;
                            this.hdfEndDate2.Value = this.txtEndDate2.Text;
                            this.hdfEndDate2BefOverride.Value = StringUtil.DateTimeToString(permitDto.PermitExpDt2);
                        }
                        if (permitDto.PermitEffDt3 != DateTime.MinValue && permitDto.PermitExpDt3 != DateTime.MinValue)
                        {
                            this.txtStartDate3.Text = StringUtil.DateToString(permitDto.PermitEffDt3);
                            this.txtEndDate3.Text = StringUtil.DateToString(permitDto.PermitExpDt3);
                            this.hdfStartDate3.Value = this.txtStartDate3.Text;
                            this.hdfEndDate3.Value = this.txtEndDate3.Text;
                            this.hdfEndDate3BefOverride.Value = StringUtil.DateTimeToString(permitDto.PermitExpDt3);
                        }

                        doReadOnlyStartDateEndDate(context, permitDto);
                    }
                    else
                    {
                        // With no dates to restore, the duration panel is shown, the start date
                        // defaults to the permit's effective date, and the change handler is
                        // called directly with null arguments as if the user had typed it.
                        this.pnlSinglePermitDuration.Visible = true;
                        this.txtStartDate1.Text = StringUtil.DateToString(StringUtil.ConvertToDateTime(permitDto.PermitEffDT));
                        this.hdfStartDate1.Value = this.txtStartDate1.Text;
                        this.txtStartDate1_TextChanged(null, null);
                    }
                }
                else
                {
                    // Only single trip permits use the duration panel.
                    this.pnlSinglePermitDuration.Visible = false;
                }
                // The supplement is read again with the same keys; supplDto drives the document,
                // status and fee sections below.
                ODSupplementDto supplDto = odowServiceLocator.getODSupplementService().
                    getSupplement(can, permitCd, year, supplimentSeqNb, suppNbr, permitMonth);

                if (supplDto != null)
                {
                    //Obtain the documents collected to obtain the permit if any for view or modification.
                    UCDocumentCollection1.fill();
                    // Default documents are filled only when nothing has been collected yet and
                    // the supplement has no queue id (QueueId 0).
                    if(UCDocumentCollection1.GetRowsFromDocumentGrid().Count==0 && supplDto.QueueId == 0)
                    {
                        UCDocumentCollection1.fillDefault(supplDto);
                    }

                    List<McsPermitAttachmentsDto> list = odowServiceLocator.getODBillingService().getMcsPermitAttachmentsDtoBySuppliment
                      (can, year, permitCd, supplimentSeqNb, suppNbr, permitMonth);

                    // gvDocuments lists the attachments already stored for this supplement,
                    // separately from the collection control.
                    gvDocuments.DataSource = list;
                    gvDocuments.DataBind();

                    // Invoiced supplement: invoice status is loaded, Cancel Bill replaces Cancel,
                    // comments become view-only and scanning is disabled.
                    if (StringUtil.equalsIgnoreCaseOr(supplDto.getSuppStateInd(), "I"))
                    {
                        InvoicedStatus(can);
                        if (StringUtil.equalsIgnoreCase(supplDto.getSuppStateInd(), "I"))
                        {
                            CancelBillBtn.Visible = true;
                            btnCancel.Visible = false;
                            CommentView1.ViewMode = true;
                            UCDocumentCollection1.EnableDisableScan(false);
                        }
                        else
                        {
                            CancelBillBtn.Visible = false;
                            btnCancel.Visible = true;
                            CommentView1.ViewMode = false;
                            UCDocumentCollection1.EnableDisableScan(true);
                        }
                        if (context.PermitCategory == ODOWConstants.PermitCategory.SVC)
                        {
                            this.trStartEndDateSVC.Visible = true;
                        }
                        // After invoicing, Proceed and Add to Cart stay usable only when the
                        // permit application status is "A" or "NS".
                        if (!StringUtil.equalsIgnoreCaseOr(permitDto.PermitAppStatus,"A", "NS"))
                        {
                            ProceedBtn.Enabled = false;
                            btnAddToCart.Enabled = false;
                        }
                    }
                    else if (StringUtil.equalsIgnoreCase(context.getIrpFunction(), "DocumentTracking"))
                    {
                        // Document tracking locks every field through enableAll(false), then turns
                        // Proceed and Add to Cart back on so the user can still go forward.
                        enableAll(false);
                        if (context.PermitCategory == ODOWConstants.PermitCategory.SVC)
                        {
                            txtStartDate_TextChanged(new object(), new EventArgs());
                        }
                        ProceedBtn.Enabled = true;
                        btnAddToCart.Enabled = true;
                    }
                    else
                    {
                        // An editable supplement that is not invoiced and not in document
                        // tracking: the start date handler recomputes dependent dates.
                        OtherStatus();
                        txtStartDate_TextChanged(new object(), new EventArgs());
                        // For HPT or RPT, or for an application already at status "A", the first
                        // start date cannot be edited.
                        if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, "HPT", "RPT") || permitDto.PermitAppStatus == "A")
                        {
                            this.txtStartDate1.ReadOnly = true;
                        }
                        ProceedBtn.Enabled = true;
                        btnAddToCart.Enabled = true;
                    }
                }

                if (
                    StringUtil.equalsIgnoreCaseOr(context.PermitCategory, ODOWConstants.PermitCategory.ANNUAL,
                    ODOWConstants.PermitCategory.SINGLE,
                    ODOWConstants.PermitCategory.VCE, ODOWConstants.PermitCategory.PROJECT,
                    ODOWConstants.PermitCategory.SVC,
                    ODOWConstants.PermitCategory.CERTIFICATE))
                {
                    // These categories get the billing page setup and the asynchronous fill, both
                    // driven by the supplement record.
                    setToBillingPage(context, supplDto);
                    asynchronousFill(supplDto);
                }

                //TO display validation alert
                if (context.IrpMessage != null && context.IrpMessage != "")
                {
                    // The IRP message is shown through the custom validator and cleared from the
                    // session so it appears only once.
                    CustomValidatorBilling.ErrorMessage = context.IrpMessage;
                    CustomValidatorBilling.IsValid = false;
                    context.IrpMessage = null;
                }
                // Before invoicing, fees come from the applicant. After invoicing they come from
                // stored supplement fees, so the grid shows exactly what was billed.
                if (supplDto != null)
                {
                    //Fill grid with applicant fees and invoiced fees.
                    if (!StringUtil.equalsIgnoreCaseOr(supplDto.getSuppStateInd(), "I"))
                    {
                        //if permit is not invoiced yet, obtain fees from applicant directly to show the amount for invoice.
                        fillFeeDetailsGrid(context);
                    }
                    else
                    {
                        //if permit is invoiced, obtain fees from supplement fees to show the amount for invoice.
                        List<ODSuppFeeDto> invoiceFeeDetails = odowServiceLocator.getODSupplementFeeService().
                                                getSupplementFeeList(can, permitCd, year, supplimentSeqNb, suppNbr, permitMonth);
                        // Rows of fee type "ADJ" are dropped from the grid; the adjustment is
                        // shown in the manual adjustment box, taken from the invoice.
                        invoiceFeeDetails = invoiceFeeDetails.Where(a => a.Adm_FeeType != "ADJ").ToList();
                        EntInvoiceDto invoiceDto = GenServiceLayer.service.GenServiceFactory.getEntInvoiceService().fetchInvDtls(supplDto.InvoiceNbr);
                        // An adjustment whose default string form is "0.00" shows as blank; any
                        // other amount is formatted with two decimals. The mirrored hidden field
                        // keeps the same text.
                        txtManualAdjAmt.Text = invoiceDto.InvoiceAdjAmtCad.ToString() == "0.00" ? "" :invoiceDto.InvoiceAdjAmtCad.ToString("0.00");
                        hfManualAdjAmt.Value = txtManualAdjAmt.Text;
                        txtManualAdjAmt.ReadOnly = true;
                        int identicalPermits = 0;
                        // CPT leaves identicalPermits at 0. Other functions take the permit's
                        // count, with 0 treated as 1.
                        if (permitDto != null && !StringUtil.equalsIgnoreCaseOr(context.IrpFunction.ToUpper().Trim(), "CPT"))
                        {
                            identicalPermits = permitDto.IdenticalPermits == 0 ? 1 : permitDto.IdenticalPermits;
                        }
                        foreach (ODSuppFeeDto dto in invoiceFeeDetails)
                        {

                            // Fee descriptions are looked up by trimmed fee type code in the
                            // user's language. If no definition exists, the row keeps its current
                            // description.
                            CdPermitFeeTypeDto cdPermitFeeTypeDto = odowServiceLocator.getPermitDefFeeService().getCdPermitFeeTypeDto(dto.getAdm_FeeType().Trim());

                            if (cdPermitFeeTypeDto != null)
                            {
                                if (StringUtil.equalsIgnoreCase(context.UserLanguagePref, Constants.LanguagePreferences.FRENCH))
                                {
                                    dto.setFeeDescription(cdPermitFeeTypeDto.FeeDescF);
                                }
                                else
                                {
                                    dto.setFeeDescription(cdPermitFeeTypeDto.FeeDescE);
                                }
                            }

                            // Only a waiver flag of exactly "Y" after trimming sets the waive
                            // flag; other values leave it as it was.
                            if (dto.getWaiverF().Trim().Equals("Y"))
                            {
                                dto.setWaiveFlag(true);
                            }
                            // Every row gets at least 1. For example, a permit with
                            // IdenticalPermits 3 under RPT gives each row 3, while under CPT each
                            // row gets 1.
                            dto.IdenticalPermits = identicalPermits == 0 ? 1 : identicalPermits;

                        }

                        // Totals are counted over the filtered list, so "ADJ" rows are not
                        // included.
                        countTotalFees(invoiceFeeDetails);
                        if (context.IrpFunction.ToUpper().Trim() == "CPT".ToUpper())
                        {
                            // The CPT cancellation check reads whatever TotalDueTxt holds at this
                            // point; an empty box counts as 0.
                            validateCancellation(context, Convert.ToDecimal(TotalDueTxt.Text.Trim().Equals(string.Empty) ? "0" : TotalDueTxt.Text.Trim()));
                        }
                        FeeDetailsGrid.DataSource = invoiceFeeDetails;
                        FeeDetailsGrid.DataBind();
                        // An invoiced fee grid and its electronic delivery type are read-only.
                        FeeDetailsGrid.Enabled = false;
                        ElecDelDdl.Enabled = false;
                    }
                }

                bool flow = StringUtil.equalsIgnoreCase(context.AppApproach, "W");
                String key = "Billing";
                // The next location is worked out for the "Billing" key first, then tab actions
                // are set and applied to the menu; ToProgram records this page as the current
                // program.
                tabAction.GetNextLocation(context, key);
                tabAction.setTabAction(context);
                tabAction.DoShowHide(this.TransactTabMenu, context);
                context.ToProgram = "Billing";


                List<Utility.Standard.Dto.Enterprise.MvCustCrEscrowDto> storedCredits = new List<Utility.Standard.Dto.Enterprise.MvCustCrEscrowDto>();
                //store credits for which cd_pymt_method value = OO(OD Online)                
                List<string> paymentMethodList = new List<string>();
                List<string> crTypeList = new List<string>();
                List<Int32> crSubTypeList = new List<Int32>();
                // Stored credit is looked up with payment method "CIOSC", credit type "O/O", no
                // subtypes and the available status. The first returned entry's current amount is
                // shown, or "0.00" if there is none.
                paymentMethodList.Add("CIOSC");//crTypeCd
                crTypeList.Add("O/O");
                storedCredits = PermitUICOutbound.Service.PermitUICFactory.getENTPaymentService().getMaxAvailableProcessedCustCrEscrowDtoList(can, crTypeList, crSubTypeList, paymentMethodList, Constants.paymentStatusInd.AVIALABLE, true);
                if (storedCredits.Count > 0)
                {
                    txtStoredCreditBal.Text = StringUtil.amtToString(storedCredits[0].CrAmtCur);
                }
                else
                {
                    txtStoredCreditBal.Text = "0.00";
                }

                List<Utility.Standard.Dto.Enterprise.MvCustCrEscrowDto> prepaidCredits = new List<Utility.Standard.Dto.Enterprise.MvCustCrEscrowDto>();
               
                List<string> paymentMethodList1 = new List<string>();
                // The prepaid balance reuses crTypeList and crSubTypeList from the stored credit
                // query but uses payment method "CIOPR".
                paymentMethodList1.Add("CIOPR");
                crTypeList.Add("O/O");
                prepaidCredits = PermitUICOutbound.Service.PermitUICFactory.getENTPaymentService().getMaxAvailableProcessedCustCrEscrowDtoList(can, crTypeList, crSubTypeList, paymentMethodList1, Constants.paymentStatusInd.AVIALABLE, true);
                if (prepaidCredits.Count > 0)
                {
                    txtPrepaidBalance.Text = StringUtil.amtToString(prepaidCredits[0].CrAmtCur);
                }
                else
                {
                    txtPrepaidBalance.Text = "0.00";
                }

                //Show Start and End Date for SVC Projects
                if (context.IrpFunction.ToUpper().Equals("RWC") && context.PermitCategory.Equals(ODOWConstants.PermitCategory.PROJECT))
                {
                    // RWC on a project permit shows the start and end date row with values from
                    // the permit, and both boxes read-only.
                    trStartEndDateSVC.Visible = true;
                    txtStartDate.Text = StringUtil.DateToString(StringUtil.ConvertToDateTime(permitDto.PermitEffDT));
                    txtEndDate.Text = StringUtil.DateToString(permitDto.PermitExpDT);
                    txtEndDate.ReadOnly = true;
                    txtStartDate.ReadOnly = true;
                    if (supplDto.getSuppStateInd().Equals("I"))
                    {
                        txtEndDate.ReadOnly = true;
                    }
                }


                // The comments shown are those saved under the "BILLING" section for this
                // supplement's keys.
                List<CommentDtoVO> listCommt = GenServiceLayer.service.GenServiceFactory.getCommentService().getCommentVOList(supplDto.AccountNbr, (int)supplDto.PermitYear, supplDto.getSupplimentSeqNbr(), (int)supplDto.SuppNbr, supplDto.PermitNbr, supplDto.PermitCode, "BILLING", supplDto.PermitMm);
                CommentView1.FillDataSource = listCommt;
                CommentView1.DataBind();

                // Add Net Amt Due in the Bill page for Resource Permits
                if (context.IrpFunction.Trim().ToUpper().Equals("CPT"))
                {
                    // The net amount due row is shown only for CPT.
                    trCredNetAmtDue.Visible = true;
                }

                if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction.ToUpper().Trim(), "CPT".ToUpper(), "HPT".ToUpper()))
                {
                    // CPT and HPT cannot upload payment attachments.
                    fuPmtAtt.Enabled = false;
                    btnUpload.Enabled = false;
                }

                if (!context.IsInternal)
                {
                    // External users get the GEN4177 and GEN4178 messages for self-issuing single
                    // trip permit codes, and for annual permits whose definition property 120 is
                    // set to yes.
                    if (!context.IsInternal && StringUtil.equalsIgnoreCaseOr(context.PermitCd, ODOWConstants.SELF_ISSUING_SINGLE_TRIP_PERMITS))
                    {
                        rtnErrors.addAppError(IrpSettings.ApplicationMessages("GEN4177"));
                        rtnErrors.addAppError(IrpSettings.ApplicationMessages("GEN4178"));
                    }
                  
                    if (StringUtil.equalsIgnoreCase(context.PermitCategory, ODOWConstants.PermitCategory.ANNUAL))
                    {
                        CdPermitDefinitionDto cdPermitDefinitionDto = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.getPermitCd(), 120, context.PermitSeqNbr);
                        if (cdPermitDefinitionDto != null && StringUtil.equalsIgnoreCase(cdPermitDefinitionDto.getPropertyValue(), Constants.YES))
                        {
                            rtnErrors.addAppError(IrpSettings.ApplicationMessages("GEN4177"));
                            rtnErrors.addAppError(IrpSettings.ApplicationMessages("GEN4178"));
                        }
                    }

                    // External users then have the controls for internal users hidden.
                    doForExternalUser(context);
                }

                // Errors gathered during the load, including those carried over from the session,
                // are shown here.
                SetValidateMessage(rtnErrors);

                if (!StringUtil.equalsIgnoreCaseOr(context.getIrpFunction(), "HPT", "CPT"))
                {
                    // The issue report button is shown for every function except HPT and CPT.
                    IssueReportBtn.Visible = true;
                }
            }
            // This runs on every request. For a supplement in state "O", the session maps document
            // names to reference numbers as strings. For example, an entry "Insurance" -> "1234"
            // marks the Insurance row "C" with reference 1234. Convert.ToInt32 throws if a value
            // is not numeric.
            if (supp.getSuppStateInd().Equals("O"))
            {
                Dictionary<String, String> attachments = null;
                attachments = context.getDocumentNameArray();
                List<McsPermitDefDocDtoVo> mcsPermitDefDocDtoVolist = UCDocumentCollection1.GetRowsFromDocumentGrid();
                if (attachments != null && mcsPermitDefDocDtoVolist.Count > 0)
                {
                    foreach (McsPermitDefDocDtoVo mcsPermitDefDocDtoVo in mcsPermitDefDocDtoVolist)
                    {
                        if (attachments.ContainsKey(mcsPermitDefDocDtoVo.DocName))
                        {
                            mcsPermitDefDocDtoVo.Status = "C";
                            mcsPermitDefDocDtoVo.DocumentRefNo = Convert.ToInt32(attachments[mcsPermitDefDocDtoVo.DocName]);
                        }
                    }
                    // The grid is refilled with the updated rows only when there was something to
                    // match against.
                    UCDocumentCollection1.fill(mcsPermitDefDocDtoVolist);
                }
            }

        }

        /// <summary>
        /// Hides the controls meant for internal users: the last fee grid column, the invoice
        /// button, manual adjustment, payment attachment panels and billing date. It also calls
        /// both doForExternalUser overloads on the document control.
        /// </summary>
        private void doForExternalUser(SessionContext context)
        {

            // Whatever column comes last in the fee grid is hidden, so this depends on the column
            // order in the markup.
            this.FeeDetailsGrid.Columns[this.FeeDetailsGrid.Columns.Count - 1].Visible = false;
            this.UCDocumentCollection1.doForExternalUser(context);
            this.invoiceBtn.Visible = false;
            if (context.PermitCategory.Equals(ODOWConstants.PermitCategory.VCE))
            {
                this.IssueReportBtn.Visible = false;
            }
            this.lblManualAdjAmt.Visible = false;
            this.lblManAjdCol.Visible = false;
            this.txtManualAdjAmt.Visible = false;
            this.pnlPmtAttUploadHdr.Visible = false;
            this.pnlpmtAttUpload.Visible = false;
            this.lblBillingDt.Visible = false;
            this.lblBillingDtCol.Visible = false;
            this.billingDtTxt.Visible = false;
            this.UCDocumentCollection1.doForExternalUser();
        }

        /// <summary>
        /// Runs after all control events on every request, reading the supplement again from the
        /// session keys.
        /// </summary>
        protected void Page_LoadComplete(object sender, EventArgs e)
        {
            SessionContext ctxt;
            ctxt = UtilSettings.SessionContext;
            if (odowServiceLocator.getODSupplementService().
                getSupplement(ctxt.PermitAccountNo, ctxt.PermitCd, ctxt.PermitCcYy,
                ctxt.PermitSupSeqNo, ctxt.SupplementNbr, ctxt.PermitMm).SuppStateInd == "I")
            {
                //Activities to be done if the supplement is invoiced
                ProceedBtn.Focus();
            }
            else
            {
                if (UtilSettings.SessionContext.PermitCategory == ODOWConstants.PermitCategory.SINGLE)
                {
                    //Sets the focus to the input permit number textbox
                    ((TextBox)Master.FindControl("uxFocusField")).Text = this.PermitNoTxt.ClientID;
                }
            }
        }
        #endregion events

        #region methods

        /// <summary>
        /// Fills delivery method and type, then courier and pickup defaults from the account.
        /// Page_Load calls it after the account lookup succeeds.
        /// </summary>
        private void fillPermitDeliveryDetails(EntClientDto entClientDto, ODSupplementDto oDSupplementDto)
        {
            SessionContext context = UtilSettings.SessionContext;
            List<CodeTableDto> deliveryMethods = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getAllCodeTable("ODELVMTH");
            AppUtil.fillDropdownlistWithoutCode(ddlDeliveryMethod, deliveryMethods, false, true);
            // "E" is only a default. fillElectricDeliveryType may switch it to "P", and the
            // selection handler runs afterwards so it sees the final value.
            ddlDeliveryMethod.SelectedValue = "E";
            fillElectricDeliveryType(context, oDSupplementDto);
            ddlDeliveryMethod_SelectedIndexChanged(new object(), new EventArgs());
            ODAccountDto accountDto = PermitServiceLayer.Service.odowServiceLocator.getAccountService().getODAccountDtoByAccountNbr(entClientDto.can);
            if (accountDto != null)
            {
                // A blank service location on the account leaves the pickup selection as it was;
                // Page_Load then applies the permit's own location.
                if (accountDto.ServiceLocation.Trim() != "")
                {
                    ddlPickupLocation.SelectedValue = accountDto.ServiceLocation;
                }
                PhoneFaxForm phoneFaxForm = new PhoneFaxForm(accountDto.CourierPh);
                txtCourierName.Text = accountDto.CourierN.Trim();
                txtCourAccountNo.Text = accountDto.CourierAcctNbr.Trim();
                // Phone and extension are copied only when the stored phone is exactly 10
                // characters long, measured before trimming.
                if (accountDto.CourierPh.Length == 10)
                {
                    txtCourPhNo.Text = accountDto.CourierPh.Trim();
                    txtCourExt.Text = accountDto.CourierPhExt;
                }
            }
        }

        /// <summary>
        /// Builds the delivery type list from code table DELTYPE plus a manual mailing entry "M",
        /// whose English and French text comes from resources read in en-US and fr-FR. It then
        /// picks a default according to permit definition property 136 (for CPR) or 104
        /// (otherwise).
        /// </summary>
        private void fillElectricDeliveryType(SessionContext context, ODSupplementDto oDSupplementDto)
        {
            CultureInfo frenchCulture = new CultureInfo("fr-FR");
            CultureInfo englishCulture = new CultureInfo("en-US");

            List<CodeTableDto> electricDeliveryTypes = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getAllCodeTable("DELTYPE");
            CodeTableDto manuCodeTableDto = new CodeTableDto();

            manuCodeTableDto.TableCode = "M";
            manuCodeTableDto.TableE = AppUtil.getResource
                (AppUtil.ResourceKeys.DELIVERY_TYPE_MANUAL_MAILING, englishCulture);
            manuCodeTableDto.TableF = AppUtil.getResource
                (AppUtil.ResourceKeys.DELIVERY_TYPE_MANUAL_MAILING, frenchCulture);

            manuCodeTableDto.TableName = "DELTYPE";
            // The "M" entry is added in code, so it is available even though the code table does
            // not supply it.
            electricDeliveryTypes.Add(manuCodeTableDto);

            CdPermitDefinitionDto exemptionDto = null;
            if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, "CPR"))
            {
                exemptionDto = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.getPermitCd(), 136, context.PermitSeqNbr);
            }
            else
            {
                exemptionDto = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.getPermitCd(), 104, context.PermitSeqNbr);
            }

            // A definition set to yes forces delivery method "P". External users lose the delivery
            // type controls, and unless the supplement is a fleet permit their list is cut down to
            // "P".
            if (exemptionDto != null && StringUtil.equalsIgnoreCase(exemptionDto.getPropertyValue(), Constants.YES))
            {
                ddlDeliveryMethod.SelectedValue = "P";
                if (!context.IsInternal)
                {
                    EDelTypeLbl.Visible = false;
                    lblEDelTypeCol.Visible = false;
                    ElecDelDdl.Visible = false;
                }
                if (!context.IsInternal && oDSupplementDto.FleetPermitF != Constants.YES)
                {
                    electricDeliveryTypes = electricDeliveryTypes.Where(a => a.TableCode == "P").ToList();
                }
            }

            AppUtil.fillDropdownlistWithoutCode(ElecDelDdl, electricDeliveryTypes, false, true);

            if (context.IsInternal || (!context.IsInternal && exemptionDto == null))
            {
                // Internal users, and external users with no definition, get the list refilled
                // through getFillDeliverTypes.
                GenUtil.Util.AppUtil.getFillDeliverTypes(ElecDelDdl, electricDeliveryTypes, false, true, false);
            }

            // "M" is chosen for internal users with no definition, and for any fleet permit. The
            // early return also skips the disabling below, so an external user with a fleet permit
            // keeps both dropdowns enabled.
            if ((context.IsInternal && exemptionDto == null) || oDSupplementDto.FleetPermitF == Constants.YES)
            {
                ElecDelDdl.SelectedValue = "M";
                return;
            }
            else if (context.IsInternal && exemptionDto != null)
            {
                // Internal user with a definition: "P" when its value is yes, otherwise "M". For
                // example, a value of "N" selects "M".
                if (StringUtil.equalsIgnoreCase(exemptionDto.getPropertyValue(), Constants.YES))
                {
                    ElecDelDdl.SelectedValue = "P";
                }
                else
                {
                    ElecDelDdl.SelectedValue = "M";
                }
            }
            else
            {
                ElecDelDdl.SelectedValue = "M";
            }
            if (!context.IsInternal)
            {
                // External users cannot change the delivery method or type.
                ElecDelDdl.Enabled = false;
                ddlDeliveryMethod.Enabled = false;
            }
        }
        #endregion methods
    }
}
