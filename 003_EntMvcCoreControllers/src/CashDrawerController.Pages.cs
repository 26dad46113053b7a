/*
 * Routes the cash drawer pages to their handlers and carries a drawer count through its steps.
 * Opening a hold or maintenance count builds a fresh model from the user's open drawer at the
 * signed-in location. A posted count is bound back together with any supervisor approval, which is
 * checked and placed in route data for the handlers of the same request. The entry page is chosen
 * from the session's IrpFunction, so hold and maintenance share every handler, and the reason and
 * bank lists are not posted, so bindLists runs before a count page is shown again. Inquiry and
 * report pages read drawers through the query services, and saving a reconciliation hands the
 * corrected totals to the command service and redirects to the confirmation page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EntServiceLayer.Standard.Service.ICommand;
using EntServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Extensions;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Models.CashDrawer;
using Utility.Core.Models.Payment;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;
using static Utility.Standard.Util.Constants;
using static Utility.Standard.Util.ControllerConstants;

namespace EntMvc.Core.Controllers
{
    /// <summary>
    /// The cash drawer screens' constructor and page dispatch, and the page handlers and helpers
    /// that the other parts call. Hold and maintain (IrpFunction CASH_DRAWER_HOLD or
    /// CASH_DRAWER_MAINTAIN): the count is entered on ConfirmCashDrawerHold/-Maint (opened as
    /// CashDrawerHold/-Maint), checked by CashDrawerHold_MaintainProceed, shown on
    /// CashDrawerHold/-Maint and saved from there by CashDrawerHold_MaintainViewProceed.
    /// </summary>
    public partial class CashDrawerController
    {
        /// <summary>The pay types that are not counted in a drawer (escrow, instalments, overpayments).</summary>
        private static readonly string[] NotCountedPayTypes = { "CIESCIRP", "CIIPR", "UIIPR", "CIESCPMT", "CIOPR", "UIESCPMT", "UIOPR" };

        /// <summary>The bills and coins counted by denomination.</summary>
        private static readonly string[] BillsAndCoins = { "100", "50", "20", "10", "5", "2", "1", "0.25", "0.10", "0.05", "0.01" };

        /// <summary>
        /// Decrypts the Arguments query value of the cart report into drawer ids.
        /// </summary>
        private readonly ServiceUtil _ServiceUtil;
        private readonly ICdAppQueryService _cdAppQueryService;
        /// <summary>
        /// Builds the cheque and certified-funds report that chequeDetailsFilePath merges into a
        /// PDF.
        /// </summary>
        private readonly EntServiceLayer.Standard.Util.EntGenerateReport _EntGenerateReport;

        /// <summary>
        /// Stores each injected service in a field for the page handlers; the base constructor
        /// receives the HTTP context accessor.
        /// </summary>
        public CashDrawerController(IHttpContextAccessor httpContextAccessor, ICashDrawerQueryService cashDrawerQueryService, ICashDrawerCommandService cashDrawerCommandService,
            IPaymentQueryService paymentQueryService, ICodeTableQueryService codeTableQueryService, ICdLocationQueryService cdLocationQueryService,
            IMvUserSecurityQueryService mvUserSecurityQueryService, IIRPQueryService irpQueryService, ICoreUtil coreUtil, ServiceUtil serviceUtil,
            IEntClientQueryService entClientQueryService, IMvCartSrvcFeeQueryService mvCartSrvcFeeQueryService, ICartQueryService cartQueryService,
            IEntInvoiceQueryService entInvoiceQueryService, IPermitSuppQueryService permitSuppQueryService, IIRPPostPaymentQueryService irpPostPaymentQueryService,
            IIRPCancelPaymentQueryService irpCancelPaymentQueryService, IOOPostPaymentQueryService ooPostPaymentQueryService, IIFTAQueryServices iftaQueryServices,
            IFTAXQueryService ftaxQueryService, ICdAppQueryService cdAppQueryService, EntServiceLayer.Standard.Util.EntGenerateReport entGenerateReport,
            IBusinessDayQueryService businessDayQueryService, IBusinessDayCommandService businessDayCommandService,
            GenServiceLayer.Standard.Service.ICommand.ICorrespondenceCommandService correspondenceCommandService) : base(httpContextAccessor)
        {
            _businessDayQueryService = businessDayQueryService;
            _businessDayCommandService = businessDayCommandService;
            _CorrespondenceCommandService = correspondenceCommandService;
            _cdAppQueryService = cdAppQueryService;
            _EntGenerateReport = entGenerateReport;
            _ServiceUtil = serviceUtil;
            _entClientQueryService = entClientQueryService;
            _mvCartSrvcFeeQueryService = mvCartSrvcFeeQueryService;
            _CartQueryService = cartQueryService;
            _EntInvoiceQueryService = entInvoiceQueryService;
            _PermitSuppQueryService = permitSuppQueryService;
            _irpPostPaymentQueryService = irpPostPaymentQueryService;
            _irpCancelPaymentQueryService = irpCancelPaymentQueryService;
            _ooPostPaymentQueryService = ooPostPaymentQueryService;
            _iIFTAQueryServices = iftaQueryServices;
            _iFTAXQueryService = ftaxQueryService;
            _cashDrawerQueryService = cashDrawerQueryService;
            _cashDrawerCommandService = cashDrawerCommandService;
            _paymentQueryService = paymentQueryService;
            _CodeTableQueryService = codeTableQueryService;
            _CdLocationQueryService = cdLocationQueryService;
            _iMvUserSecurityQueryService = mvUserSecurityQueryService;
            _irpQueryService = irpQueryService;
            _CoreUtil = coreUtil;
        }

        /// <summary>
        /// Maps the page being opened or posted to its handler; hold and maintenance pages share
        /// handlers because confirmPage picks the page from the session's function. A page not
        /// listed returns null.
        /// </summary>
        public override ActionResult ProcessRequest(IFormCollection form, DisplayPage displayPage)
        {
            switch (displayPage)
            {
                case DisplayPage.ConfirmCashDrawerHold:
                case DisplayPage.ConfirmCashDrawerMaint:
                    return HandleConfirmCashDrawerHold();
                case DisplayPage.CashDrawerHold:
                case DisplayPage.CashDrawerMaint:
                    return HandleCashDrawerHold(form);
                case DisplayPage.ReconcileCashDrawerSearch:
                    return HandleReconcileCashDrawerSearch(form);
                case DisplayPage.CashDrawerViewVehicleDetail:
                    return HandleCashDrawerViewVehicleDetail();
                case DisplayPage.CashDrawerTransReport:
                    return HandleCashDrawerTransReport();
                case DisplayPage.TransactionInquiry:
                    return HandleTransactionInquiry(form);
                case DisplayPage.ReconcileCashDrawer:
                    // The reconcile and deposit pages check any supervisor approval before their
                    // handlers run, so the approval is already in route data when they read it.
                    bindOverrideAuthenticator();
                    return HandleReconcileCashDrawer(form);
                case DisplayPage.ReconcileCashDrawerView:
                    return HandleReconcileCashDrawerView(form);
                case DisplayPage.CashDrawerInquiry:
                    return HandleCashDrawerInquiry();
                case DisplayPage.CashDrawerInquiryView:
                    return HandleCashDrawerInquiryView(form);
                case DisplayPage.ReconcileInquiryView:
                    return HandleReconcileInquiryView(form);
                case DisplayPage.DepositCashDrawer:
                    bindOverrideAuthenticator();
                    return HandleDepositCashDrawer(form);
                case DisplayPage.DepositCashDrawerView:
                    return HandleDepositCashDrawerView(form);
                default:
                    return null;
            }
        }

        /// <summary>The count being entered: Proceed checks it, Select opens the drawer of another user.</summary>
        private ActionResult HandleConfirmCashDrawerHold()
        {
            // Binds the count and any supervisor approval in one step, then acts on the button
            // pressed; an unknown button returns null.
            CashDrawerHoldVM model = bindCashDrawerHold();
            switch (model.form_button_Name)
            {
                case Buttons.Quit:
                    return Quit();
                case Buttons.Proceed:
                    return CashDrawerHold_MaintainProceed(model);
                case Buttons.Select:
                    // Clearing ModelState makes the page show the other user's newly built count
                    // rather than the values just posted, which the view's helpers would otherwise
                    // prefer.
                    ModelState.Clear();
                    return InitializeCashDrawerHold(model.CashDrawerUserId);
                default:
                    return null;
            }
        }

        /// <summary>Opened: a new count of the user's open drawer. Posted from the checked count: save it, go back to it, or show the cheque details.</summary>
        private ActionResult HandleCashDrawerHold(IFormCollection form)
        {
            // Opened without a post, the count starts from the signed-in user's own drawer; Select
            // on the entry page is the way to another user's.
            if (!IsPostBack)
                return InitializeCashDrawerHold(webContext.UserId);
            CashDrawerHoldVM model = bindCashDrawerHold();
            switch (model.form_button_Name)
            {
                case Buttons.Quit:
                    return Quit();
                case Buttons.Proceed:
                    return CashDrawerHold_MaintainViewProceed(model);
                case Buttons.CheckDetails:
                    return CashDrawerHoldMaintain_CheckDetails(form, model);
                case Buttons.Back:
                    // Back returns to the entry page with the posted count; the reason code and
                    // bank lists are not posted, so they are rebuilt first.
                    bindLists(model);
                    return View(confirmPage(), model);
                default:
                    return null;
            }
        }

        /// <summary>The posted count, and in the route data the supervisor's approval posted with it (overrideAuthenticatorVM.*).</summary>
        private CashDrawerHoldVM bindCashDrawerHold()
        {
            CashDrawerHoldVM model = new CashDrawerHoldVM();
            // Binding is awaited synchronously with Wait, so the model is filled before the
            // approval is bound and the model returned.
            TryUpdateModelAsync(model).Wait();
            bindOverrideAuthenticator();
            return model;
        }

        /// <summary>The supervisor's approval posted with a page (overrideAuthenticatorVM.*), checked, into the route data.</summary>
        private void bindOverrideAuthenticator()
        {
            OverrideAuthenticatorVM authenticator = new OverrideAuthenticatorVM();
            TryUpdateModelAsync(authenticator, ControllerConstants.OverrideAuthenticatorVM).Wait();
            // Only a posted supervisor user name triggers the lookup; without one the
            // authenticator goes into route data exactly as bound from the form.
            if (StringUtil.isNotBlank(authenticator.OUserName))
            {
                // The user id is trimmed and upper-cased before the lookup, so " super1 " and
                // "SUPER1" find the same record.
                MvUserSecurityDto supervisor = _iMvUserSecurityQueryService.getMvUserSecurityDtoByUserId(authenticator.OUserName.Trim().ToUpper());
                // Approved only when the user exists, the posted password equals the stored one,
                // and the user's role matches, ignoring case, one of the comma-separated
                // IrpSettings.SuperRoles entries.
                authenticator.IsAuthenticated = supervisor != null && supervisor.UserPassword == authenticator.Password
                                                && StringUtil.equalsIgnoreCaseOr(supervisor.UserRole, IrpSettings.SuperRoles.Split(','));
            }
            // Route data lives for this request only, so each posted page binds the approval
            // again.
            RouteData.Values[ControllerConstants.OverrideAuthenticatorVM] = authenticator;
        }

        /// <summary>A new count of the user's open drawer at the signed-in location, with the system's total of each pay type.</summary>
        private ActionResult InitializeCashDrawerHold(string userId)
        {
            // A null user id becomes empty, and the id is trimmed and upper-cased so it matches
            // the stored drawer's user. BusDt starts as today and is replaced by the drawer's own
            // date when a drawer is found.
            CashDrawerHoldVM model = new CashDrawerHoldVM { CashDrawerUserId = (userId ?? string.Empty).Trim().ToUpper(), BusDt = DateTime.Today };
            CdLocationDto location = _CdLocationQueryService.getCdLocationDto(webContext.LocId);
            // Denomination counting follows the location's DenLog flag; a missing location means
            // no denomination rows.
            model.DenFlag = location != null && location.DenLog == "Y";
            if (model.DenFlag)
            {
                model.denomination = fillDenonination();
                // The Canadian count gets its own list of the same eleven bills and coins, filled
                // independently of the US one.
                if (Constants.IsCanadianJurisdiction) model.denominationCAD = fillDenonination();
            }
            List<MvCdReconPayTypeDto> systemTotals = new List<MvCdReconPayTypeDto>();
            // Only an open ("O") drawer of this user, today and at this location qualifies; if
            // several match, the first returned is used.
            MvCashDrDto drawer = _cashDrawerQueryService.searchByUserIdLocIdBusDtStatus(model.CashDrawerUserId, DateTime.Today, webContext.LocId, "O").FirstOrDefault();
            if (drawer == null)
            {
                // With no open drawer the page is still shown, with the error and system totals of
                // zero, since systemTotals stays empty.
                ModelState.AddModelError(string.Empty, Constants.UtilSettings.ApplicationMessages("ENTCASH40", model.CashDrawerUserId, webContext.LocId).getMessage());
            }
            else
            {
                // The displayed id joins drawer id and location, e.g. drawer 42 at location ABC
                // gives "42-ABC"; handlers that get it back split on '-' and take the first part.
                model.CashDrawerId = drawer.CashDrId + "-" + drawer.LocId;
                model.BusDt = drawer.BusDt;
                // The drawer's latest count supplies the id under which the system totals and the
                // float amounts are read.
                int reconId = _cashDrawerQueryService.getMaxReconDtoForChDrIdForDeposit(drawer.CashDrId).ReconId;
                systemTotals = _cashDrawerQueryService.getMvCdReconPayTypeDtos(reconId, "O");
                // The US float is read for pay type UICSH and, in a Canadian jurisdiction, the
                // Canadian float for CICSH.
                model.MinFloatAmt = _paymentQueryService.getFloatAmt(reconId, "UICSH");
                if (Constants.IsCanadianJurisdiction) model.MinFloatAmtCAD = _paymentQueryService.getFloatAmt(reconId, "CICSH");
            }
            // Every pay type except those in NotCountedPayTypes gets a row. A USD pay type goes to
            // the US list; any other currency goes to the Canadian list only in a Canadian
            // jurisdiction and is otherwise dropped.
            foreach (CdPayTypeDto payType in _CodeTableQueryService.getPayTypeDtos(webContext.ToSessionContext()).Where(a => !StringUtil.equalsIgnoreCaseOr(a.PayType, NotCountedPayTypes)))
            {
                // A pay type can have several system rows, so they are summed: two UICSH rows of
                // 120 and 80 give a system total of 200, and a pay type with none gives 0.
                MvCdReconPayTypeVM row = new MvCdReconPayTypeVM { PayDesc = payType.PayTypeDesc, SystemTotal = systemTotals.Where(s => s.PayType == payType.PayType).Sum(s => s.TotSysAmt) };
                if (payType.CurrencyType == "USD")
                    model.MvCdReconPayTypeVMList.Add(row);
                else if (Constants.IsCanadianJurisdiction)
                    model.MvCdReconPayTypeVMListForCa.Add(row);
            }
            // The expected cash is the float plus the cash taken: a float of 100 and UICSH totals
            // of 120 and 80 give a balance of 300. The Canadian balance is worked out the same way
            // from CICSH, even outside a Canadian jurisdiction.
            model.CurrentBal = model.MinFloatAmt + systemTotals.Where(s => s.PayType == "UICSH").Sum(s => s.TotSysAmt);
            model.CurrentBalCAD = model.MinFloatAmtCAD + systemTotals.Where(s => s.PayType == "CICSH").Sum(s => s.TotSysAmt);
            bindLists(model);
            return View(confirmPage(), model);
        }

        /// <summary>The drawer's cheque and certified-funds payments as a PDF (its path, blank when there are none), made as the reconcile page makes them.</summary>
        private string chequeDetailsFilePath(int cashDrId)
        {
            bool found = false;
            // Reads today's payments of the drawer at the signed-in location whose pay types are
            // listed in Constants.CheckDetails, passed as one comma-separated string.
            List<CheckDetailVO> payments = _cashDrawerQueryService.getPayTypeDetails(cashDrId, webContext.LocId, DateTime.Today, string.Empty, string.Join(",", Constants.CheckDetails), string.Empty, 0);
            // Payments are split by pay type prefix, CI into the first list and UI into the
            // second; any other prefix is left out of the report. found is set by the report call.
            string report = _EntGenerateReport.generateChequeDetailsReport(payments.Where(p => p.PayType.StartsWith("CI")).ToList(), payments.Where(p => p.PayType.StartsWith("UI")).ToList(),
                new List<CheckDetailVO>(), new List<CheckDetailVO>(), 0, cashDrId, ref found, AppResources.lblcheckdetail, webContext.ToSessionContext(), false);
            // The file name carries the drawer id and a timestamp to the millisecond, so reports
            // made for the same drawer don't share a name.
            string fileName = Constants.AppUtil.getReportFileName("CheckCashDetails_" + cashDrId + "_" + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff"), Constants.CredentialFileSuffix.PDF, webContext.UserId);
            // The single report is merged into a PDF under MergeFilePath, and the merged file's
            // path is returned.
            return Constants.AppUtil.mergePdfFiles(new List<string> { report }, Constants.IrpSettings.MergeFilePath, fileName, false);
        }

        /// <summary>The page the count is entered on.</summary>
        private string confirmPage()
        {
            // Any function other than CASH_DRAWER_MAINTAIN, compared ignoring case, gets the hold
            // page.
            return (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "CASH_DRAWER_MAINTAIN") ? DisplayPage.ConfirmCashDrawerMaint : DisplayPage.ConfirmCashDrawerHold).ToString();
        }

        /// <summary>The reason codes and banks, which are not posted back.</summary>
        private void bindLists(CashDrawerHoldVM model)
        {
            // One list instance is built and shared by every row of both currencies, so the code
            // table is read once per call.
            List<SelectListItem> reasonCodes = AppUtil.getSelectListItemsWithCode(_CodeTableQueryService.getAllCodeTable("RESNCODE", webContext.UserLanguagePref), true).ToSelectListItems();
            foreach (MvCdReconPayTypeVM row in model.MvCdReconPayTypeVMList.Concat(model.MvCdReconPayTypeVMListForCa))
                row.ReasonCodeList = reasonCodes;
            model.BankCodeList = bindbankddl().ToSelectListItems();
        }

        private List<SelectListItemVo> bindbankddl()
        {
            return AppUtil.getSelectListItemsWithCode(_CodeTableQueryService.getAllCodeTable("BANKS", webContext.UserLanguagePref), true);
        }

        private List<Denomination> fillDenonination()
        {
            // One Denomination per entry of BillsAndCoins, in the same order from 100 down to
            // 0.01.
            return BillsAndCoins.Select(b => new Denomination { billCoin = b }).ToList();
        }

        /// <summary>One count row per pay type.</summary>
        private List<MvCdReconPayTypeDto> initializePayType(List<CdPayTypeDto> payTypes, string locId)
        {
            return payTypes.Select(p => new MvCdReconPayTypeDto { PayType = p.PayType, PayTypeDesc = p.PayTypeDesc, CurrencyType = p.CurrencyType }).ToList();
        }

        /// <summary>Counted by denomination, the cash counted is the denominations' total.</summary>
        private void setTotal(CashDrawerHoldVM model)
        {
            // Without denomination counting, the cash totals are kept as the user entered them.
            if (!model.DenFlag)
                return;
            setCashTotal(model.denomination, model.MvCdReconPayTypeVMList);
            if (Constants.IsCanadianJurisdiction)
                setCashTotal(model.denominationCAD, model.MvCdReconPayTypeVMListForCa);
        }

        private static void setCashTotal(List<Denomination> denominations, List<MvCdReconPayTypeVM> rows)
        {
            // Each denomination's denTotal is built first. Every row described as Cash, ignoring
            // case, then takes their sum, which replaces any cash amount typed in.
            denominations.ForEach(d => d.createDenTotal());
            foreach (MvCdReconPayTypeVM row in rows.Where(r => StringUtil.equalsIgnoreCase(r.PayDesc, "Cash")))
                row.Total = denominations.Sum(d => d.denTotal);
        }

        /// <summary>
        /// The cash drawer inquiry's search: Search lists the drawers by id, user and business dates (ViewBag.Drawers),
        /// Select (CashDrawerId) shows the drawer at its latest count.
        /// </summary>
        private ActionResult HandleCashDrawerInquiry()
        {
            CashDrawerInquiryVM model = new CashDrawerInquiryVM();
            TryUpdateModelAsync(model).Wait();
            // On a first visit the switch gets null, matches no case and shows the empty search
            // page.
            switch (IsPostBack ? model.form_button_Name : null)
            {
                case Buttons.Quit:
                    return Quit();
                case Buttons.Select:
                    // Select posts the grid's "id-location" value; e.g. "42-ABC" gives drawer 42.
                    int cashDrId = StringUtil.ConvertToInt(model.CashDrawerId.Split('-')[0]);
                    // The inquiry opens at the drawer's latest count.
                    return CashDrawerInquiryDetails(cashDrId, _cashDrawerQueryService.getMaxReconDtoForChDrIdForDeposit(cashDrId).ReconId, model);
                case "Search":
                    int total = 0;
                    // Here CashDrawerId is the search box value, converted whole. Empty dates are
                    // sent as DateTime.MinValue, results are sorted by CASH_DR_ID ascending, and
                    // only the first table of the result is shown.
                    ViewBag.Drawers = _cashDrawerQueryService.searchByCashDrIdUserId(StringUtil.ConvertToInt(model.CashDrawerId), model.CashDrawerUserId,
                        model.BusDtFrom ?? DateTime.MinValue, model.BusDtTo ?? DateTime.MinValue, webContext.OfficeId, -1, "CASH_DR_ID", SortDirection.Ascending, 0, ref total).Tables[0];
                    model.isDisplayGrid = true;
                    break;
            }
            return View("CashDrawerInquiry", model);
        }

        /// <summary>The drawer's header, totals by pay type and comments at count reconId.</summary>
        private ActionResult CashDrawerInquiryDetails(int cashDrId, int reconId, CashDrawerInquiryVM model)
        {
            // Reads the drawer, the count reconId and the inquiry map for that drawer and count,
            // and hands all three with the model to populateData.
            return populateData(_cashDrawerQueryService.getCasgDrDtoByCashDrId(cashDrId), _cashDrawerQueryService.getMvCdReconDto(reconId),
                _cashDrawerQueryService.getCashDrawerInquiryMap(cashDrId, reconId), model);
        }

        private CashDrawerInquiryVM bindAllDropdowns(CashDrawerInquiryVM model)
        {
            return model;
        }

        /// <summary>The reconcile inquiry of the drawer's count reconId again.</summary>
        private ActionResult ReconcileCashDrawerInquiryDetails(int cashDrId, int reconId, CashDrawerReconcileVM model)
        {
            // A fresh inquiry model carries the reconcile model's InqStatus as both its InqStatus
            // and its Status.
            return loadForReconcileInquiry(cashDrId, reconId, new CashDrawerInquiryVM { InqStatus = model.InqStatus, Status = model.InqStatus });
        }

        /// <summary>Back from the reconcile inquiry to the drawer's inquiry.</summary>
        private ActionResult ReconcileInquiryView_Back(CashDrawerReconcileVM model, IFormCollection form)
        {
            // The drawer id is the part of CashDrawerId before '-', and a missing ReconId is
            // passed as 0.
            return CashDrawerInquiryDetails(StringUtil.ConvertToInt(model.CashDrawerId.Split('-')[0]), model.ReconId ?? 0, new CashDrawerInquiryVM());
        }

        /// <summary>Saves the checked reconciliation and shows its message on the confirmation page.</summary>
        private ActionResult ReconcileCashDrawerView_Reconcile(CashDrawerReconcileVM model, IFormCollection form)
        {
            // US rows are adjusted by the US opening float and Canadian rows by the Canadian one;
            // the US rows come first in the saved list.
            List<MvCdReconPayTypeDto> payTypes = getRowsFromGrid(model.ReconcileCashDrVoList).Select(p => toReconPayTypeDto(p, "USD", model.InitialFloat))
                .Concat(getRowsFromGrid(model.ReconcileCashDrVoListCAD).Select(p => toReconPayTypeDto(p, "CAD", model.InitialFloatCAD))).ToList();
            // The denomination totals are built before conversion, so each DenominationVo carries
            // its total.
            model.denomination.ForEach(d => d.createDenTotal());
            model.denominationCAD.ForEach(d => d.createDenTotal());
            // Empty closing floats are saved as 0.
            AppErrors messages = _cashDrawerCommandService.reconcileCashDrawer(StringUtil.ConvertToInt(model.CashDrawerId.Split('-')[0]), payTypes,
                model.ClosingFloat ?? 0, model.ClosingFloatCAD ?? 0, model.BankCode, model.denomination.Select(d => d.ToDenominationVo()).ToList(),
                model.denominationCAD.Select(d => d.ToDenominationVo()).ToList(), model.CommentsVM1.getCommentList(), webContext.ToSessionContext());
            // The messages go into the session because the confirmation page is reached by
            // redirect, in a new request.
            webContext.AppErrors.Set(messages);
            return RedirectToAction("ProcessRequest", "General", new { displayPage = DisplayPage.ConfirmationPage });
        }

        /// <summary>The corrected amount (Amt), the system's total and the difference (corrected less system, and for cash less the drawer's float cashFloat) of a pay type.</summary>
        private static MvCdReconPayTypeDto toReconPayTypeDto(MvCdReconPayTypeVo payType, string currencyType, decimal cashFloat)
        {
            // Example: for UICSH with Amt 500, TotSysAmt 350 and a float of 100, AdjAmt is 500 -
            // 350 - 100 = 50. For a cheque pay type with the same amounts AdjAmt is 150, as no
            // float is taken off.
            return new MvCdReconPayTypeDto { PayType = payType.PayType, PayTypeDesc = payType.PayTypeDesc, CurrencyType = currencyType, TotSysAmt = payType.TotSysAmt,
                Amt = payType.Amt, AdjAmt = payType.Amt - payType.TotSysAmt - (StringUtil.equalsIgnoreCaseOr(payType.PayType, "UICSH", "CICSH") ? cashFloat : 0), AdjReason = payType.AdjReason };
        }

        /// <summary>A pay-type row chosen: the page shows the pay type's payments.</summary>
        private CashDrawerReconcileVM fillPaymentDetails(CashDrawerReconcileVM model, IFormCollection form)
        {
            model.displayPayTypePopUp = true;
            return model;
        }

        /// <summary>The denominations counted: their totals and the cash they make.</summary>
        private CashDrawerReconcileVM fillDenominationPopUp(CashDrawerReconcileVM model, IFormCollection form)
        {
            // Cash is replaced by the sum of the denominations' totals after each total is built.
            model.denomination.ForEach(d => d.createDenTotal());
            model.Cash = model.denomination.Sum(d => d.denTotal);
            return model;
        }

        /// <summary>The pay types other than the escrow ones.</summary>
        private static List<CdPayTypeDto> RemoveEscrowPayTypes(List<CdPayTypeDto> payTypes)
        {
            // The match on "ESC" is case-sensitive and anywhere in the code, so "UIESCPMT" is
            // removed while a null pay type is kept.
            return payTypes.Where(p => p.PayType == null || !p.PayType.Contains("ESC")).ToList();
        }

        /// <summary>
        /// The drawers by id, user or ALL (business dates), cart or invoice: Search shows the grid
        /// (getCAshDrawerListForEnq), ViewReport and VehicleByGL report on the row chosen (grid_argument).
        /// </summary>
        private ActionResult HandleTransactionInquiry(IFormCollection form)
        {
            TransactionInquiryVM model = new TransactionInquiryVM();
            // A first visit shows the page without binding the form.
            if (!IsPostBack)
                return transactionInquiry(form, model);
            TryUpdateModelAsync(model).Wait();
            // The dropdowns are refilled for every posted button, since their lists are not posted
            // back.
            fillDropdown_transactionInq(model);
            switch (model.form_button_Name)
            {
                case Buttons.Quit:
                    return Quit();
                case "Search":
                    return TransactionInquirySearch(form, model);
                case "ViewReport":
                    return TransactionInquiryViewReport(form, model);
                case "VehicleByGL":
                    return TransactionInquiryVehicleByGL(form, model);
                default:
                    // An unknown button shows the page again with what was posted.
                    return transactionInquiry(form, model);
            }
        }

        /// <summary>
        /// The vehicles of the transactions of a drawer or of all drawers (grid_argument, see
        /// getvehicledetail) in a grid that getCashDrawerVehicleDetails fills; ExportToExcel
        /// exports them.
        /// </summary>
        private ActionResult HandleCashDrawerViewVehicleDetail()
        {
            BaseViewModel model = new BaseViewModel();
            TryUpdateModelAsync(model).Wait();
            // Any other button shows the vehicle page again with the bound model.
            if (model.form_button_Name == "ExportToExcel")
                return ExportToExcel(model);
            return View("CashDrawerViewVehicleDetail", model);
        }
    
        /// <summary>
        /// The carts paid in the drawers of the query's Arguments (their ids joined with '#',
        /// encrypted), or with cartId (and paymenttype) in the query, that cart's detail.
        /// </summary>
        private ActionResult HandleCashDrawerTransReport()
        {
            CashDrawerTransReportVM model = new CashDrawerTransReportVM();
            // A cartId in the query takes precedence over Arguments and shows only that cart's
            // detail.
            if (StringUtil.isNotBlank(AppUtil.getQueryStringValue("cartId")))
                return fillCartDetailPopup(model);
            // After decryption Arguments holds drawer ids joined by '#', e.g. "12#15" gives
            // drawers 12 and 15; each piece is converted with StringUtil.ConvertToInt.
            string cashDrIds = _ServiceUtil.getWelvidexDecryptionForUrl(AppUtil.getQueryStringValue("Arguments"));
            model.Carts = _CartQueryService.getCartsByCashDrIds(cashDrIds.Split('#').Select(StringUtil.ConvertToInt).ToList());
            return View("CashDrawerTransReport", model);
        }
    }
}
