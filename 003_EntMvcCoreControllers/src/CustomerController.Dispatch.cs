/*
 * Builds the customer controller from its injected services and routes each customer page to its
 * handler. A first visit (GET) builds a new page; a post is bound into the page's model and sent
 * on by the pressed button, and a page or button not handled returns null. The session context
 * carries state between steps: IrpFunction tells new customer, update and inquiry apart,
 * AccountNumber names the customer being viewed or updated, and CurrentData carries a picked
 * GRATIS customer. Moves between pages redirect back to ProcessRequest with the next DisplayPage.
 * Each validator returns or extends an AppErrors list, so a caller can gather all messages before
 * saving.
 */
using System.Collections.Generic;
using System.Linq;
using EntMvc.Core.Util;
using EntServiceLayer.Standard.Service.ICommand;
using EntServiceLayer.Standard.Service.IQuery;
using GenOutbound.Standard.UICService.Service.IQuery;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Utility.Core.Extensions;
using Utility.Core.Interface;
using Utility.Core.Models.Customer;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.ControllerConstants;

namespace EntMvc.Core.Controllers
{
    // The constructor, the services, the page dispatcher and the helpers the other parts call.
    public partial class CustomerController : BaseController
    {
        /// <summary>
        /// "Customer", the controller name used when redirecting back to this controller.
        /// </summary>
        public static string ControllerName { get; } = nameof(CustomerController).Replace("Controller", "");

        private readonly IEntClientQueryService _entClientQueryService;
        private readonly IEntClientCommandService _entClientCommandService;
        private readonly IIRPQueryService _irpQueryService;
        private readonly IDashboardQueryService _dashboardQueryService;
        private readonly IMcsBondQueryService _mcsBondQueryService;
        private readonly IMcsSelfRegistrationQueryService _mcsSelfRegistrationQueryService;
        private readonly ICodeTableQueryService _CodeTableQueryService;
        private readonly ICommentQueryService _CommentQueryService;
        private readonly IDocumentQueryService _DocumentQueryService;
        private readonly IPaymentQueryService _paymentQueryService;
        private readonly ICdCountyQueryService _cdCountyQueryService;
        private readonly ICdJurQueryService _cdJurQueryService;
        private readonly IMvUserQueryService _MvUserQueryService;
        private readonly IUtilityQueryService _utilityQueryService;
        private readonly IActivityLog _ActivityLog;
        private readonly IDocumentIndexUpdateCommandService _iDocumentIndexUpdateCommandService;
        private readonly IUICConnectorQueryService _iUICConnectorQueryService;
        private readonly IPageControllerForEnterprise _PageControllerForEnterprise;
        private readonly ICoreUtil _CoreUtil;
        private readonly ServiceUtil _ServiceUtil;
        private readonly HtmlHelper<CustomerDetailsVM> _HtmlHelperCustomerDetailsVM;

        /// <summary>
        /// Stores each injected service in a field for the page handlers; the base constructor
        /// receives the HTTP context accessor.
        /// </summary>
        public CustomerController(IHttpContextAccessor httpContextAccessor, IEntClientQueryService entClientQueryService, IEntClientCommandService entClientCommandService,
            IIRPQueryService irpQueryService, IDashboardQueryService dashboardQueryService, IMcsBondQueryService mcsBondQueryService,
            IMcsSelfRegistrationQueryService mcsSelfRegistrationQueryService, ICodeTableQueryService codeTableQueryService, ICommentQueryService commentQueryService,
            IDocumentQueryService documentQueryService, IPaymentQueryService paymentQueryService, ICdCountyQueryService cdCountyQueryService,
            ICdJurQueryService cdJurQueryService, IMvUserQueryService mvUserQueryService, IUtilityQueryService utilityQueryService, IActivityLog activityLog,
            IDocumentIndexUpdateCommandService documentIndexUpdateCommandService, IUICConnectorQueryService uicConnectorQueryService,
            IPageControllerForEnterprise pageControllerForEnterprise, ICoreUtil coreUtil, ServiceUtil serviceUtil, HtmlHelper<CustomerDetailsVM> htmlHelperCustomerDetailsVM)
            : base(httpContextAccessor)
        {
            _entClientQueryService = entClientQueryService;
            _entClientCommandService = entClientCommandService;
            _irpQueryService = irpQueryService;
            _dashboardQueryService = dashboardQueryService;
            _mcsBondQueryService = mcsBondQueryService;
            _mcsSelfRegistrationQueryService = mcsSelfRegistrationQueryService;
            _CodeTableQueryService = codeTableQueryService;
            _CommentQueryService = commentQueryService;
            _DocumentQueryService = documentQueryService;
            _paymentQueryService = paymentQueryService;
            _cdCountyQueryService = cdCountyQueryService;
            _cdJurQueryService = cdJurQueryService;
            _MvUserQueryService = mvUserQueryService;
            _utilityQueryService = utilityQueryService;
            _ActivityLog = activityLog;
            _iDocumentIndexUpdateCommandService = documentIndexUpdateCommandService;
            _iUICConnectorQueryService = uicConnectorQueryService;
            _PageControllerForEnterprise = pageControllerForEnterprise;
            _CoreUtil = coreUtil;
            _ServiceUtil = serviceUtil;
            _HtmlHelperCustomerDetailsVM = htmlHelperCustomerDetailsVM;
        }

        /// <summary>
        /// The customer pages. A page opened (GET) is shown new; a page posted goes to the handler
        /// of the pressed button (form_button_Name).
        /// </summary>
        public override ActionResult ProcessRequest(IFormCollection form, DisplayPage displayPage)
        {
            switch (displayPage)
            {
                case DisplayPage.CustomerSearch:
                case DisplayPage.CustomerSearchWithoutTIN_USDOT:
                    // The two search pages share the binding and the buttons and differ only in
                    // the page built on GET and in which Refresh runs.
                    bool withoutTin = displayPage == DisplayPage.CustomerSearchWithoutTIN_USDOT;
                    if (!IsPostBack)
                        return withoutTin ? CustomerSearchWithoutTIN_USDOT() : CustomerSearch();
                    CustomerSearchVM search = Bind(new CustomerSearchVM());
                    switch (search.form_button_Name)
                    {
                        case Buttons.Proceed: return CustomerSearch_Proceed(search);
                        case Buttons.Refresh: return withoutTin ? CustomerNewSearch_Refresh(search) : CustomerSearch_Refresh(search);
                        case Buttons.GridSelect: return CustomerSearch_GridSelect(search);
                        case Buttons.Quit: return CustomerSearch_Quit();
                    }
                    // A posted search with a button not listed returns null.
                    return null;
                case DisplayPage.CustomerSearchGratis:
                    if (!IsPostBack)
                        return CustomerSearchGratis();
                    CustomerSearchVM gratis = Bind(new CustomerSearchVM());
                    switch (gratis.form_button_Name)
                    {
                        case Buttons.Refresh: return CustomerSearchGratis_Refresh();
                        case Buttons.GridSelect: return CustomerSearchGratis_Grid(gratis);
                        case Buttons.Quit: return Quit();
                    }
                    return null;
                case DisplayPage.CarrierNumber:
                    return CarrierNumber();
                case DisplayPage.CustomerDetails:
                case DisplayPage.CustomerDetailsPage:
                    // The details and details-page views share one handler; a GET always starts
                    // from an empty model.
                    if (!IsPostBack)
                        return CustomerDetail(new CustomerDetailsVM());
                    CustomerDetailsVM details = Bind(new CustomerDetailsVM());
                    switch (details.form_button_Name)
                    {
                        case Buttons.Proceed: return CustomerDetails_Proceed(details, form);
                        case Buttons.AddrOverride: return CustomerDetails_AddrOverride(details);
                        case Buttons.Quit: return Quit();
                    }
                    return null;
                // The summary and the consent form post the same buttons, so they share one
                // switch.
                case DisplayPage.CustomerDetailsSummary:
                case DisplayPage.ConsentForm:
                    CustomerDetailsVM summary = Bind(new CustomerDetailsVM());
                    switch (summary.form_button_Name)
                    {
                        case Buttons.Proceed: return CustomerView_Proceed(summary, form);
                        case Buttons.Back: return CustomerView_Back(summary, form);
                        // Edit rebinds the dropdowns, which are not posted, and shows the editable
                        // details page with the posted values.
                        case Buttons.Edit: bindDdlCustomerDetials(summary); return View(DisplayPage.CustomerDetailsPage.ToString(), summary);
                        case Buttons.Quit: return Quit();
                    }
                    return null;
                case DisplayPage.CustomerInquirySearch:
                    return HandleCustomerInquiry(form);
                case DisplayPage.CustomerUpdate:
                    // The grid's link: "CustomerUpdate" CmndStrSep account number, encrypted.
                    string[] link = _ServiceUtil.getWelvidexDecryptionForUrl(Request.Query["id"]).Split(Constants.CmndStrSep);
                    // The account number from the link is kept in the session, and the redirect
                    // lets the inquiry page load it on its GET.
                    webContext.AccountNumber = StringUtil.ConvertToInt(link[1]);
                    return RedirectToAction(ControllerConstants.ProcessRequest, ControllerName, new { displayPage = DisplayPage.CustomerInquiry.ToString() });
                case DisplayPage.CustomerInquiry:
                    // Opened without a post, the inquiry shows the session's customer.
                    if (!IsPostBack)
                        return CustomerInquiryDetail();
                    switch (Bind(new CustomerDetailsVM()).form_button_Name)
                    {
                        case Buttons.Edit:
                            // Edit switches the session to the update function and its header
                            // before opening the details form, so that form works as an update.
                            webContext.IrpFunction = "Update Customer";
                            webContext.SupplementDescHeader = AppResources.lblUpdateClient;
                            return CustomerDetail(new CustomerDetailsVM());
                        case Buttons.Quit: return Quit();
                    }
                    return null;
                case DisplayPage.LookupContinue:
                    // The lookup continues as a grid selection on the bound search model.
                    return CustomerUpdateSearch_GridSelect(Bind(new CustomerSearchVM()));
                default:
                    return null;
            }
        }

        /// <summary>
        /// Binds the posted form into the given instance synchronously and returns the same
        /// instance, so a handler can bind and switch in one expression.
        /// </summary>
        private T Bind<T>(T model) where T : class
        {
            TryUpdateModelAsync(model).Wait();
            return model;
        }

        /// <summary>
        /// The step between the search and the details form: a new customer of the function in
        /// hand (New Client unless New Service Provider or NEW_CLIENT_WITHOUT_TIN_USDOT was chosen).
        /// </summary>
        private ActionResult CarrierNumber()
        {
            // Any function other than the two listed, ignoring case, becomes New Client; e.g.
            // "Update Customer" left over from an earlier update is replaced.
            if (!StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "New Service Provider", "NEW_CLIENT_WITHOUT_TIN_USDOT"))
                webContext.IrpFunction = "New Client";
            // Clears any account left in the session, so the details form starts with no stored
            // customer.
            webContext.AccountNumber = 0;
            webContext.SupplementDescHeader = AppResources.lblNewCustomer;
            return RedirectToAction(ControllerConstants.ProcessRequest, ControllerName, new { displayPage = DisplayPage.CustomerDetails.ToString() });
        }

        /// <summary>The customer inquiry (CIQ) of the session's account.</summary>
        private ActionResult CustomerInquiryDetail()
        {
            // An account number of 0 or less skips the lookup; with no customer found, the user is
            // sent back to the inquiry search.
            EntClientDto client = webContext.AccountNumber > 0 ? CollectEntFromDatabase(webContext.AccountNumber) : null;
            if (client == null)
                return RedirectToAction(ControllerConstants.ProcessRequest, ControllerName, new { displayPage = DisplayPage.CustomerInquirySearch.ToString() });
            webContext.IrpFunction = "CustomerInquiry";
            // The model is filled from the stored customer and carries the session's function.
            CustomerDetailsVM model = FillCustomerDetailForView(new CustomerDetailsVM { IrpFunction = webContext.IrpFunction }, client);
            return View(DisplayPage.CustomerInquiry.ToString(), model);
        }

        /// <summary>The customer inquiry search page, empty.</summary>
        private ActionResult CustomerInquiry()
        {
            ModelState.Clear();
            CustomerInquirySearchVM model = new CustomerInquirySearchVM();
            // The client type list offers Carrier (C) and Service Provider (S), with nothing
            // selected.
            model.clientTypeList = Constants.AppUtil.getSelectListItemsWithCode(new Dictionary<string, string> { { "C", AppResources.hdrCarrier }, { "S", AppResources.lblServiceProvider } }, true, "").ToSelectListItems();
            return View(DisplayPage.CustomerInquirySearch.ToString(), model);
        }

        /// <summary>A picked GRATIS customer: its encrypted data (grid_argument) pre-fills the new customer.</summary>
        private ActionResult CustomerSearchGratis_GridCustomerSelection(CustomerSearchVM model)
        {
            // The grid's encrypted argument is kept as it came in CurrentData; the redirect then
            // goes through CarrierNumber to the details form.
            webContext.CurrentData = model.grid_argument;
            return RedirectToAction(ControllerConstants.ProcessRequest, ControllerName, new { displayPage = DisplayPage.CarrierNumber.ToString() });
        }

        /// <summary>The GRATIS search shows the CVIEW values it was given; they can't be changed.</summary>
        private static void SetDisabledProp(CustomerSearchVM model)
        {
            // Marks the TIN, legal name, customer type and USDOT number as disabled on the page.
            model.setDisableProp(new List<string> { nameof(model.TIN), nameof(model.LegalName), nameof(model.CustomerTypeID), nameof(model.USDOTNo) });
        }

        private void bindDropDown(CustomerSearchVM model)
        {
            // Business (B) and Individual (I), after an empty first choice, for the search page's
            // customer type.
            ViewBag.CustomerTypeList = new List<SelectListItem> { new SelectListItem("", ""), new SelectListItem("Business", "B"), new SelectListItem("Individual", "I") };
        }

        private static EntClientDto ModelToDto(CustomerSearchVM model)
        {
            EntClientDto client = new EntClientDto();
            // TIN, USDOT and parent numbers are converted from text with StringUtil.ConvertToInt;
            // the legal name goes into the business part of the client.
            client.tin = StringUtil.ConvertToInt(model.TIN);
            client.usdotNo = StringUtil.ConvertToInt(model.USDOTNo);
            client.ParentRin = StringUtil.ConvertToInt(model.ParentRin);
            client.NscNo = model.NscNumber;
            client.bussClient.BussName = model.LegalName;
            return client;
        }

        /// <summary>Records the inquiry in the activity log.</summary>
        private void SetMcsEventLog(CustomerInquirySearchVM model)
        {
            // The event is logged under the session's user, office, workstation and IP address,
            // with the searched account number, or 0 when none was entered.
            _ActivityLog.addActivityToLog(AppType.ENTERPRISE, webContext.UserId, webContext.OfficeId, webContext.WorkstationId, webContext.IPAddress, "CUSTOMER INQUIRY",
                model.AccountNo.GetValueOrDefault(), 0, 0, 0, webContext.ToSessionContext());
        }

        private void bindDdlCustomerDetials(CustomerDetailsVM model)
        {
            // The client type list preselects the model's own ClientType.
            model.RegistrantTypeList = new List<SelectListItem> { new SelectListItem("", ""), new SelectListItem("B - Business", "B"), new SelectListItem("I - Individual", "I") };
            model.clientTypeList = Constants.AppUtil.getSelectListItemsWithCode(new Dictionary<string, string> { { "C", AppResources.hdrCarrier }, { "S", AppResources.lblServiceProvider } }, true, model.ClientType).ToSelectListItems();
            foreach (var address in model.Addressess)
                address.JurList = _cdJurQueryService.getJur(true).ToSelectListItems().Select(item => { item.Selected = item.Value == address.Jur; return item; }).ToList();
        }

        private EntClientDto CollectEntFromDatabase(int can)
        {
            // Loads the stored customer for the account number given; callers treat a null result
            // as no customer.
            return _entClientQueryService.getEntDetalsByCAN(can);
        }

        /// <summary>The update form shows the stored customer as the inquiry does.</summary>
        private void FillCustomerDetailForUpdate(CustomerDetailsVM model, EntClientDto client)
        {
            // The update form reuses the inquiry's filling, so both show the same stored values.
            FillCustomerDetailForView(model, client);
        }

        /// <summary>The stored documents' reference numbers, numbers and statuses, by document type.</summary>
        private static void FillDocumentSection(List<McsDocumentRelIrpDto> documents, CustomerDetailsVM model)
        {
            foreach (McsDocumentRelIrpDto document in documents)
            {
                // Only the four document types below are mapped and others are ignored; a later
                // document of the same type overwrites an earlier one.
                string reference = document.DocRefNbr.ToString(), number = document.DocNbr.ToString();
                switch (document.DocType)
                {
                    case "PPACC": model.Document.PPADocNumber = reference; model.Document.PPADBDocNbr = number; model.Document.PrePaidAccount = document.DocStatInd; break;
                    case "SPAUT": model.Document.SPADocNumber = reference; model.Document.SPADBDocNbr = number; model.Document.ServiceProviderAuthorization = document.DocStatInd; break;
                    case "UACC": model.Document.UADocNumber = reference; model.Document.UADBDocNbr = number; model.Document.UserAccount = document.DocStatInd; break;
                    case "OTHER": model.Document.ODocNumber = reference; model.Document.ODBDocNbr = number; model.Document.Other = document.DocStatInd; break;
                }
            }
        }

        /// <summary>The documents waiting to be opened go to the page once.</summary>
        private void showDocument(CustomerDetailsVM model)
        {
            // The names are copied before the session list is cleared, so each document is offered
            // once.
            ViewBag.DocumentNames = webContext.DocumentNameArray.ToList();
            webContext.DocumentNameArray.Clear();
        }

        private static string showApplicationType(string appType, string clientType)
        {
            // A service provider always shows the service provider label, whatever appType holds;
            // otherwise a blank appType shows as Carrier.
            if (StringUtil.equalsIgnoreCase(clientType, Constants.ClientType.ServiceProvider))
                return AppResources.lblServiceProvider;
            return StringUtil.isBlank(appType) ? AppResources.hdrCarrier : appType;
        }

        /// <summary>A TIN given is a number of 1 to 999999999 (GEN1225).</summary>
        private static AppErrors validateTin(string tin)
        {
            AppErrors errors = new AppErrors();
            int number;
            // A blank TIN passes. "0", "abc" and "1234567890" fail (the last parses but exceeds
            // 999999999), while " 123 " passes because it is trimmed first.
            if (StringUtil.isNotBlank(tin) && (!int.TryParse(tin.Trim(), out number) || number < 1 || number > 999999999))
                errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1225, new[] { AppResources.lblTin, "1", "999999999" }));
            return errors;
        }

        /// <summary>A bad cheque row that is filled in needs its number, amount and date (ENTCLT101).</summary>
        private static AppErrors validateNSFDetail(CustomerDetailsVM model, AppErrors errors)
        {
            foreach (NsfClientVM check in model.NsfClient)
            {
                // A row counts as started when any of amount, date or number is given; a fully
                // empty row is skipped.
                bool any = check.CheckAmt != null || check.CheckDate != null || StringUtil.isNotBlank(check.CheckNbr);
                // Each incomplete row adds its own error, so two half-filled rows give the message
                // twice.
                if (any && (check.CheckAmt == null || check.CheckDate == null || StringUtil.isBlank(check.CheckNbr)))
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", new[] { "NSF Check" }));
            }
            return errors;
        }

        /// <summary>A physical address the lookup found invalid ("N") and nobody overrode can't be saved (IRPERRCORR73).</summary>
        private static AppErrors validateWithInvalidPhysicalAddr(CustomerDetailsVM model, AppErrors errors)
        {
            // Compared against AddressStatus.None, the status the hidden field carries after the
            // lookup.
            if (model.HdnPhyAddValidate == AddressStatus.None)
                errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPERRCORR73));
            return errors;
        }

        /// <summary>Whether the physical and the mailing address differ from the stored ones.</summary>
        private void chechPhysicalOrMailingAddrChangedOrNot(CustomerDetailsVM model, WebSessionContext context, ref bool physicalChanged, ref bool mailingChanged)
        {
            // With no stored customer both flags are left as the caller passed them.
            EntClientDto stored = CollectEntFromDatabase(context.AccountNumber);
            if (stored == null)
                return;
            physicalChanged = AddressChanged(stored, Constants.EntAddressTypes.Physical, model.Addressess[0]);
            // Address 0 is compared as the physical address and address 1 as the mailing one; with
            // a single address the mailing flag is false.
            mailingChanged = model.Addressess.Count > 1 && AddressChanged(stored, Constants.EntAddressTypes.Mailing, model.Addressess[1]);
        }

        private static bool AddressChanged(EntClientDto stored, string type, Utility.Core.Models.Address.AddressVM address)
        {
            // With no stored address of the type, an empty one is compared, so any field filled in
            // counts as a change.
            EntClientAddressDto old = stored.address.FirstOrDefault(a => a.addrType == type) ?? new EntClientAddressDto();
            // Fields are compared ignoring case, with null as empty and hyphens removed from the
            // ZIP, so "12345-6789" equals "123456789".
            return !StringUtil.equalsIgnoreCase(old.addrlineOne ?? "", address.AddrLine1 ?? "") || !StringUtil.equalsIgnoreCase(old.addrlineTwo ?? "", address.AddrLine2 ?? "")
                || !StringUtil.equalsIgnoreCase(old.city ?? "", address.City ?? "") || !StringUtil.equalsIgnoreCase(old.juris ?? "", address.Jur ?? "")
                || !StringUtil.equalsIgnoreCase((old.zip ?? "").Replace("-", ""), (address.Zip ?? "").Replace("-", ""));
        }

        /// <summary>A service provider needs the status of its Service Provider Authorization (ENTCLT101).</summary>
        private static AppErrors ValidateCustomerDetailDocument(CustomerDetailsVM model, EntClientDto client)
        {
            AppErrors errors = new AppErrors();
            // Only a service provider needs the authorization status; other client types get an
            // empty error list.
            if (StringUtil.equalsIgnoreCase(client.clientType, Constants.ClientType.ServiceProvider) && StringUtil.isBlank(model.Document.ServiceProviderAuthorization))
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", new[] { "Service Provider Authorization" }));
            return errors;
        }

        /// <summary>The fields given and the physical address must be filled in.</summary>
        private static void SetRequiredProp(CustomerDetailsVM model, List<string> requiredFields, string appType)
        {
            // The four physical address fields are appended to the given names, so ["TIN"] becomes
            // five required fields.
            model.setRequiredProps(requiredFields.Concat(new[] { "Addressess[0].AddrLine1", "Addressess[0].City", "Addressess[0].Jur", "Addressess[0].Zip" }).ToList());
        }
    }
}
