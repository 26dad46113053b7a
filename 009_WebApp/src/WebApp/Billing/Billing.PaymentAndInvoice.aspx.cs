/*
 * Runs the billing page's payment, cancel and report actions and builds the fee request for the
 * fee calculator. PaymentCollection reads the pre-payment response from Session and turns it into
 * payment and deposit DTOs with convertToPaymentDto and convertCollectionToDailyDepositDto. It
 * then calls the payment service, stores the result in Session and redirects. CancelBillBtn_Click
 * backs out the current transaction, and the invoice and issue buttons write a report file and
 * open it in a popup window. calculateFee gathers current and previous supplement data, and the
 * two setWeightFlag methods add weight flags before FeeCalculatorImpl runs. All handlers share
 * ODOWSettings.SessionContext, Session keys and CustomValidatorBilling for error display.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using GenUtil.Dao.OO;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Emp;
using GenUtil.Dto.OO.Vo;
using GenUtil.Dto.Routing;
using GenUtil.Util;
using GenUtil.Util.OO;
using GenServiceLayer.service;
using OdFeeDllProject;
using OdFeeDllProject.dto;
using PermitGenUtil.presentation;
using PermitServiceLayer.Service;
using PermitUICOutbound;
using Resources;
using Errors = Resources.Errors;
using UIGenerator;
using PermitServiceLayer.Util;
using GenServiceLayer.Util;



namespace WebApp.Billing
{
    public partial class Billing : McsPage
    {
        /// <summary>
        /// Collects payment directly only when the permit code is ATOD, ATOO or ATOW
        /// (case-insensitive) or the context is a trip permit. Any other permit is handed to the
        /// page controller without collecting anything. It relies on
        /// Session[RequestKeys.PRE_PAYMENT_OUTPUT] holding a PrePaymentResponseDto, so the
        /// pre-payment step must run first.
        /// </summary>
        private void PaymentCollection(SessionContext context, string userId)
        {
            // only for Atod/Atoo/Atow & Trip permit, collect the payment directly
            if (StringUtil.equalsIgnoreCaseOr(context.getPermitCd(), new[] { "ATOD", "ATOO", "ATOW" }) || context.IsTripPermit)
            {
                var preResponseDto = (PrePaymentResponseDto)Session[RequestKeys.PRE_PAYMENT_OUTPUT];
                PaymentDto payment = convertToPaymentDto(preResponseDto);
                DailyDepositDto deposit = convertCollectionToDailyDepositDto();
                // These are fixed arguments for the collection call: no invoice list, zero applied
                // and negative amounts, and no pay-more. The invoices come through
                // paymentInvoiceNos.
                List<PayCollForm> invoiceList = null;
                string appType = preResponseDto.getAppType();
                string can = preResponseDto.getCanId();
                var negAmt = 0.0m;
                var appAmt = 0.0m;
                var totalAmt = Convert.ToDecimal(preResponseDto.getTotalDue());
                var isPayMore = false;
                // The as cast gives null when the entry is missing or is not a List<int>, and that
                // null is passed to the service as it is.
                List<int> paymentInvoiceNos = Session["PaymentInvoiceNos"] as List<int>;
                // Defaults to an empty string so the service never receives a null deposit type.
                string depositType = "";
                if (preResponseDto.getDepositType() != null)
                {
                    depositType = preResponseDto.getDepositType();
                }
                string paymentRefId = preResponseDto.getPaymentRefId();
                // The payment reference id is parsed with Convert.ToInt32, so a non-numeric id
                // throws here before any lookup.
                EntPaymentDto[] entPaymentDtos = odowServiceLocator.getPaymentService().searchPaymentDetailsByPayRefId(Convert.ToInt32(paymentRefId));
                // The invoice is checked only when exactly one payment row matches the reference.
                // With zero or several rows the check is skipped and collection goes ahead.
                if (entPaymentDtos.Length == 1)
                {
                    PermitEntInvoiceDto invDto = odowServiceLocator.getEntInvoiceService().fetchInvDtls(entPaymentDtos[0].getInvoiceNo());
                    // If that invoice is already PAID, the PERMITBILL06 message plus the invoice
                    // number is shown and the method returns before collecting, so no second
                    // collection runs for the same reference.
                    if (invDto.getInvoiceStatus() == ODOWConstants.SupplementStatusCode.PAID)
                    {
                        CustomValidatorBilling.IsValid = false;
                        CustomValidatorBilling.ErrorMessage = IrpSettings.ApplicationMessages("PERMITBILL06").getMessage() + invDto.getInvoiceNo().ToString();
                        return;
                    }
                }
                // The new instance is replaced at once by the service's return value.
                var paymentCollResp = new PaymentCollectionResponseDto();
                paymentCollResp = odowServiceLocator.getPaymentService().doODOWPaymentCollection(payment, deposit, invoiceList, paymentInvoiceNos, can, isPayMore, userId, appType, depositType, totalAmt, appAmt, negAmt, 0, Request.UserHostAddress);
                // The response is stamped with the reference id, app type and CAN before being
                // stored under PAYMENT_COLLECTION_OUTPUT for the pages redirected to below.
                paymentCollResp.setPaymentRefId(paymentRefId);
                paymentCollResp.setAppType(appType);
                paymentCollResp.setCan(can);
                Session.Add(RequestKeys.PAYMENT_COLLECTION_OUTPUT, paymentCollResp);
                // Clears the pre-payment keys, including PRE_PAYMENT_OUTPUT, so the same
                // pre-payment cannot feed a second call of this method.
                Session.Remove("Source");
                Session.Remove("PrepayId");
                Session.Remove("ProvCan");
                Session.Remove(RequestKeys.PRE_PAYMENT_OUTPUT);
                // Monthly payment search flows return to the monthly billing page and all others
                // go to PostPayment. Response.Redirect with one argument ends the request, so
                // nothing after it runs.
                if (context.getIrpFunction() == "MonthlyPaymentSearch")
                {
                    Response.Redirect("~/Payment/MonthlyPaymentBilling.aspx");
                }
                else
                {
                    Response.Redirect("~/PostPayment.aspx");
                }
            }
            else
            {
                // Passes the string from ServiceUtil.getWelvidexEncrypted("PaymentCollection") and
                // three flags to the page controller, which decides where to go next.
                PageControllerForPermit.redirectToPage(ServiceUtil.getWelvidexEncrypted("PaymentCollection"), false, false, true);
            }
        }

        /// <summary>
        /// Builds the receiver string for the selected delivery method. "P" and any value other
        /// than E, M or F give "". "E" and "M" give the emails from GetEmailList(false) joined with
        /// commas. "F" gives the fax text without dashes or underscores, so "123-456-7890" becomes
        /// "1234567890".
        /// </summary>
        private string getDeliveryDetails()
        {
            string receiverDetails = "";
            // SelectedValue is trimmed before each comparison so padded list values still match.
            if (ElecDelDdl.SelectedValue.Trim() != "P")
            {
                if (StringUtil.equalsIgnoreCaseOr(ElecDelDdl.SelectedValue.Trim(), new[] { "E", "M" }))
                {
                    var emailList = GetEmailList(false);
                    receiverDetails = StringUtil.getCommaSeparatedStringFromList(emailList);
                }
                else if (ElecDelDdl.SelectedValue.Trim() == "F")
                {
                    receiverDetails = txtFax.Text.Replace("-", "").Replace("_", "").Trim();
                }
            }
            return receiverDetails;
        }

        /// <summary>
        /// Cancel bill action, can be performed only before submitting the payment collection
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void CancelBillBtn_Click(object sender, EventArgs e) //RQ-006409 change - added to cancel a unpaid invoice.
        {
            SessionContext context = ODOWSettings.SessionContext;
            AppErrors appErrors = new AppErrors();
            PermitTransLogService permitTransLogService = odowServiceLocator.getTransLogService();

            int permitAccountNbr = context.getPermitAccountNo();
            short permitCcYy = context.getPermitCcYy();
            string permitCode = context.getPermitCd();
            int sessionNbr = context.getPermitSupSeqNo();
            short supplementNbr = context.getSupplementNbr();
            // The old service transaction id for the session number drives three outcomes. Above
            // zero, the bill is backed out. Exactly -1 shows GEN4112 tagged "[Converted data]".
            // Zero or any other negative value shows GEN4112 with the id itself.
            int transactionId = (int)odowServiceLocator.getTransLogService().getOldServiceTransId(context.getSessionNbr());
            if (transactionId > 0)
            {
                // Loads the supplement for the permit key held in the session context, to reach
                // its invoice number.
                ODSupplementDto supplementDto = odowServiceLocator.getODSupplementService()
                                                        .getSupplement(permitAccountNbr, permitCode, permitCcYy, sessionNbr, supplementNbr, context.PermitMm);
                // When the cart service has an entry for the supplement's invoice, the micro
                // payment process is backed out first. Its returned errors are not kept, so only
                // the invoice back-out below decides what the user sees.
                if (GenServiceFactory.getCartService().getMvCartInvPayDtobyInvId(supplementDto.InvoiceNbr) != null) // Micro Payment
                {
                    permitTransLogService.backOutOdow(transactionId, TransLog.MICRO_PAYMENT_PROCESS, context, "", ODOWSettings.BaseJuris);
                }

               appErrors = permitTransLogService.backOutOdow(transactionId, PermitTransLog.INVOICE_PROGRAM_ID, context, "", ODOWSettings.BaseJuris);
                // No extracted errors means success. The returned text goes into
                // context.IrpMessage and the page redirects to its own URL, which ends this
                // request.
                if (AppUtil.extractErrors(appErrors) == null)
                {
                    context.IrpMessage = AppUtil.extractString(appErrors);
                    Response.Redirect(Request.RawUrl);
                }
                else
                {
                    CustomValidatorBilling.ErrorMessage = AppUtil.extractString(appErrors);
                    CustomValidatorBilling.IsValid = false;
                }


            }
            else if (transactionId == -1)
            {
                CustomValidatorBilling.ErrorMessage = IrpSettings.ApplicationMessages("GEN4112").getMessage() + "[Converted data]";
                CustomValidatorBilling.IsValid = false;
            }
            else
            {
                CustomValidatorBilling.ErrorMessage = IrpSettings.ApplicationMessages("GEN4112").getMessage() + "[TransId = " + transactionId + "]";
                CustomValidatorBilling.IsValid = false;
            }
        }

        /// <summary>
        /// Click action of invoice printing button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void invoiceBtn_Click(object sender, EventArgs e)
        {
            SessionContext context = ODOWSettings.SessionContext;
            int pageCnt = 0;
            PermitReport report = new PermitReport();
            // The report fills pageCnt by reference and returns the file path. The path is kept
            // both in the session context's CurrentData and in Session["FilePath"], because the
            // popup URL below carries no query string.
            string fileName = report.generateInvoiceReport(context, ref pageCnt);
            ODOWSettings.SessionContext.CurrentData = fileName;
            Session.Add("FilePath", fileName);
            string url = "../DisplayPage.aspx";
            string scriptVar = "";
            // The client script takes the viewport height from window.innerHeight when defined.
            // Otherwise it uses the parent document's offsetHeight minus 40 when that is non-zero,
            // and failing both, the body's clientHeight.
            string newVar = "var browser = navigator.appName; var viewportheight = window.parent.document.documentElement.clientHeight; if (typeof window.innerHeight != 'undefined') { viewportheight = window.innerHeight; } else if (typeof window.parent.document.documentElement != 'undefined' && typeof window.parent.document.documentElement.offsetHeight != 'undefined' && window.parent.document.documentElement.offsetHeight != 0) { viewportheight = window.parent.document.documentElement.offsetHeight-40; } else { viewportheight = document.getElementsByTagName('body')[0].clientHeight; }";
            // Width follows the same fallback order, but with no subtraction on the
            // parent-document branch.
            string newVarW = "var viewportwidth = window.parent.document.documentElement.clientWidth; if (typeof window.innerWidth != 'undefined') { viewportwidth = window.innerWidth; } else if (typeof window.parent.document.documentElement != 'undefined' && typeof window.parent.document.documentElement.clientWidth != 'undefined' && window.parent.document.documentElement.clientWidth != 0) { viewportwidth = window.parent.document.documentElement.clientWidth; } else { viewportwidth = document.getElementsByTagName('body')[0].clientWidth; }";
            // scriptVar is still empty at this point, so appending it adds nothing.
            scriptVar = "<script language='javascript' type='text/javascript'>" + newVar + " " + newVarW + " " + scriptVar;
            // The popup is 100 px shorter and 10 px narrower than the viewport. A 900 x 1280
            // viewport gives an 800 x 1270 window at 0,0 unless a browser branch below moves it.
            scriptVar = scriptVar + "var vH = viewportheight - 100; var vW = viewportwidth - 10;  var vT = 0; var vL = 0;";
            // Browsers reporting appName "Netscape" (most current ones do) get height minus 85 and
            // a top of the parent's screenY plus 185. IE gets screenTop plus 25 and screenLeft.
            scriptVar = scriptVar + "if (browser == 'Netscape') { var vH = viewportheight - 85; vT = window.parent.document.defaultView.screenY + 185; vL = window.parent.document.defaultView.screenX; } else if (browser == 'Microsoft Internet Explorer') { vT = document.parentWindow.screenTop + 25; vL = document.parentWindow.screenLeft; }";
            // The window opens after a 1000 ms delay and is focused.
            scriptVar = scriptVar + "setTimeout(function(){window.open('" + url + "','_blank','height='+ vH +',width='+ vW +',scrollbars=yes,status=yes,left=' + vL + ',top=' + vT + ', toolbar=no,menubar=no,location=center,resizable=yes').focus();},1000);</script>";
            // addScriptTags is false because the string already holds its own script tags. A
            // second registration under the same key in one request is ignored.
            ScriptManager.RegisterClientScriptBlock(this.Page, this.Page.GetType(), "NewScriptForReport", scriptVar, false);
        }

        /// <summary>
        /// Builds a zero-amount payment whose only real data is the pre-payment reference number
        /// and the receipt date. The pre-payment step must have assigned that reference, which must
        /// parse as an int.
        /// </summary>
        private PaymentDto convertToPaymentDto(PrePaymentResponseDto PrePaymentResponse)
        {
            var payment = new PaymentDto();
            payment.setFinancialTrans(0);
            payment.setPayRefNbr(Convert.ToInt32(PrePaymentResponse.getPaymentRefId())); //Since a prepayment happens before any Payment Collection we have this refId
            payment.setPayCheckM(decimal.Zero);
            payment.setComment("");
            payment.setPayCheckM(decimal.Zero);
            payment.setPrepayM(decimal.Zero);
            // Each indicator that is null on the new object becomes "", so the service receives
            // empty strings rather than nulls.
            if (payment.getPayCreditCardNbrInd() == null)
            {
                payment.setPayCreditCardNbrInd("");
            }
            if (payment.getPayWireTfrNbrInd() == null)
            {
                payment.setPayWireTfrNbrInd("");
            }
            if (payment.getPayReceiptNbrInd() == null)
            {
                payment.setPayReceiptNbrInd("");
            }
            if (payment.getPayEscrowNbrInd() == null)
            {
                payment.setPayEscrowNbrInd("");
            }
            if (payment.getPayEscrowAppInd() == null)
            {
                payment.setPayEscrowAppInd("");
            }
            // The receipt date is the current server time, passed through
            // StringUtil.ConvertToDateTime.
            DateTime date = StringUtil.ConvertToDateTime(DateTime.Now);
            payment.setPayReceiptDt(StringUtil.ConvertToDateTime(date));
            return payment;
        }

        /// <summary>
        /// Creates a zero-amount deposit with no financial transaction, marked reconciled with "Y".
        /// </summary>
        private DailyDepositDto convertCollectionToDailyDepositDto()
        {
            var deposit = new DailyDepositDto();
            deposit.setAmount(0.0);
            deposit.setFinancialTrans(0);
            deposit.setReconsileF("Y");
            return deposit;
        }

        protected void IssueReportBtn_Click(object sender, EventArgs e) //RQ-006409 -issue report
        {

            // The fax number is validated only when the delivery panel is visible and fax is
            // chosen. Empty input gives GEN4223. Otherwise a non-numeric value gives PERMITBILL10
            // and a length other than 10 gives GEN4251, and both can be added. "12-34" becomes
            // "1234", which is numeric but four digits long, so only GEN4251 is added.
            if (pnlDeliveryDet.Visible && ElecDelDdl.SelectedValue == "F")
            {
                
                var faxNo = txtFax.Text.Replace("-", "").Replace("_", "").Trim();
                if (faxNo.Trim().Length == 0) //for FAX
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223",new[] {Text.lblFaxNo}));
                }
                if (faxNo.Trim().Length > 0)
                {
                    if (!StringUtil.isNumeric(faxNo))
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("PERMITBILL10"));
                    }
                    if (faxNo.Trim().Length != 10)
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4251",new[] {Text.lblFaxNo}));
                    }
                }

            }
            // appErrors here is the page-level member, not a local. Any error already in it also
            // stops the report.
            if (AppUtil.extractErrors(appErrors) != null)
            {
                CustomValidatorBilling.IsValid = false;
                CustomValidatorBilling.ErrorMessage = AppUtil.extractString(appErrors);
            }

            // Also false if anything earlier in this request marked the validator invalid.
            if (CustomValidatorBilling.IsValid) //error chk
            {
                SessionContext context = ODOWSettings.SessionContext;
                int pageCnt = 0;
                PermitReport report = new PermitReport();
                string fileName = "";
                var issueReport = true;
              

                // The branch order picks the report. Non-VCE amendments get the amendment report
                // and VCE gets the VCE report. Annual, single and project permits, and
                // certificates whose code appears in the comma list SingleTripBatchCertificates,
                // get the permit report. SVC gets the SVC report and other certificates get the
                // certificate report. If no branch matches, fileName stays "" and the popup still
                // opens.
                if (!StringUtil.equalsIgnoreCaseOr(context.PermitCategory, new[] {ODOWConstants.PermitCategory.VCE}) &&
                    StringUtil.equalsIgnoreCase(context.IrpFunction, ODOWConstants.PermitSupplementType.AMEND_PERMIT)) //within 1 day amendment or job not request fee amendment
                {
                    fileName = report.generateAmendmentReport(context, ref pageCnt, false, issueReport, ElecDelDdl.SelectedValue, txtFax.Text.Trim());
                }
                else if (context.PermitCategory == ODOWConstants.PermitCategory.VCE) //vce 
                {
                    fileName = report.generateVCEReport(context, ref pageCnt, issueReport, ElecDelDdl.SelectedValue, txtFax.Text.Trim());
                }
                //RQ-006409 Why separated from Job Not Requested ?  , Because job not requested
                //could be either new permit or renewal, it will generate different permit report.
                //to SVC, permit category is "NEWPERMIT", to distinguish SVC and other, we need to separate them.

                else if (StringUtil.equalsIgnoreCaseOr(context.PermitCategory,
                    new[] {
                        ODOWConstants.PermitCategory.ANNUAL,
                        ODOWConstants.PermitCategory.SINGLE,
                        ODOWConstants.PermitCategory.PROJECT
                    }) ||
                    context.PermitCategory.Equals(ODOWConstants.PermitCategory.CERTIFICATE) &&
                     ODOWSettings.SingleTripBatchCertificates.Split(',').Contains(context.PermitCd)) //job not requested: new / renewal
                {
                    fileName = report.generatePermitReport(context, ref pageCnt, false, issueReport, ElecDelDdl.SelectedValue, txtFax.Text.Trim());
                }
                else if (StringUtil.equalsIgnoreCaseOr(context.PermitCategory, new[] {ODOWConstants.PermitCategory.SVC})) //SVC
                {
                    // Only the SVC report also takes appErrors by reference.
                    fileName = report.generateSVCReport(context, ref pageCnt, false, issueReport, ElecDelDdl.SelectedValue, txtFax.Text.Trim(), ref appErrors);
                }
                else if (context.PermitCategory == ODOWConstants.PermitCategory.CERTIFICATE) //RQ-006409 single trip cerificate report
                {
                    fileName = report.generateCertificateReport(context, ref pageCnt, false, issueReport, ElecDelDdl.SelectedValue, txtFax.Text.Trim());
                }

                // The file path is stored and shown in a popup exactly as in invoiceBtn_Click.
                ODOWSettings.SessionContext.CurrentData = fileName;
                Session.Add("FilePath", fileName);
                string url = "../DisplayPage.aspx";
                string scriptVar = "";
                string newVar = "var browser = navigator.appName; var viewportheight = window.parent.document.documentElement.clientHeight; if (typeof window.innerHeight != 'undefined') { viewportheight = window.innerHeight; } else if (typeof window.parent.document.documentElement != 'undefined' && typeof window.parent.document.documentElement.offsetHeight != 'undefined' && window.parent.document.documentElement.offsetHeight != 0) { viewportheight = window.parent.document.documentElement.offsetHeight-40; } else { viewportheight = document.getElementsByTagName('body')[0].clientHeight; }";
                string newVarW = "var viewportwidth = window.parent.document.documentElement.clientWidth; if (typeof window.innerWidth != 'undefined') { viewportwidth = window.innerWidth; } else if (typeof window.parent.document.documentElement != 'undefined' && typeof window.parent.document.documentElement.clientWidth != 'undefined' && window.parent.document.documentElement.clientWidth != 0) { viewportwidth = window.parent.document.documentElement.clientWidth; } else { viewportwidth = document.getElementsByTagName('body')[0].clientWidth; }";
                scriptVar = "<script language='javascript' type='text/javascript'>" + newVar + " " + newVarW + " " + scriptVar;
                scriptVar = scriptVar + "var vH = viewportheight - 100; var vW = viewportwidth - 10;  var vT = 0; var vL = 0;";
                scriptVar = scriptVar + "if (browser == 'Netscape') { var vH = viewportheight - 85; vT = window.parent.document.defaultView.screenY + 185; vL = window.parent.document.defaultView.screenX; } else if (browser == 'Microsoft Internet Explorer') { vT = document.parentWindow.screenTop + 25; vL = document.parentWindow.screenLeft; }";
                scriptVar = scriptVar + "setTimeout(function(){window.open('" + url + "','_blank','height='+ vH +',width='+ vW +',scrollbars=yes,status=yes,left=' + vL + ',top=' + vT + ', toolbar=no,menubar=no,location=center,resizable=yes').focus();},1000);</script>";
                ScriptManager.RegisterClientScriptBlock(this.Page, this.Page.GetType(), "NewScriptForReport", scriptVar, false);
            }
        }

        /// <summary>
        /// Fills a FeeRequest from the session context, the current supplement and, for
        /// non-NewPermit functions, the previous supplement. It returns the calculator's fee
        /// amounts keyed by fee type.
        /// </summary>
        private Dictionary<string, decimal> calculateFee(SessionContext context, ODPermitDto odPermitDto, ODSupplementDto supplementDto)
        {
            ODLoadDimensionService odLoadDimensionService = odowServiceLocator.getODLoadDimensionService();
            ODSupplementService odSupplementService = odowServiceLocator.getODSupplementService();
            FeeRequest feeRequest = new FeeRequest();
            feeRequest.BaseJuris = ODOWSettings.BaseJuris;
            feeRequest.PermitCode = context.PermitCd;
            feeRequest.Function = context.IrpFunction;
            // RWC prices at the permit's effective date, and every other function prices at the
            // current time.
            if (StringUtil.equalsIgnoreCase(context.IrpFunction, "RWC"))
                feeRequest.FeeEffDt = odPermitDto.PermitEffDT;
            else
                feeRequest.FeeEffDt = DateTime.Now;
            feeRequest.PermitDefSeqNbr = supplementDto.PermitDefSeqNbr;
            ODSupplementDto oldOdSupplementDto = null;
            McsPermitOdowLoadDimDto oldMcsPermitOdowLoadDimDto = null;
            // Previous-supplement data is looked up for every function except NewPermit. When no
            // previous supplement is found, all Prev fields stay unset apart from the zeros
            // written below.
            if (!StringUtil.equalsIgnoreCase(context.IrpFunction, "NewPermit"))
            {
                oldOdSupplementDto = odSupplementService.getPrevsupplement(supplementDto.AccountNbr, supplementDto.PermitCode, supplementDto.PermitYear, supplementDto.SupplimentSeqNbr, supplementDto.PermitMm, supplementDto.SuppNbr);
                if (oldOdSupplementDto != null)
                {
                    feeRequest.PrevPermitDefSeqNbr = oldOdSupplementDto.PermitDefSeqNbr;
                    oldMcsPermitOdowLoadDimDto = odLoadDimensionService.fetchLoadDimensionRecord(oldOdSupplementDto.LdUid);
                    // The previous supplement's flags are set here, before the current ones, and
                    // the two write to separate fields.
                    setWeightFlagForOldSupp(context, oldOdSupplementDto, feeRequest, oldMcsPermitOdowLoadDimDto);
                }
            }

            McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDto = odowServiceLocator.getODLoadDimensionService().fetchLoadDimensionRecord(supplementDto.LdUid);
            // Both the current and the previous route come from getMaxMcsPermitRouteDto. The
            // previous one is held in MaxMcsPermitRouteDto.
            McsPermitRouteDto mcsPermitRouteDto = odowServiceLocator.getMcsPermitRouteService().getMaxMcsPermitRouteDto(supplementDto.RouteUid);
            McsPermitRouteDto MaxMcsPermitRouteDto = null;
            if (oldOdSupplementDto != null)
            {
                MaxMcsPermitRouteDto = odowServiceLocator.getMcsPermitRouteService().getMaxMcsPermitRouteDto(oldOdSupplementDto.RouteUid);
                // A null load count counts as one load, for both the previous and the current
                // supplement.
                feeRequest.PrevNoOfLoadsRequested = oldOdSupplementDto.NoOfLoads ?? 1;
            }
            feeRequest.NoOfLoadsRequested = supplementDto.NoOfLoads ?? 1;
            // Every legal and actual height, width and length field, and the legal weight, is sent
            // as 0. Only weight, distance, load count, permit count, fax count and the weight
            // flags vary.
            feeRequest.LegalHeight = 0;
            feeRequest.PrevLegalHeight = 0;
            feeRequest.LegalWidth = 0;
            feeRequest.PrevLegalWidth = 0;
            feeRequest.LegalLength = 0;
            feeRequest.PrevLegalLength = 0;
            feeRequest.LegalWeight = 0;
            feeRequest.PrevLegalWeight = 0;
            feeRequest.Height = 0;
            feeRequest.PrevHeight = 0;
            feeRequest.Width = 0;
            feeRequest.PrevWidth = 0;
            feeRequest.Length = 0;
            feeRequest.PrevLength = 0;
            feeRequest.Weight = (mcsPermitOdowLoadDimDto != null ? mcsPermitOdowLoadDimDto.GroupWeight : 0);
            feeRequest.PrevWeight = (oldMcsPermitOdowLoadDimDto != null ? oldMcsPermitOdowLoadDimDto.GroupWeight : 0);
            feeRequest.TotalDistance = (mcsPermitRouteDto == null ? 0 : (mcsPermitRouteDto.TotalDist.Trim() == "" ? 0 : Convert.ToDouble(mcsPermitRouteDto.TotalDist.Trim())));
            feeRequest.PrevTotalDistance = (MaxMcsPermitRouteDto == null ? 0 : (MaxMcsPermitRouteDto.TotalDist.Trim() == "" ? 0 : Convert.ToDouble(MaxMcsPermitRouteDto.TotalDist.Trim())));
            feeRequest.NoOfPermits = context.PermitCount;
            
            setWeightFlagForCurrentSupp(context, supplementDto, feeRequest, mcsPermitOdowLoadDimDto);
            //RQ-006809 Fax surcharge
            if (ElecDelDdl.SelectedValue == "F")
            {
                feeRequest.FaxCount = 1; //RQ-006809
            }
            else
            {
                feeRequest.FaxCount = 0; //RQ-006809
            }
            // A new FeeCalculatorImpl is created for each call and only its FeeMByFeeType map is
            // returned.
            return (new FeeCalculatorImpl()).calculateFee(feeRequest).FeeMByFeeType;
        }

        /// <summary>
        /// Setup Weight Flag for current supplement
        /// </summary>
        /// <param name="context"></param>
        /// <param name="supplementDto"></param>
        /// <param name="feeRequest"></param>
        /// <param name="mcsPermitOdowLoadDimDto"></param>
        private void setWeightFlagForCurrentSupp(SessionContext context, ODSupplementDto supplementDto, FeeRequest feeRequest, McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDto)
        {
            // OPT-1 copies the load record's HTA flag, or NO without a record. OPT-2 and OPT-3 set
            // each flag to YES when any load chart row has the matching only-flag, and never set a
            // flag to NO. Any other panel type leaves all four flags untouched.
            if (StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-1"))
            {
                feeRequest.WeightHTA_F = (mcsPermitOdowLoadDimDto != null ? mcsPermitOdowLoadDimDto.GrossWeightHtaF : Constants.NO);
            }
            else if (StringUtil.equalsIgnoreCaseOr(LoadPanelType, new[] { "OPT-2", "OPT-3" }))
            {
                if (mcsPermitOdowLoadDimDto != null)
                {
                    List<PermitLoadChartValDtoVo> dtoVoList = odowServiceLocator.getMcsPermitLoadChartService().GetPermitLoadChartValDtoVos(ODOWSettings.BaseJuris, supplementDto.PermitCode, supplementDto.PermitDefSeqNbr, mcsPermitOdowLoadDimDto.LoadChartUid, context.UserLanguagePref);
                    // Any() over the chart rows means a single matching row is enough, and an
                    // empty list sets nothing.
                    if (dtoVoList.Any(a => a.WeightHtaOnly == Constants.YES))
                    {
                        feeRequest.WeightHTA_F = Constants.YES;
                    }
                    if (dtoVoList.Any(a => a.WeightStdOnly == Constants.YES))
                    {
                        feeRequest.WeightStandard_F = Constants.YES;
                    }
                    if (dtoVoList.Any(a => a.WeightSpcOnly == Constants.YES))
                    {
                        feeRequest.WeightSpecial_F = Constants.YES;
                    }
                    if (dtoVoList.Any(a => a.WeightEnhOnly == Constants.YES))
                    {
                        feeRequest.WeightEnhanced_F = Constants.YES;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the PreviousPermit weight flags from the previous supplement's load record and load
        /// chart, by the same LoadPanelType rules as setWeightFlagForCurrentSupp.
        /// </summary>
        private void setWeightFlagForOldSupp(SessionContext context, ODSupplementDto oldOdSupplementDto, FeeRequest feeRequest, McsPermitOdowLoadDimDto oldMcsPermitOdowLoadDimDto)
        {
            if (StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-1"))
            {
                feeRequest.PreviousPermitWeightHTA_F = (oldMcsPermitOdowLoadDimDto != null ? oldMcsPermitOdowLoadDimDto.GrossWeightHtaF : Constants.NO);
            }
            else if (StringUtil.equalsIgnoreCaseOr(LoadPanelType, new[] { "OPT-2", "OPT-3" }))
            {
                if (oldMcsPermitOdowLoadDimDto != null)
                {
                    List<PermitLoadChartValDtoVo> PrevpermitLoadChartValDtoVo = odowServiceLocator.getMcsPermitLoadChartService().GetPermitLoadChartValDtoVos(ODOWSettings.BaseJuris, oldOdSupplementDto.PermitCode, oldOdSupplementDto.PermitDefSeqNbr, oldMcsPermitOdowLoadDimDto.LoadChartUid, context.UserLanguagePref);
                    if (PrevpermitLoadChartValDtoVo.Any(a => a.WeightHtaOnly == Constants.YES))
                    {
                        feeRequest.PreviousPermitWeightHTA_F = Constants.YES;
                    }
                    if (PrevpermitLoadChartValDtoVo.Any(a => a.WeightStdOnly == Constants.YES))
                    {
                        feeRequest.PreviousPermitWeightStandard_F = Constants.YES;
                    }
                    if (PrevpermitLoadChartValDtoVo.Any(a => a.WeightSpcOnly == Constants.YES))
                    {
                        feeRequest.PreviousPermitWeightSpecial_F = Constants.YES;
                    }
                    if (PrevpermitLoadChartValDtoVo.Any(a => a.WeightEnhOnly == Constants.YES))
                    {
                        feeRequest.PreviousPermitWeightEnhanced_F = Constants.YES;
                    }
                }
            }
        }

        /// <summary>
        /// Call Async or Cancel Bill
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>        
        private void CallAsynchronouslyOrCancel(object sender, EventArgs e)
        {
            // Reloads the current supplement. If its state indicator is "I" (case-insensitive),
            // the bill is cancelled through CancelBillBtn_Click. Otherwise, including when no
            // supplement is found, the tab menu's asynchronous call runs with "Billing".
            SessionContext context = ODOWSettings.SessionContext;
            int permitAccountNbr = context.getPermitAccountNo();
            string permitCode = context.getPermitCd();
            short permitCcYy = context.getPermitCcYy();
            short permitMm = context.PermitMm;
            int sessionNbr = context.getPermitSupSeqNo();
            short supplementNbr = context.getSupplementNbr();
            ODSupplementDto supplementDto = odowServiceLocator.getODSupplementService().getSupplement(permitAccountNbr, permitCode, permitCcYy, sessionNbr, supplementNbr, permitMm);
            if (supplementDto != null && StringUtil.equalsIgnoreCase(supplementDto.getSuppStateInd(), "I"))
            {
                CancelBillBtn_Click(new object(), new EventArgs());
            }
            else
            {
                TransactTabMenu.CallAsynchronously(new object(), new EventArgs(), "Billing");
            }
        }

        /// <summary>
        /// Billing FeeDetailsGrid - Row Data Bound
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void FeeDetailsGrid_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // For external users the fourth cell (index 3) is disabled in every row, including the
            // header and footer.
            if (!ODOWSettings.SessionContext.IsInternal)
            {
                e.Row.Cells[3].Enabled = false;
            }
            // The footer total is re-read from TotalDueTxt, so that text must parse as a decimal
            // under the current culture.
            if (e.Row.RowType == DataControlRowType.Footer)
            {
                ((Label)e.Row.FindControl("lblTotalDueAmt")).Text = StringUtil.amtToString(Convert.ToDecimal(TotalDueTxt.Text));
            }
        }
    }
}
