/*
 * Turns the billing page's fee grid, manual adjustment and delivery choices into a stored invoice
 * and supplement billing for the permit held in the session context. generateBilling is the
 * driver. It first calls convertToODSupplementFeeDto, which also rewrites TotalDueTxt. It then
 * calls convertToODSupplementDto and convertToEntInvoiceDto, which both read that rewritten total.
 * The inserts, work-queue entry, web-processing status and office notification all run in one
 * TransactionScope. Work-queue e-mail and the session values for the pre-payment step are set only
 * after that scope completes.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Security.Cryptography.X509Certificates;
using System.Transactions;
using System.Web;
using GenServiceLayer.service;
using Microsoft.SqlServer.Server;
using PermitGenUtil.presentation;
using GenUtil.dto;
using GenUtil.Dto;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.FormModels;
using GenUtil.Dto.OO.Vo;
using PermitServiceLayer.Service;
using GenUtil.Dto.Phoenix;
using PermitGenUtil;
using GenUtil.Dto.vo;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitUIC.DBUtility.ODOW;
using Odgenstlis;
using GenUtil;
using System.IO;
using GenUtil.Hibernate;
using PermitGenUtil.presentation;
using GenUtil.account;
using PermitServiceLayer.Email.Dto;
using PermitServiceLayer.Service;
using System.Web.Caching;
using System.Security.Policy;
using GenServiceLayer;
using static WebApp.Util.OO.ODOWUtil;
using GenServiceLayer.service;
using GenUtil.Util.OO;
using GenUtil.Dto.OO;
using PermitServiceLayer;
using PermitServiceLayer.Service;
using PermitServiceLayer.Util;
using PermitServiceLayer.Util.OO;
using PermitGenUtil.presentation;
using PermitServiceLayer.Program.DSA;


#endregion

namespace WebApp.Billing
{
    public partial class Billing : GenUtil.Util.McsPage
    {
        /// <summary>
        /// Does nothing when the session function is MonthlyPaymentSearch; otherwise bills the
        /// permit identified by the account, permit code, year, month, supplement sequence and
        /// supplement number read from irpSessionContext.
        /// </summary>
        private void generateBilling(SessionContext irpSessionContext, string userId, ODPermitDto odPermitDto, bool IsEligibleForQueue, WorkflowParamVo workflowParamVo, List<McsWorkQueueReasonsDto> mcsWorkQueueReasonsDtos , bool QueueHoldDays_F)
        {
            SessionContext sessionContext = UtilSettings.SessionContext;
            DateTime timestamp = DateTime.Now;
            int num = irpSessionContext.getPermitAccountNo();
            string permitCd = irpSessionContext.getPermitCd();
            short permitCcYy = irpSessionContext.getPermitCcYy();
            short permitMm = irpSessionContext.PermitMm;
            short supplementNbr = irpSessionContext.getSupplementNbr();
            string phoenixInvoiceNo = "";
            int permitSupSeqNo = irpSessionContext.getPermitSupSeqNo();
            PrePaymentResponseDto prePaymentResponse = new PrePaymentResponseDto();
            if (!(irpSessionContext.getIrpFunction() == "MonthlyPaymentSearch"))
            {
                // Attachments with AttachmentId 0 are moved from the temporary PDF folder into the
                // permanent one under a name suffixed with the application number, e.g. report.pdf
                // with ApplNbr 123 becomes report_123.pdf.
                List<McsPermitAttachmentsDto> fileList = GetFileList(false);
                foreach (McsPermitAttachmentsDto item in fileList)
                {
                    if (item.AttachmentId == 0)
                    {
                        FileInfo fileInfo = null;
                        fileInfo = new FileInfo(item.AttachmentName);
                        string fileName = ODOWConstants.ReportFolderPath.Permit.ApplicationFromPdfTempPath + item.AttachmentName.Replace(fileInfo.Extension, string.Empty) + "_" + sessionContext.ApplNbr + fileInfo.Extension;
                        string text = ODOWConstants.ReportFolderPath.Permit.ApplicationFromPdfPath + item.AttachmentName.Replace(fileInfo.Extension, string.Empty) + "_" + sessionContext.ApplNbr + fileInfo.Extension;
                        FileInfo fileInfo2 = new FileInfo(fileName);
                        // When the temporary file is absent, the continue skips this item
                        // entirely, so its permit keys below are not stamped either.
                        if (!fileInfo2.Exists)
                        {
                            continue;
                        }
                        // Any file already at the target path is deleted first, because
                        // FileInfo.MoveTo throws if the destination exists.
                        FileInfo fileInfo3 = new FileInfo(text);
                        if (fileInfo3.Exists)
                        {
                            fileInfo3.Delete();
                        }
                        if (!Directory.Exists(ODOWConstants.ReportFolderPath.Permit.ApplicationFromPdfPath))
                        {
                            Directory.CreateDirectory(ODOWConstants.ReportFolderPath.Permit.ApplicationFromPdfPath);
                        }
                        fileInfo2.MoveTo(text);
                    }
                    // Stamps each attachment with the permit keys so insertBilling can store it
                    // against this supplement.
                    item.AccountNbr = irpSessionContext.getPermitAccountNo();
                    item.PermitCcyy = irpSessionContext.PermitCcYy;
                    item.PermitCd = irpSessionContext.PermitCd;
                    item.SeqNbr = irpSessionContext.PermitSupSeqNo;
                    item.SupNbr = irpSessionContext.SupplementNbr;
                    item.PermitMm = irpSessionContext.PermitMm;
                }
                // Must run before anything that reads TotalDueTxt: this call overwrites the box
                // with the sum of the grid's fees, and validateCancellation,
                // convertToODSupplementDto and convertToEntInvoiceDto all read it afterwards.
                List<ODSuppFeeDto> ELE = convertToODSupplementFeeDto(irpSessionContext, userId);
                decimal taxFee = ELE.Where((ODSuppFeeDto a) => a.FeeType.ToUpper().Trim() == "HI" || a.FeeType.ToUpper().Trim() == "PS").Select((ODSuppFeeDto a) => a.Adm_FeeAmount).Sum();
                ELE.Where((ODSuppFeeDto a) => !(a.FeeType.ToUpper().Trim() == "HI") && !(a.FeeType.ToUpper().Trim() == "PS")).Select((ODSuppFeeDto a) => a.Adm_FeeAmount).Sum();
                // Each fee row whose admin fee type is ELE is priced again here, after TotalDueTxt
                // was computed, so the box still shows the grid's amount for these rows. The
                // original amount comes from GetInitialFeeFee. The charged amount depends on the
                // function: RNW and CPT use their own calculators, and RWC uses the renewal fee
                // only when renewal is available. Any other function uses calculateInitialFee.
                ELE.Where((ODSuppFeeDto a) => a.Adm_FeeType.ToUpper().Trim().Equals("ELE")).ToList().ForEach(delegate (ODSuppFeeDto a)
                {
                    OdFeeCalculationService odFeeCalculationService = new OdFeeCalculationService();
                    Decimal num15 = odFeeCalculationService.GetInitialFeeFee(irpSessionContext.getIrpFunction(), odPermitDto.EtermCreditType, odPermitDto.EtermApprovedDays);
                    a.setOri_FeeAmount(num15);
                    decimal adm_FeeAmount = Decimal.Zero;
                    if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "RNW"))
                    {
                        adm_FeeAmount = odFeeCalculationService.calculateRenewalElectronicPermitFee(odPermitDto);
                    }
                    else if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "CPT"))
                    {
                        adm_FeeAmount = odFeeCalculationService.CalculateCOCElectronicPermitFee(odPermitDto);
                    }
                    else if (irpSessionContext.IrpFunction.ToUpper().Equals("RWC"))
                    {
                        // For RWC without renewal availability, adm_FeeAmount keeps its
                        // Decimal.Zero start value, so the ELE row is charged 0.
                        if (odFeeCalculationService.checkPermitRenewalAvailability(odPermitDto))
                        {
                            adm_FeeAmount = odFeeCalculationService.calculateRenewalElectronicPermitFee(odPermitDto);
                        }
                        else
                        {
                            a.setOri_FeeAmount(num15);
                        }
                    }
                    else
                    {
                        adm_FeeAmount = odFeeCalculationService.calculateInitialFee(irpSessionContext.getIrpFunction(), odPermitDto.EtermCreditType, odPermitDto.EtermApprovedDays);
                    }
                    a.setAdm_FeeAmount(adm_FeeAmount);
                });
                // For cancellations the total due is validated first; a blank box is passed as 0.
                if (irpSessionContext.IrpFunction.ToUpper().Trim() == "CPT".ToUpper())
                {
                    validateCancellation(irpSessionContext, Convert.ToDecimal((TotalDueTxt.Text.Trim().Equals(string.Empty)) ? "0" : TotalDueTxt.Text.Trim()));
                }
                ODSupplementDto oDSupplementDto = convertToODSupplementDto(irpSessionContext, userId.Trim().ToUpper());
                EntInvoiceDto odInvoice = convertToEntInvoiceDto(irpSessionContext, oDSupplementDto);
                ODAccountDto oDAccountDto = PermitServiceLayer.Service.odowServiceLocator.getAccountService().getODAccountDtoByAccountNbr(num);
                // Comments and the collected-document dictionary come from the page's user
                // controls and are converted into document and document-relation DTOs for
                // insertBilling.
                List<CommentDtoVO> commentList = CommentView1.getCommentList();
                Dictionary<string, string> docDic = UCDocumentCollection1.getDocDic();
                List<McsDocumentDto> mcsDocumentDtoList = converttoMcsDocumentDto(docDic);
                List<McsDocumentRelCparsDto> mcsDocumentRelCparsDtoList = converttoMcsDocRelCparsDtoList(irpSessionContext, docDic);
                // The CPT total starts from the net amount due set in convertToODSupplementDto.
                // The CS, VOS and VO fees are added to it, and the manual adjustment goes onto the
                // invoice once, not scaled.
                if (oDSupplementDto.SuppTypeInd == "CPT")
                {
                    oDSupplementDto.AdminFeeAmount = oDSupplementDto.AdminFeeAmount + Convert.ToDouble(ELE.Where((ODSuppFeeDto a) => a.FeeType.ToUpper().Trim() == "CS" || a.FeeType.ToUpper().Trim() == "VOS" || a.FeeType.ToUpper().Trim() == "VO").Select((ODSuppFeeDto a) => a.Adm_FeeAmount).Sum());
                    decimal num4 = ((!string.IsNullOrWhiteSpace(txtManualAdjAmt.Text.Trim())) ? Convert.ToDecimal(txtManualAdjAmt.Text.Trim()) : Decimal.Zero);
                    odInvoice.InvoiceAdjAmtCad = num4;
                }
                else
                {
                    // Other types sum every fee except HI, PS and ELE, so the ADJ row built in
                    // convertToODSupplementFeeDto is included. The invoice adjustment is the typed
                    // amount times IdenticalPermits, e.g. 10 with 3 permits gives 30.
                    oDSupplementDto.AdminFeeAmount = Convert.ToDouble(ELE.Where((ODSuppFeeDto a) => a.FeeType.ToUpper().Trim() != "HI" && a.FeeType.ToUpper().Trim() != "PS" && !a.FeeType.ToUpper().Trim().Equals("ELE")).Select((ODSuppFeeDto a) => a.Adm_FeeAmount).Sum());
                    decimal num5 = ((!string.IsNullOrWhiteSpace(txtManualAdjAmt.Text.Trim())) ? Convert.ToDecimal(txtManualAdjAmt.Text.Trim()) : Decimal.Zero) * odPermitDto.IdenticalPermits;
                    odInvoice.InvoiceAdjAmtCad = num5;
                }
                // Both the original and the due invoice amount are overwritten here with the
                // supplement's admin total, replacing the due amount computed in
                // convertToEntInvoiceDto.
                odInvoice.OriginalInvoiceAmtCad = Convert.ToDecimal(oDSupplementDto.AdminFeeAmount);
                odInvoice.setAccountNo(num);
                odInvoice.InvoiceAmtDueCad = Convert.ToDecimal(oDSupplementDto.AdminFeeAmount);
                oDSupplementDto.setLastUpdTs(timestamp);
                oDSupplementDto.setLastUpdUserId(userId.Trim().ToUpper());
                odInvoice.setLastUpdTs(timestamp);
                odInvoice.setLastUpdUserId(userId.Trim().ToUpper());
                // A separate read of the stored supplement, taken before the transaction and
                // insertBilling. It feeds the queue e-mail and the state check that decides the
                // pre-payment session values.
                ODSupplementDto oDSupplementDto5 = PermitServiceLayer.Service.odowServiceLocator.getODSupplementService().getSupplement(num, permitCd, permitCcYy, permitSupSeqNo, supplementNbr, permitMm);
                ODBillingService oDBillingService = PermitServiceLayer.Service.odowServiceLocator.getODBillingService();
                // Service-category permits, and RWC on project permits, take their effective and
                // expiry dates from the start and end date boxes.
                if (irpSessionContext.PermitCategory == ODOWConstants.PermitCategory.SVC || (irpSessionContext.IrpFunction.ToUpper().Equals("RWC") && irpSessionContext.PermitCategory.Equals(ODOWConstants.PermitCategory.PROJECT)))
                {
                    odPermitDto.PermitEffDT = StringUtil.ConvertToDateTime(txtStartDate.Text);
                    odPermitDto.PermitExpDT = StringUtil.ConvertToDateTime(txtEndDate.Text);
                }
                if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), "HPT", "CPT"))
                {
                    odPermitDto.SuppNbr = oDSupplementDto.SuppNbr;
                }
                // ReadCommitted isolation and a timeout of ODOWSettings.TransactionTimeout minutes
                // apply to everything inside the scope. Work enlisted there is kept only if
                // Complete is reached, and an exception leaves the scope without committing.
                TransactionOptions transactionOptions = default(TransactionOptions);
                transactionOptions.IsolationLevel = IsolationLevel.ReadCommitted;
                transactionOptions.Timeout = new TimeSpan(0, ODOWSettings.TransactionTimeout, 0);
                // Filled by reference in insertinMcsWorkQueue and passed on to the queue
                // notification; they stay empty when there are no queue reasons.
                string responseDoubleCheck = string.Empty;
                string responseRule = string.Empty;
                using (System.Transactions.TransactionScope transactionScope = new System.Transactions.TransactionScope(TransactionScopeOption.Required, transactionOptions))
                {
                    // Queue reasons create a work-queue entry, and the queue id it leaves in the
                    // session is copied onto the supplement before insertBilling stores it.
                    if (mcsWorkQueueReasonsDtos.Count > 0)
                    {
                        PermitServiceLayer.Service.odowServiceLocator.getODWorkQueueService().insertinMcsWorkQueue(irpSessionContext, workflowParamVo, mcsWorkQueueReasonsDtos, QueueHoldDays_F, IsEligibleForQueue, odPermitDto, ref responseDoubleCheck, ref responseRule);
                        oDSupplementDto.QueueId = irpSessionContext.QueueId;
                    }
                    // Permits going to the queue get an empty notification type; the others get
                    // the invoice program indicator.
                    string notificationType = (IsEligibleForQueue ? string.Empty : GenServiceLayer.Util.TransLog.INVOICE_PROGRAM_IND);
                    prePaymentResponse = oDBillingService.insertBilling(odInvoice, oDSupplementDto, irpSessionContext, phoenixInvoiceNo, ELE, mcsDocumentDtoList, mcsDocumentRelCparsDtoList, Request.UserHostAddress, notificationType, false, fileList, odPermitDto, commentList, IsEligibleForQueue);
                    PermitServiceLayer.Service.odowServiceLocator.getMcsPermitTagService().IdentifyAndInsertTags(oDSupplementDto);
                    // Only sessions that are not internal update the web-processing record and may
                    // raise an office notification.
                    if (!irpSessionContext.IsInternal && oDSupplementDto != null)
                    {
                        bool isDocumentUploaded = false;
                        PermitWebProcessDto webprocessDto = PermitServiceLayer.Service.odowServiceLocator.getWebProcessingService().getMcsPermitWebProcessDto(oDSupplementDto.AccountNbr, oDSupplementDto.PermitCode, oDSupplementDto.PermitYear, oDSupplementDto.SupplimentSeqNbr, oDSupplementDto.SuppNbr, oDSupplementDto.PermitMm);
                        // The uploaded-document check runs only when the permit is not queued. It
                        // considers required documents with MinCountNbr above 0. Attachments count
                        // only special-provisions rows, checklists count any matching row, and
                        // authorizations look at the first matching row only. Any counted row with
                        // status O sets isDocumentUploaded.
                        if (!IsEligibleForQueue)
                        {
                            List<McsPermitDefDocDto> reqDocs = PermitServiceLayer.Service.odowServiceLocator.getMcsPermitDefDocService().getMcsPermitDefDocDtoMax(ODOWSettings.BaseJuris, oDSupplementDto.PermitCode, oDSupplementDto.PermitDefSeqNbr, oDSupplementDto.SuppTypeInd).Where((McsPermitDefDocDto item) => item.MinCountNbr > 0).ToList();
                            List<McsPermitDefDocDtoVo> documentRows = UCDocumentCollection1.GetRowsFromDocumentGrid();
                            List<McsPermitDefDocDto> attachmentDtos = reqDocs.Where((McsPermitDefDocDto item) => item.DocumentClassCode == DocumentClass.ATTACHMENT).ToList();
                            List<McsPermitDefDocDto> chklistDtos = reqDocs.Where((McsPermitDefDocDto item) => item.DocumentClassCode == DocumentClass.PERMIT_CHECK_LIST).ToList();
                            List<McsPermitDefDocDto> authDtos = reqDocs.Where((McsPermitDefDocDto item) => item.DocumentClassCode == DocumentClass.AUTHORIZATION).ToList();
                            foreach (var attDto in attachmentDtos)
                            {
                                foreach (var docVo in documentRows.Where(item => item.PermitDefSeqNbr == attDto.PermitDefSeqNbr && item.DocumentTypeCode == GenServiceLayer.Util.GenServiceConstants.SPECIAL_PROVISIONS_TYPE_CODE))
                                {
                                    if (docVo.Status == "O")
                                    {
                                        isDocumentUploaded = true;
                                        // This break leaves only the inner loop, so the remaining
                                        // attachment definitions are still scanned; the flag
                                        // cannot be reset.
                                        break;
                                    }
                                }
                            }
                            foreach (var attDto in chklistDtos)
                            {
                                foreach (var docVo in documentRows.Where(item => item.PermitDefSeqNbr == attDto.PermitDefSeqNbr))
                                {
                                    if (docVo.Status == "O")
                                    {
                                        isDocumentUploaded = true;
                                        break;
                                    }
                                }
                            }

                            foreach (var attDto in authDtos)
                            {
                                var authDocVo = documentRows.Find((McsPermitDefDocDtoVo item) => item.PermitDefSeqNbr == attDto.PermitDefSeqNbr);
                                if (authDocVo != null && authDocVo.Status == "O")
                                {
                                    isDocumentUploaded = true;
                                    break;
                                }
                            }
                        }
                        // A queued permit or an uploaded document leaves the record Pending at
                        // service location 61. Otherwise it is Approved and keeps its stored
                        // location, with 61 used when that location is null or blank.
                        if (IsEligibleForQueue || isDocumentUploaded)
                        {
                            webprocessDto.StatusInd = ODOWConstants.WebprocessingStatus.Pending;
                            webprocessDto.SrvcLocation = "61";
                        }
                        else
                        {
                            webprocessDto.StatusInd = ODOWConstants.WebprocessingStatus.Approved;
                            if (null != webprocessDto.SrvcLocation)
                            {
                                if (StringUtil.isBlank(webprocessDto.SrvcLocation.Trim()))
                                {
                                    webprocessDto.SrvcLocation = "61";
                                }
                            }
                            else
                            {
                                webprocessDto.SrvcLocation = "61";
                            }
                        }
                        PermitServiceLayer.Service.odowServiceLocator.getWebProcessingService().updateMcsPermitWebProcessDto(irpSessionContext, webprocessDto, new List<CommentDtoVO>());
                        // For Pending records, the notification flag of that location's office is
                        // set to Y; a notification row is inserted if the office has none.
                        if (StringUtil.equalsIgnoreCase(webprocessDto.StatusInd, ODOWConstants.WebprocessingStatus.Pending))
                        {
                            McsWebNotificationDto defaultObj = GenServiceLayer.service.GenServiceFactory.getMcsWebNotificationService().getMcsWebNotificationDto(webprocessDto.SrvcLocation);
                            if (defaultObj == null)
                            {
                                defaultObj = new McsWebNotificationDto();
                                defaultObj.OfficeId = webprocessDto.SrvcLocation;
                                defaultObj.NotifyF = "Y";
                                defaultObj.CreateTs = DateTime.Now;
                                defaultObj.CreateUserid = irpSessionContext.getUserId();
                                defaultObj.LastUpdTs = DateTime.Now;
                                defaultObj.LastUpdUserid = irpSessionContext.getUserId();
                                GenServiceLayer.service.GenServiceFactory.getMcsWebNotificationService().insertMcsWebnotification(defaultObj);
                            }
                            else
                            {
                                defaultObj.NotifyF = "Y";
                                defaultObj.LastUpdTs = DateTime.Now;
                                defaultObj.LastUpdUserid = irpSessionContext.getUserId();
                                GenServiceLayer.service.GenServiceFactory.getMcsWebNotificationService().updateMcsWebNotificationDto(defaultObj);
                            }
                        }
                    }
                    // Everything above commits only here; the e-mail and session work below runs
                    // after the commit.
                    transactionScope.Complete();
                }
                if (IsEligibleForQueue)
                {
                    Utility.Standard.Vo.Enterprise.EmailVo E_Permit = new Utility.Standard.Vo.Enterprise.EmailVo();
                    // With no queue reasons, an empty EmailVo is sent. Otherwise each page comment
                    // is HTML-encoded into a list item, and the items are wrapped in a ul only
                    // when at least one exists.
                    if (mcsWorkQueueReasonsDtos.Count > 0)
                    {
                        E_Permit = PermitServiceLayer.Service.odowServiceLocator.getODWorkQueueService().generateEmailVoForQueue(oDSupplementDto5, odPermitDto, irpSessionContext);
                        E_Permit.BillingPageCom = string.Empty;
                        commentList.ForEach(delegate (CommentDtoVO a)
                        {
                            E_Permit.BillingPageCom += string.Format("<li>{0}</li>", HttpUtility.HtmlEncode(a.CommentText));
                        });
                        if (StringUtil.isNotBlank(E_Permit.BillingPageCom))
                        {
                            E_Permit.BillingPageCom = $"<ul>{E_Permit.BillingPageCom}</ul>";
                        }
                    }
                    PermitServiceLayer.Service.odowServiceLocator.getODWorkQueueService().SendWorkQueueNotificationForNewPermitAssign(irpSessionContext, E_Permit, oDSupplementDto, responseDoubleCheck, responseRule);
                }
                if (oDSupplementDto5 != null && oDSupplementDto5.getSuppStateInd() == "I" || oDSupplementDto5.getSuppStateInd() == "B")
                {
                    prePaymentResponse.setCanId(Convert.ToString(irpSessionContext.getPermitAccountNo()));
                    prePaymentResponse.setAppType(ODOWConstants.PaymentTypes.ODOW);
                    prePaymentResponse.setUserId(irpSessionContext.getUserId());
                    prePaymentResponse.setDepositType(permitCd);
                    Session.Add("UseProviderEscrow", "N");
                    Session.Add(RequestKeys.PRE_PAYMENT_OUTPUT, prePaymentResponse);
                    Session.Add("Source", "ODOW");
                }
            }
        }


        /// <summary>
        /// Loads the stored supplement and overlays the page's values. The admin fee is taken from
        /// TotalDueTxt when that box is not blank; for CPT it is replaced by the net amount due, or
        /// 0 when blank.
        /// </summary>
        private ODSupplementDto convertToODSupplementDto(SessionContext irpSessionContext, string userId)
        {
            DateTime timestamp = DateTime.Now;
            ODSupplementDto supplement = PermitServiceLayer.Service.odowServiceLocator.getODSupplementService().getSupplement(irpSessionContext.getPermitAccountNo(), irpSessionContext.getPermitCd(), irpSessionContext.getPermitCcYy(), irpSessionContext.getPermitSupSeqNo(), irpSessionContext.getSupplementNbr(), irpSessionContext.PermitMm);
            if (TotalDueTxt.Text.Trim() != "")
            {
                supplement.setAdminFeeAmount(Convert.ToDouble(TotalDueTxt.Text.Trim()));
            }
            if (supplement.SuppTypeInd == "CPT")
            {
                supplement.AdminFeeAmount = ((txtNetAmountDue.Text.Trim().Length > 0) ? Convert.ToDouble(txtNetAmountDue.Text.Trim()) : 0.0);
            }
            supplement.setWaiverF("N");
            supplement.setBillDate(StringUtil.ConvertToDateTime(billingDtTxt.Text));
            supplement.setInvoiceD(DateTime.Today);
            supplement.setDeliveryType(ElecDelDdl.SelectedValue);
            supplement.DeliveryTypeValue = getDeliveryDetails();
            // The pickup and courier fields are cleared first, so a method that was changed does
            // not keep earlier values; only the branch for the selected method fills them.
            supplement.PickupLocation = string.Empty;
            supplement.CourierN = string.Empty;
            supplement.CourierAcctNbr = string.Empty;
            supplement.CourierPhone = string.Empty;
            supplement.CourierPhoneExt = string.Empty;
            supplement.DeliveryMethod = ddlDeliveryMethod.SelectedItem.Value;
            if (ddlDeliveryMethod.SelectedValue == "P")
            {
                supplement.PickupLocation = ddlPickupLocation.SelectedItem.Text;
            }
            else if (ddlDeliveryMethod.SelectedValue == "C")
            {
                supplement.CourierN = txtCourierName.Text;
                supplement.CourierAcctNbr = txtCourAccountNo.Text;
                // Mask characters are stripped and the phone is kept only at exactly 10 digits,
                // e.g. 123-456-7890 becomes 1234567890. Any other length leaves both the phone and
                // the extension empty.
                string text = txtCourPhNo.Text.Replace("-", "").Replace("_", "").Trim();
                if (text.Length == 10)
                {
                    supplement.CourierPhone = text;
                    supplement.CourierPhoneExt = txtCourExt.Text.Trim();
                }
            }
            return supplement;
        }

        /// <summary>
        /// Builds one fee DTO per FeeDetailsGrid row. A waived row is charged 0 with waiver flag Y;
        /// otherwise the row's label amount is used, with the original amount taken from the hidden
        /// field.
        /// </summary>
        private List<ODSuppFeeDto> convertToODSupplementFeeDto(SessionContext irpSessionContext, string userId)
        {
            List<ODSuppFeeDto> oDSupplementFeeDtoList = new List<ODSuppFeeDto>();
            int identicalPermits = 1;
            foreach (GridViewRow row in FeeDetailsGrid.Rows)
            {
                ODSuppFeeDto oDSupplementFeeDto = new ODSuppFeeDto();
                oDSupplementFeeDto.setAccountNbr(Convert.ToInt32(irpSessionContext.getPermitAccountNo()));
                oDSupplementFeeDto.PermitMm = irpSessionContext.PermitMm;
                oDSupplementFeeDto.setPermitCode(irpSessionContext.getPermitCd());
                oDSupplementFeeDto.setPermitYear(Convert.ToInt16(irpSessionContext.getPermitCcYy()));
                oDSupplementFeeDto.setPermitSeqNbr(Convert.ToInt32(irpSessionContext.getPermitSupSeqNo()));
                oDSupplementFeeDto.setSuppNbr(Convert.ToInt16(irpSessionContext.getSupplementNbr()));
                Label label3 = row.FindControl("FeeCdLbl") as Label;
                oDSupplementFeeDto.setAdm_FeeType(label3.Text.Trim());
                Label label4 = row.FindControl("FeeAmtLbl") as Label;
                HiddenField hfOriFeeAmount = row.FindControl("hfOriFeeAmount") as HiddenField;
                oDSupplementFeeDto.setOri_FeeAmount(Convert.ToDecimal(hfOriFeeAmount.Value.Trim()));
                Label label5 = row.FindControl("GLCDLbl") as Label;
                oDSupplementFeeDto.setGlCode(label5.Text.Trim());
                if ((row.FindControl("GridWaiveChk") as CheckBox).Checked)
                {
                    oDSupplementFeeDto.setAdm_FeeAmount(Decimal.Zero);
                    oDSupplementFeeDto.setWaiverF("Y");
                }
                else
                {
                    oDSupplementFeeDto.setAdm_FeeAmount(Convert.ToDecimal(label4.Text.Trim()));
                    oDSupplementFeeDto.setWaiverF("N");
                }
                // identicalPermits is overwritten by every row, so the value from the last row is
                // used for the adjustment; with no rows it stays 1.
                identicalPermits = Convert.ToInt32((row.FindControl("lblNoOfPermitsReq") as Label).Text.Trim());
                oDSupplementFeeDto.IdenticalPermits = identicalPermits;
                oDSupplementFeeDtoList.Add(oDSupplementFeeDto);
            }
            // TotalDueTxt is rewritten with the grid total, with waived rows as 0, before the ADJ
            // row is added, so the displayed total excludes the manual adjustment.
            TotalDueTxt.Text = oDSupplementFeeDtoList.Sum((ODSuppFeeDto a) => a.Adm_FeeAmount).ToString(ODOWConstants.FEES_DISPLAY_FORMAT);
            // A non-blank, non-zero manual adjustment adds an ADJ fee with GL code 2100 for the
            // amount times identicalPermits, e.g. 5 with 4 permits gives 20.
            if (!txtManualAdjAmt.Text.Trim().Equals(string.Empty) && Convert.ToDecimal(txtManualAdjAmt.Text.Trim()) != Decimal.Zero)
            {
                ODSuppFeeDto manualFee = new ODSuppFeeDto();
                manualFee.setAccountNbr(Convert.ToInt32(irpSessionContext.getPermitAccountNo()));
                manualFee.setPermitCode(irpSessionContext.getPermitCd());
                manualFee.setPermitYear(Convert.ToInt16(irpSessionContext.getPermitCcYy()));
                manualFee.PermitMm = irpSessionContext.PermitMm;
                manualFee.setPermitSeqNbr(Convert.ToInt32(irpSessionContext.getPermitSupSeqNo()));
                manualFee.setSuppNbr(Convert.ToInt16(irpSessionContext.getSupplementNbr()));
                manualFee.setAdm_FeeType("ADJ");
                manualFee.setOri_FeeAmount(Convert.ToDecimal(txtManualAdjAmt.Text.Trim()) * identicalPermits);
                manualFee.setGlCode("2100");
                manualFee.setAdm_FeeAmount(Convert.ToDecimal(txtManualAdjAmt.Text.Trim()) * identicalPermits);
                manualFee.setWaiverF("N");
                oDSupplementFeeDtoList.Add(manualFee);
            }
            return oDSupplementFeeDtoList;
        }

        /// <summary>
        /// The due amount is the total plus the adjustment times the supplement's permit count,
        /// e.g. 100 + 5 × 2 = 110. generateBilling later overwrites this amount with the
        /// supplement's admin total.
        /// </summary>
        private EntInvoiceDto convertToEntInvoiceDto(SessionContext irpSessionContext, ODSupplementDto supplementDto)
        {
            EntInvoiceDto inv = new EntInvoiceDto();
            inv.setAccountNo(irpSessionContext.getPermitAccountNo());
            Decimal num = TotalDueTxt.Text.Trim() == "" ? Decimal.Zero : Convert.ToDecimal(TotalDueTxt.Text.Trim());
            Decimal num2 = txtManualAdjAmt.Text.Trim() == "" ? Decimal.Zero : Convert.ToDecimal(txtManualAdjAmt.Text.Trim());
            inv.InvoiceAmtDueCad = num + (num2 * supplementDto.PermitCount);
            inv.setProgramArea("O/O");
            inv.setBatchFlg("N");
            // The transaction description is the PMTTRNS code-table entry for the supplement type.
            // It is appended after the permit category in a semicolon-separated text of the form
            // O/O;ACCOUNT#:12;APP#:34;PMTNBR:…;NO.OFPERMIT:2;category-description.
            string tableE = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDesc("PMTTRNS", supplementDto.SuppTypeInd).TableE;
            inv.setProgramTxn("O/O;ACCOUNT#:" + supplementDto.getAccountNbr().ToString() + ";APP#:" + supplementDto.ApplicationNbr.ToString() + ";PMTNBR:" + supplementDto.PermitNbr + ";NO.OFPERMIT:" + supplementDto.PermitCount.ToString() + ";" + irpSessionContext.PermitCategory + "-" + tableE);
            inv.setInvoiceDt(DateTime.Today);
            return inv;
        }

        
    }
}
