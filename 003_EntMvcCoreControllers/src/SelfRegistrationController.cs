/*
 * Runs the public customer self-registration workflow across three screens. A search page checks a
 * TIN and USDOT number against pending requests, existing enterprise clients, CVIEW and reCAPTCHA.
 * A details page collects business, address, insurance, document and security-question data. A
 * view page saves the request, or approves or rejects a stored one. Every screen posts to
 * ProcessRequest, which picks a handler by DisplayPage; each handler then switches on the posted
 * form_button_Name. Between screens the search result travels as a '#'-joined string, encrypted by
 * ServiceUtil and held in the model's TempData property, and saved requests get status P, which
 * later searches use to block a second request for the same TIN.
 */
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.Extensions.Options;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Utility.Core.Extensions;
using Utility.Standard.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.OO;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Resources;
using Microsoft.Extensions.Configuration;
using EntServiceLayer.Standard.Service.IQuery;
using EntServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.Command;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using static Utility.Standard.Util.ControllerConstants;
using GenOutbound.Standard.UICService.Service.IQuery;
using Utility.Standard.Dto.UIC;
using Utility.Core.Models.SelfRegistration;
using Utility.Core.Util;
using Utility.Core.Models.Comments;
using Utility.Core.Models.Address;
using Utility.Core.MVC;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Infrastructure;
using Utility.Standard.Interface;
using Microsoft.Extensions.DependencyInjection;
using Utility.Core.Models;
using Utility.Core.Interface;
using Utility.Core.Util.Helper;
using OODAccountDto = Utility.Standard.Dto.OO.ODAccountDto;
using IRPAccountDto = Utility.Standard.Dto.IRP.AccountDto;

namespace EntMvc.Core.Controllers
{
    /// <summary>
    /// Derives from BasePublicController, which supplies webContext, IsPostBack, UtilSettings, Quit
    /// and the ProcessRequest action overridden below. Other controllers redirect to ProcessRequest
    /// with a DisplayPage value to reach these screens, and GetDocumentDetails,
    /// GetServiceProviderDetails, SelfRegDetailsViewForInquiry and downloadDocument are the other
    /// public actions.
    /// </summary>
    [SecurityURlCopyValidateAttribute()]
    public class SelfRegistrationController : BasePublicController
    {
        #region Declares
        /// <summary>
        /// Looks up existing enterprise clients by TIN, by CAN and by client type. The search page
        /// uses it to choose between a new registration and one linked to an existing client, the
        /// details page uses it to prefill from that client, and the save step uses it to recover
        /// masked contact values.
        /// </summary>
        private readonly IEntClientQueryService _entClientQueryService;
        private readonly IMvSelfRegQuestionQueryService _mvSelfRegQuestionQueryService;
        private readonly IMcsSelfRegSrvcProvideQueryService _mcsSelfRegSrvcProvideQueryService;
        private readonly IMcsSelfRegAddrQueryService _mcsSelfRegAddrQueryService;
        private readonly IMcsSelfRegDocQueryService _mcsSelfRegDocQueryService;
        /// <summary>
        /// Reads stored self-registration requests: pending ones by TIN for the duplicate check,
        /// rejected ones by TIN for prefill, and single requests by ID for the view page.
        /// </summary>
        private readonly IMcsSelfRegistrationQueryService _mcsSelfRegistrationQueryService;
        /// <summary>
        /// Writes requests through InsertSelfRegistrationDetails and turns approved or rejected
        /// requests into customers through CreateNewCustomer.
        /// </summary>
        private readonly IMcsSelfRegistrationCommandService _mcsSelfRegistrationCommandService;
        /// <summary>
        /// Supplies the Welvidex encryption used here: the plain encrypt and decrypt pair carries
        /// the navigation string between search and details pages, and the ForUrl variants hide
        /// masked contact values and decode the download argument.
        /// </summary>
        private readonly ServiceUtil _ServiceUtil;
        private readonly IMcsSessionActivityCommandService _mcsSessionActivityCommandService;
        private readonly ICommentCommandService _CommentCommandService;
        private readonly ICommentQueryService _CommentQueryService;
        private readonly ICdJurQueryService _cdJurQueryService;
        private readonly ICodeTableQueryService _CodeTableQueryService;
        private readonly IMvUserQueryService _MvUserQueryService;
        private readonly IIRPQueryService _irpQueryService;
        private readonly IOOQueryService _ooQueryService;
        /// <summary>
        /// Sends outbound interface calls, the CVIEW lookup and the reCAPTCHA check, as UICInput
        /// objects and returns a UICOutput whose ResponseDto and AppErrors the callers inspect.
        /// </summary>
        private readonly IUICConnectorQueryService _iUICConnectorQueryService;
        private readonly ICoreUtil _CoreUtil;
        /// <summary>
        /// Typed HTML helpers used only for cNameFor, which turns a lambda such as m =&gt; m.Tin
        /// into the form field name that goes into required and disabled lists. Renaming a
        /// view-model property updates those names, whereas the literal and constant address field
        /// names used elsewhere in this controller must be changed by hand.
        /// </summary>
        private readonly HtmlHelper<SelfRegistrationVM> _SelfRegistrationVMHelper;
        private readonly HtmlHelper<SelfRegistrationSearchVM> _SelfRegistrationSearchVMHelper;
        #endregion

        #region Constructor

        /// <summary>
        /// All collaborators come from dependency injection. The MVC infrastructure services,
        /// settings, host environment and session-activity command service go to
        /// BasePublicController, and the rest are kept in the readonly fields above.
        /// </summary>
        public SelfRegistrationController(
                                IEntClientQueryService iEntClientQueryService,
                                IMvSelfRegQuestionQueryService mvSelfRegQuestionQueryService,
                                IMcsSelfRegSrvcProvideQueryService mcsSelfRegSrvcProvideQueryService,
                                IMcsSelfRegAddrQueryService mcsSelfRegAddrQueryService,
                                IMcsSelfRegDocQueryService mcsSelfRegDocQueryService,
                                IMcsSelfRegistrationQueryService mcsSelfRegistrationQueryService,
                                IMcsSelfRegistrationCommandService mcsSelfRegistrationCommandService,
                                ServiceUtil serviceUtil,
                                IMcsSessionActivityCommandService mcsSessionActivityCommandService, 
                                ICommentCommandService commentCommandService, 
                                ICommentQueryService commentQueryService,
                                ICdJurQueryService cdJurQueryService,
                                ICodeTableQueryService codeTableQueryService,
                                IMvUserQueryService mvUserQueryService,
                                IIRPQueryService irpQueryService,
                                IOOQueryService ooQueryService,
                                IUICConnectorQueryService iUICConnectorQueryService,
            IUtilSettings utilSettings,
            IHttpContextAccessor httpContextAccessor,
            IHtmlGenerator htmlGenerator,
             ICompositeViewEngine compositeViewEngine,
            IModelMetadataProvider modelMetadataProvider,
            IViewBufferScope viewBufferScope,
            IActionContextAccessor actionContextAccessor,
            IOptions<MvcViewOptions> options,
            ICoreUtil coreUtil,
            HtmlHelper<SelfRegistrationVM> SelfRegistrationVMHelper,
            HtmlHelper<SelfRegistrationSearchVM> SelfRegistrationSearchVMHelper,
            IWebHostEnvironment webHostEnvironment
        ) : base(utilSettings, httpContextAccessor, htmlGenerator, compositeViewEngine, modelMetadataProvider, viewBufferScope, actionContextAccessor, options,webHostEnvironment,mcsSessionActivityCommandService)
        {
            _iUICConnectorQueryService = iUICConnectorQueryService;
            _CoreUtil = coreUtil;
            _SelfRegistrationVMHelper = SelfRegistrationVMHelper;
            _SelfRegistrationSearchVMHelper = SelfRegistrationSearchVMHelper;
            _MvUserQueryService = mvUserQueryService;
            _entClientQueryService = iEntClientQueryService;
            _mvSelfRegQuestionQueryService = mvSelfRegQuestionQueryService;
            _mcsSelfRegSrvcProvideQueryService = mcsSelfRegSrvcProvideQueryService;
            _mcsSelfRegAddrQueryService = mcsSelfRegAddrQueryService;
            _mcsSelfRegDocQueryService = mcsSelfRegDocQueryService;
            _mcsSelfRegistrationQueryService = mcsSelfRegistrationQueryService;
            _mcsSelfRegistrationCommandService = mcsSelfRegistrationCommandService;
            _ServiceUtil = serviceUtil;
            _mcsSessionActivityCommandService = mcsSessionActivityCommandService;
            _CommentCommandService = commentCommandService;
            _CommentQueryService = commentQueryService;
            _cdJurQueryService = cdJurQueryService;
            _CodeTableQueryService = codeTableQueryService;
            _irpQueryService = irpQueryService;
            _ooQueryService = ooQueryService;
            // Defaults the session language to English when none is set, so the code-table lookups
            // below, which all pass UserLanguagePref, are made with a language value.
            webContext.UserLanguagePref = StringUtil.isNotEmpty(webContext.UserLanguagePref) ? webContext.UserLanguagePref : Constants.LanguagePreferences.ENGLISH;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Chooses the handler from the DisplayPage route value. Search, details and view pages
        /// each have their own handler; any other DisplayPage yields a null result.
        /// </summary>
        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, DisplayPage displayPage)
        {
            ActionResult actionResult;
            switch (displayPage)
            {
                case DisplayPage.SelfRegistrationSearch:
                    actionResult = SelfRegistrationSearch(incommingFormCollection);
                    break;
                case DisplayPage.SelfRegDetailsPage:
                    actionResult = HandleSelfRegDetailsPage(incommingFormCollection);
                    break;
                case DisplayPage.SelfRegDetailsViewPage:
                    actionResult = HandleSelfRegDetailsViewPage(incommingFormCollection);
                    break;
                default:
                    actionResult = null; break;
            }

            return actionResult;
        }
        private ActionResult SelfRegQuit()
        {
            // Anonymous applicants are sent to the login page by default.
            ActionResult action = RedirectToAction("ProcessRequest", LoginController.ControllerName, new { displayPage = ControllerConstants.DisplayPage.Login });
            // A signed-in user, recognised by a non-blank identity name, leaves through the base
            // Quit instead of the login redirect.
            if (StringUtil.isNotBlank(HttpContext.User.Identity.Name))
            {
                action = Quit();
            }
            return action;
        }

        /// <summary>
        /// Fills every list the details and view pages use (registration type, business type,
        /// documents, jurisdictions, languages, service providers, cell providers) and creates the
        /// address, document and service-provider collections when they are missing.
        /// FillModelFromDto and ValidateFile index into Addressess and add to or search
        /// SelfRegDocList and ServiceProviderDetList, so this method has to run before them. It
        /// also runs on each details-page postback right after binding, so lists are rebuilt for
        /// the redisplayed page.
        /// </summary>
        private void BindDetailsPageDropDown(SelfRegistrationVM model)
        {
            #region Reg Type Drop Down     
            // To get Reg Type Drop Down Items
            Dictionary<string, string> dicregtype = _CodeTableQueryService.getAllCodeTable("REGTYP", webContext.UserLanguagePref);

            model.RegTypeList = AppUtil.getSelectListItemsWithCode(dicregtype, true, "").ToSelectListItems();
            #endregion

            #region Bussiness Type Drop Down
            //To get Buss Type Drop Down Items
            Dictionary<string, string> dicBussType = _CodeTableQueryService.getAllCodeTable("CARRTYP", webContext.UserLanguagePref);

            model.BussTypeList = AppUtil.getSelectListItemsWithCode(dicBussType, true, "").ToSelectListItems();
            #endregion

            #region Document List Drop Down
            //To get  Document List Drop Down Items
            Dictionary<string, string> dicDocumentsList = _CodeTableQueryService.getAllCodeTable(BusinessConstants.TableConstants.SELFREGDOC, webContext.UserLanguagePref);
            // The document list is built in two passes so that the OTRDOC entry, when the table
            // has one, is appended after all other documents and so ends up last. The second pass
            // passes false as the flag where the first passes true.
            model.DocumentsList = AppUtil.getSelectListItemsWithCode(dicDocumentsList.Where(a => !StringUtil.equalsIgnoreCase(a.Key, BusinessConstants.IConstants.OTRDOC)).ToDictionary(a => a.Key, a => a.Value), true, "").ToSelectListItems();
            model.DocumentsList.AddRange(AppUtil.getSelectListItemsWithCode(dicDocumentsList.Where(a => StringUtil.equalsIgnoreCase(a.Key, BusinessConstants.IConstants.OTRDOC)).ToDictionary(a => a.Key, a => a.Value), false, "").ToSelectListItems());
            // IsDisplayDocuments is true only when the SELFREGDOC table returned rows;
            // GetSelfRegDocModelToDto saves documents only when this flag is set.
            model.IsDisplayDocuments = dicDocumentsList.Count > 0 ? true : false;
            #endregion

            #region Address Drop Down
            //To Get Jur list of both physical and mailling address
            if (model.Addressess == null)
            {
                // A fresh model gets exactly two addresses. Index 0 is the physical address (type
                // P), limited to physical jurisdictions and defaulted to the base jurisdiction;
                // index 1 is the mailing address (type M) with the full jurisdiction list.
                // FillModelFromDto, fillDataUsingRejectedRequest, SelfRegDetailsPageLoad and
                // ValidateSelfRegDetailsProceed all address these two positions directly.
                model.Addressess = new List<AddressVM>();
                model.Addressess.Add(new AddressVM() { index = 0, ParentPropertyName = BusinessConstants.IConstants.Addressess, AddressType = BusinessConstants.IConstants.P });
                model.Addressess[0].JurList = _cdJurQueryService.getPhyJur().ToSelectListItems();
                model.Addressess[0].Jur = UtilSettings.BaseJuris;

                model.Addressess.Add(new AddressVM() { index = 1, ParentPropertyName = BusinessConstants.IConstants.Addressess, AddressType = BusinessConstants.IConstants.M });
                model.Addressess[1].JurList = _cdJurQueryService.getJur(true).ToSelectListItems();
            }
            else
            {
                // For a bound model the jurisdiction list, index and ParentPropertyName are set
                // again on each entry that is present, so both address blocks render with the same
                // names and lists as on first load.
                if (model.Addressess[0] != null)
                {
                    model.Addressess[0].JurList = _cdJurQueryService.getPhyJur().ToSelectListItems();
                    model.Addressess[0].index = 0;
                    model.Addressess[0].ParentPropertyName = BusinessConstants.IConstants.Addressess;
                }
                if (model.Addressess[1] != null)
                {
                    model.Addressess[1].JurList = _cdJurQueryService.getJur(true).ToSelectListItems();
                    model.Addressess[1].index = 1;
                    model.Addressess[1].ParentPropertyName = BusinessConstants.IConstants.Addressess;
                }
            }
            #endregion

            #region Credential Language  Drop Down
            //To get Language Drop Down Items
            Dictionary<string, string> dicLang = _CodeTableQueryService.getAllCodeTable(BusinessConstants.TableConstants.LANGPREF, webContext.UserLanguagePref);
            model.CredLangPrefList = AppUtil.getSelectListItemsWithOutCode(dicLang, false,"").ToSelectListItems();
            #endregion

            #region Document List
            // SelfRegDocList starts empty rather than null because ValidateFile searches it and
            // FillModelFromDto adds to it without a null check.
            if (model.SelfRegDocList == null)
                model.SelfRegDocList = new List<SelfRegDocVM>();
            #endregion

            #region Service Provider List

            //To get Service Provider List

            List<SelectListItem> sellist = new List<SelectListItem>();
            // The first option has empty text and value so nothing is preselected. Clients without
            // a bussClient record are skipped, and the others show as business name and CAN with
            // the CAN as value, e.g. CAN 12345 appears as 'BussName - 12345' with value '12345'.
            sellist.Add(new SelectListItem()
            {
                Text = string.Empty,
                Value = string.Empty
            });
            List<EntClientDto> entClientDtos = _entClientQueryService.entClientDtosbyClientType(Constants.ClientType.ServiceProvider);
            foreach (var a in entClientDtos)
            {
                if (a.bussClient != null)
                {
                    sellist.Add(new SelectListItem()
                    {
                        Text = a.bussClient.BussName + " - " + a.can.ToString(),
                        Value = a.can.ToString()
                    });
                }
            }

            model.ServiceProviderList = new List<SelectListItem>();
            model.ServiceProviderList = sellist;
            #endregion

            #region Other Details 

            // Created only when missing, so a posted list of chosen providers survives the rebind.
            if (model.ServiceProviderDetList == null)
                model.ServiceProviderDetList = new List<ServiceProviderDetVM>();

            Dictionary<string, string> dicCellprvdr = _CodeTableQueryService.getAllCodeTable(BusinessConstants.TableConstants.CELLPRVDR, webContext.UserLanguagePref);
            // To get Cell Provider Drop Down Items
            model.CellproviderTypeList = AppUtil.getSelectListItemsWithCode(dicCellprvdr, true, "").ToSelectListItems();
            #endregion
        }

        #endregion

        #region Search Page


        /// <summary>
        /// Binds a fresh SelfRegistrationSearchVM from the request, blocking on the async binder,
        /// then on postback dispatches by the pressed button. A first visit renders the empty
        /// search form, and a postback with any other button name leaves the result null.
        /// </summary>
        private ActionResult SelfRegistrationSearch(IFormCollection incommingFormCollection)
        {
            SelfRegistrationSearchVM model = new SelfRegistrationSearchVM();
            ActionResult actionResult = null;
            //Update the model
            TryUpdateModelAsync(model).Wait();
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.Proceed:
                        actionResult = SelfRegistration_Proceed(model);
                        break;
                    case Buttons.Refresh:
                        actionResult = SelfRegistration_Refresh(model);
                        break;
                    case Buttons.Quit:
                        actionResult = SelfRegQuit();
                        break;

                }
            }
            else
            {
                actionResult = SelfRegistrationSearch(model);
            }
            return actionResult;
        }

        /// <summary>
        /// Renders the search page after marking required and disabled fields. Tin and both e-mail
        /// fields are always required. For a user whose role is SRVC_PRVDR the provider ID is
        /// required too, and the service-provider checkbox is required, forced on and disabled so
        /// that user cannot clear it. SelfRegDetails_Back also uses this overload to return to the
        /// search page with earlier entries.
        /// </summary>
        private ActionResult SelfRegistrationSearch(SelfRegistrationSearchVM model)
        {
            //Enable Disable
            List<string> requiredpropList = new List<string>();
            List<string> disablePropList = new List<string>();

            requiredpropList.Add((_SelfRegistrationSearchVMHelper.cNameFor(x => x.Tin)).ToString());
            requiredpropList.Add((_SelfRegistrationSearchVMHelper.cNameFor(x => x.EmailAddr)).ToString());
            requiredpropList.Add((_SelfRegistrationSearchVMHelper.cNameFor(x => x.ReEnterEmailAddr)).ToString());
            if (StringUtil.equalsIgnoreCase(webContext.Role, Constants.Rooll.SRVC_PRVDR))
            {
                requiredpropList.Add((_SelfRegistrationSearchVMHelper.cNameFor(x => x.SrvcPrvdrId)).ToString());
                requiredpropList.Add((_SelfRegistrationSearchVMHelper.cNameFor(x => x.IsServiceProvider)).ToString());
                disablePropList.Add((_SelfRegistrationSearchVMHelper.cNameFor(x => x.IsServiceProvider)).ToString());
                model.IsServiceProvider = true;
            }
            model.setRequiredProps(requiredpropList);
            model.setDisableProp(disablePropList);

            return View(DisplayPage.SelfRegistrationSearch.ToString(), model);
        }

        /// <summary>
        /// process the user inuput for the proceed buttom
        /// </summary>
        /// <param name="model">model</param>
        /// <returns>ActionResult</returns>
        private ActionResult SelfRegistration_Proceed(SelfRegistrationSearchVM model)
        {
            // The search page with the posted model is the default result; it is returned
            // unchanged when ModelState is invalid.
            ActionResult action = View(DisplayPage.SelfRegistrationSearch.ToString(), model);
            AppErrors appError = new AppErrors();
            if (this.ModelState.IsValid)
            {

                // regType ends up holding the CAN of the single matched client, not a type code,
                // and travels to the details page as AccountNbr; it stays 0 when no client
                // matched.
                int regType = 0;

                this.ModelState.Clear();
                // regFlag becomes RegistrationRequestType on the details page. It stays 0 unless a
                // case below sets 1 (no client with this TIN), 2 (one active non-provider client
                // with neither a permit nor an IRP account) or 3 (a service provider joining a
                // client that already holds such an account).
                String regFlag = "0";

                // An anonymous applicant has no identity, so the session gets the lblSelfRegExt
                // label as user ID, the web user location as office and the caller's remote IP
                // address as workstation. GetSelfRegModelToDto and the other mappers later copy
                // these into the audit fields of the saved request.
                if (StringUtil.isBlank(HttpContext.User.Identity.Name))
                {
                    webContext.UserId = AppResources.lblSelfRegExt;
                    webContext.OfficeId = UtilSettings.WebUserLocation;
                    webContext.WorkstationId = HttpContext.Connection.RemoteIpAddress.ToString();
                }

                #region I.	Business Profile Rules
                // Field checks and the reCAPTCHA verification run first; the database searches
                // below are skipped whenever they produced an error.
                ValidateCustomerSearchPage(model, webContext, appError);


                //1.	Check whether the search entry is already available in customer. If not then allow the applicant to get registered.     
                int usdotNbr = 0;
                int tinNbr = 0;


                // Both numbers are converted once here; a zero usdotNbr turns off the USDOT
                // comparison against the matched client further down.
                usdotNbr = model.UsdotNbr.ConvertToInt();
                tinNbr = model.Tin.ConvertToInt();

                MvUserDto mvUserDto = null;
                AppErrors tempAppErrors = new AppErrors();
                if (AppUtil.extractErrors(appError) == null)

                {
                    #region 1.	Check whether there is any active customer registration request in the system 
                    // A pending request (status P) for the same TIN refuses the search with
                    // ENTCLT267. GetSelfRegModelToDto saves every request with that status, so a
                    // request submitted through this workflow blocks further searches for its TIN
                    // until its status changes.
                    List<McsSelfRegistrationDto> mcsSelfRegistrationDtoList = _mcsSelfRegistrationQueryService.getMcsSelfRegistrationDtoByTinAndStatus(Convert.ToInt32(model.Tin), "P");
                    if (mcsSelfRegistrationDtoList != null && mcsSelfRegistrationDtoList.Count > 0)
                    {
                        appError.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.ENTCLT267, new string[] { model.Tin }));
                    }
                    else
                    {
                        //2.	If a request is not found in customer registration, search for the same in already registered customer .
                        List<EntClientDto> entClientDtoList = _entClientQueryService.searchTinEntClientDtoWithAllStatus(Convert.ToInt32(model.Tin));

                        if (StringUtil.equalsIgnoreCase(webContext.Role, Constants.Rooll.SRVC_PRVDR))
                        {
                            // For a service provider the provider ID is taken from the signed-in
                            // user's account number, replacing whatever was typed, so the
                            // encrypted navigation data names the provider's own account.
                            mvUserDto = _MvUserQueryService.getMvUserDto(webContext.UserId);
                            model.SrvcPrvdrId = mvUserDto.AccountNo.ToString();
                        }
                        //Case 2: Search results in zero records
                        if (entClientDtoList.Count == 0)
                        {
                            //No records found.Go to self registrarion details screen. 
                            regFlag = "1";
                        }
                        //Case 1: Search results in one record with client type other than ‘Service Provider’
                        else if (entClientDtoList.Count == 1 && entClientDtoList.First().clientType != Constants.ClientType.ServiceProvider && entClientDtoList.First().clientStatus == "A")
                        {

                            // Reached only for exactly one client that is not a service provider
                            // and has status A. Its CAN is kept in regType so the details page can
                            // prefill from that client.
                            EntClientDto entClientDto = entClientDtoList.First();
                            int accountNo = entClientDto.can;
                            regType = accountNo;
                            // A USDOT number, when one was entered, must equal the client's;
                            // otherwise ENTCLT266 names both numbers.
                            if (usdotNbr > 0 && usdotNbr != entClientDtoList[0].usdotNo)
                            {
                                appError.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.ENTCLT266, new string[] { model.UsdotNbr, model.Tin }));
                            }
                            else
                            {
                                OODAccountDto oODAccountDto = null;
                                IRPAccountDto iRPAccountDto = null;

                                // Permit and IRP accounts are looked up only when those
                                // applications are installed, so with neither installed both stay
                                // null and the case falls through to request type 2.
                                if (Constants.IsPermitAppPresent)
                                    oODAccountDto = _ooQueryService.getAccount(entClientDto.can);
                                if (Constants.IsIRPAppPresent)
                                    iRPAccountDto = _irpQueryService.getAccountDto(entClientDto.can);

                                // Holding either account means the client is already registered
                                // for a program; only a service provider may continue from here.
                                if (oODAccountDto != null || iRPAccountDto != null)
                                {

                                    // Outside the service-provider role the search is refused with
                                    // ENTCLT174, listing the account in the same format as the
                                    // multi-record case below.
                                    if (!StringUtil.equalsIgnoreCase(webContext.Role, Constants.Rooll.SRVC_PRVDR))
                                    {
                                        string accountNoWithStatus = string.Empty;
                                        foreach (EntClientDto entClient in entClientDtoList)
                                        {
                                            accountNoWithStatus += (StringUtil.equalsIgnoreCase(accountNoWithStatus, string.Empty) ? string.Empty : ", ") + "{" + string.Format("Account No.: {0}, Status: {1}", entClient.can.ToString(), Constants.AccStatusDescription[entClient.clientStatus]) + "}";
                                        }
                                        appError.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.ENTCLT174, new string[] { AppResources.lblTin, accountNoWithStatus }));
                                    }
                                    else
                                    {

                                        // A service provider may continue only if its own account
                                        // exists as a client (otherwise ENTCLT265) and it is not
                                        // already listed as a provider on the client's permit
                                        // account (otherwise ENTCLT264); passing both gives
                                        // request type 3.
                                        EntClientDto serviceProvider = _entClientQueryService.getEntDetalsByCAN(mvUserDto.AccountNo);

                                        if (serviceProvider == null)
                                        {
                                            appError.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.ENTCLT265, new string[] { AppResources.lblThirdPartyCustomerID }));
                                        }
                                        else
                                        {
                                            // With only an IRP account there is no permit account
                                            // to check, so the empty provider list lets the
                                            // request through to type 3.
                                            List<McsPermitSrvcProviderDto> mcsPermitSrvcProviderDtoList = oODAccountDto == null ? new List<McsPermitSrvcProviderDto>() : _ooQueryService.getMcsPermitSrvcProviderDtosByAccountNbr(oODAccountDto.AccountNbr);

                                            if (mcsPermitSrvcProviderDtoList.Any(a => a.SrvcPrvdrId == mvUserDto.AccountNo))
                                            {
                                                appError.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.ENTCLT264, new string[] { model.SrvcPrvdrId, oODAccountDto.AccountNbr.ToString() }));
                                            }
                                            else
                                            {

                                                regFlag = "3";
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Neither a permit nor an IRP account exists yet, so the
                                    // existing client may self-register: request type 2.
                                    regFlag = "2";
                                }
                            }
                        }
                        else
                        {
                            //3.	More than one active document /tax record can be retrieved for the entered TIN, then reject the transaction. Display an error message.
                            string accountNoWithStatus = string.Empty;
                            // Covers every remaining result: several clients for the TIN, or a
                            // single client that is a service provider or not in status A. Each
                            // entry becomes '{Account No.: 101, Status: text}', joined by ', ',
                            // e.g. accounts 101 and 102 give two braced entries separated by a
                            // comma, with each status text taken from AccStatusDescription.
                            foreach (EntClientDto entClient in entClientDtoList)
                            {
                                accountNoWithStatus += (StringUtil.equalsIgnoreCase(accountNoWithStatus, string.Empty) ? string.Empty : ", ") + "{" + string.Format("Account No.: {0}, Status: {1}", entClient.can.ToString(), Constants.AccStatusDescription[entClient.clientStatus]) + "}";
                            }
                            appError.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.ENTCLT174, new string[] { AppResources.lblTin, accountNoWithStatus }));
                        }
                    }
                    #endregion
                }
                #endregion
                // Business errors are copied into ModelState and the default search-page result
                // from the top is returned.
                if (AppUtil.extractErrors(appError) != null)
                {
                    _CoreUtil.setModelErrors(appError, this.ModelState);
                }
                else
                {
                    // CVIEW is called only when IsCVIEWPrismAvailable is Y or PROXY; otherwise
                    // navigation goes ahead without it.
                    if (this.ModelState.IsValid)
                    {

                        #region CVIEW Transaction

                        // 1.2.3 Call CVIEW transaction
                        CviewRequestObj ro = new CviewRequestObj();
                        ro.TIN = model.Tin;
                        // The USDOT number is sent only when it converts to a positive number,
                        // e.g. '000012345' is sent as typed while '0' or a missing value becomes
                        // an empty string.
                        ro.USDOT = model.UsdotNbr != null ? StringUtil.ConvertToInt(model.UsdotNbr.ToString()) > 0 ? model.UsdotNbr.ToString() : string.Empty : string.Empty;
                        ro.APPTYPE = "ENT";
                        ro.OFFICEID = UtilSettings.WebUserLocation;

                        // The call is made under the lblSelfRegExt user name and the CLIENT_CREATE
                        // entity, whatever the signed-in user.
                        UICInput config = new UICInput { ParameterDto = ro, InterfaceName = BusinessConstants.IConstants.CVIEW, OperationName = BusinessConstants.IOperationNames.GetSingleUSDOTSearchData, UNAME = AppResources.lblSelfRegExt, Enitity = Constants.Entity.CLIENT_CREATE };
                        UICOutput ctx = null;

                        if (StringUtil.equalsIgnoreCaseOr(UtilSettings.IsCVIEWPrismAvailable, new string[] { BusinessConstants.IConstants.Y, Constants.PROXY }))
                        {
                            ctx = _iUICConnectorQueryService.execute(config, webContext.ToSessionContext());

                            if (ctx != null)
                            {
                                if (ctx.ResponseDto != null)
                                {
                                    CVIEWSingleUSDOTSearch cView = (CVIEWSingleUSDOTSearch)ctx.ResponseDto;
                                    // A validation flag of M moves CVIEW's messages into appError
                                    // and clears ctx.AppErrors, so the check below does not add
                                    // the same messages a second time; any other flag lets the
                                    // applicant continue.
                                    if (cView != null && cView.CVIEWSingleUSDOTSearchData.ValidationFlag != BusinessConstants.IConstants.M)
                                    {
                                        // Proceed
                                    }

                                    else if (cView != null && cView.CVIEWSingleUSDOTSearchData.ValidationFlag == BusinessConstants.IConstants.M)
                                    {
                                        appError.addAppErrors(ctx.AppErrors);
                                        ctx.AppErrors = null;
                                    }
                                }

                                // Messages still on the response are kept in tempAppErrors and
                                // merged at the navigation step, where they are weighed with the
                                // rest.
                                if (AppUtil.extractErrors(ctx.AppErrors) != null || ctx.AppErrors != null)
                                {
                                    tempAppErrors.addAppErrors(ctx.AppErrors);
                                }
                            }
                        }
                        #endregion
                    }

                    #region Self Reg Detail navigation

                    appError.addAppErrors(tempAppErrors);
                    if (AppUtil.extractErrors(appError) == null)
                    {
                        string listVar = (model.Tin + "#" + model.UsdotNbr + "#" + model.ReEnterEmailAddr + "#" + (model.IsServiceProvider ? "Y" : "N") + "#" + model.SrvcPrvdrId +"#" + regType.ToString() + "#" + regFlag);

                        SelfRegistrationVM toModel = new SelfRegistrationVM();
                        // The encrypted string is kept in the model's TempData property, which the
                        // details page carries forward; the details page is rendered within this
                        // same request, not reached through a redirect.
                        toModel.TempData = _ServiceUtil.getWelvidexEncrypted(listVar);
                        action = SelfRegDetailsPageLoad(toModel);
                    }
                    else
                    {
                        // Errors that only appear after CVIEW are reported here, keeping the
                        // applicant on the search page.
                        _CoreUtil.setModelErrors(appError, this.ModelState);
                        action = View(DisplayPage.SelfRegistrationSearch.ToString(), model);
                    }

                    #endregion
                }
            }
            return action;
        }

        /// <summary>
        /// process the user input for the Refresh Button
        /// </summary>
        /// <param name="model"></param>
        /// <returns>ActionResult</returns>
        private ActionResult SelfRegistration_Refresh(SelfRegistrationSearchVM model)
        {
            // Refresh discards all entries by redirecting to a fresh GET of the search page.
            return RedirectToAction("ProcessRequest", "SelfRegistration", new { displayPage = DisplayPage.SelfRegistrationSearch.ToString() });
        }

        /// <summary>
        /// validate the client search page
        /// </summary>
        /// <param name="model">model</param>
        /// <param name="webContext">webContext</param>
        /// <param name="appErrors">appErrors</param>
        private void ValidateCustomerSearchPage(SelfRegistrationSearchVM model, WebSessionContext webContext, AppErrors appErrors)
        {


            // Checks add to appErrors without returning early, so the user sees every problem at
            // once. A null UsdotNbr means the field was not posted and skips both USDOT checks.
            if (model.UsdotNbr != null && (StringUtil.isBlank(model.UsdotNbr) || model.UsdotNbr == "0"))
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1225, new string[] { AppResources.lblUSDotNo, "1", "999999999" }));
            }
            if (StringUtil.isBlank(model.Tin))
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.ENTCLT101, new string[] { AppResources.lblTin }));
            }
            else
            {
                // TIN must be exactly nine characters and convert to a non-zero number, e.g.
                // '12345678' fails the length rule and '000000000' the range rule.
                if (!(model.Tin.Length == 9)) //BR5 
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1352, new string[] { AppResources.lblTin }));
                }
                if (StringUtil.ConvertToInt(model.Tin) == 0)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1225, new string[] { AppResources.lblTin, "000000001", "999999999" }));
                }
            }
            if (model.UsdotNbr != null && StringUtil.ConvertToInt(model.UsdotNbr) == 0)
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1225, new string[] { AppResources.lblUSDotNo, "1", "999999999" }));
            }
            // Service-provider registrations skip the e-mail format check.
            if (!model.IsServiceProvider)
            {
                appErrors.addAppErrors((Constants.AppUtil.ValidateEmailId(AppResources.lblEmailAddress, model.EmailAddr)));
            }

            // The token the reCAPTCHA widget posts in the g-Recaptcha-Response form field is
            // verified through the UIC connector; its errors are merged in, and a null response
            // adds nothing.
            ReCaptchaRequestDto rro = new ReCaptchaRequestDto();
            rro.ENCODED_RESPONSE = (string)this.Request.Form["g-Recaptcha-Response"];
            UICOutput ctx2 = null;

            UICInput config = new UICInput { ParameterDto = rro, InterfaceName = BusinessConstants.IConstants.RECAPTCHA, OperationName = BusinessConstants.IOperationNames.RECAPTCHA, UNAME = webContext.UserId, Enitity = string.Empty };
            ctx2 = _iUICConnectorQueryService.execute(config, webContext.ToSessionContext());
            if ((ctx2 != null) && (AppUtil.extractErrors(ctx2.AppErrors) != null))
            {
                appErrors.addAppErrors(ctx2.AppErrors);
            }
        }


        #endregion

        #region Details and View Screen

        /// <summary>
        /// Handles posts from the details page. Clearing ModelState right after binding hides
        /// binder errors, so SelfRegDetails_Proceed sees a valid ModelState and judges the input by
        /// its own rules. A request that is not a postback quits the workflow, and ViewReports and
        /// Help produce no result.
        /// </summary>
        private ActionResult HandleSelfRegDetailsPage(IFormCollection incommingFormCollection)
        {
            SelfRegistrationVM model = new SelfRegistrationVM();
            ActionResult actionResult = null;

            //Update the model
            TryUpdateModelAsync(model).Wait();
            this.ModelState.Clear();
            BindDetailsPageDropDown(model);
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.Proceed:
                        actionResult = SelfRegDetails_Proceed(model);
                        break;
                    case Buttons.Back:
                        actionResult = SelfRegDetails_Back(model);
                        break;
                    case Buttons.Refresh:
                        actionResult = SelfRegDetailsRefresh(model);
                        break;
                    case Buttons.Quit:
                        actionResult = SelfRegQuit();
                        break;
                    case Buttons.ViewReports:
                        break;
                    case Buttons.Help:

                        break;

                }
            }
            else
            {
                actionResult = SelfRegQuit();
            }
            return actionResult;
        }

        private ActionResult SelfRegDetailsPageLoad(SelfRegistrationVM model)
        {
            
            // The encrypted search result comes from the RequestID query-string value when
            // present, otherwise from the model's TempData property set by the search page or by a
            // refresh.
            string query = AppUtil.getQueryStringValue(BusinessConstants.IConstants.RequestID) != null ? AppUtil.getQueryStringValue(BusinessConstants.IConstants.RequestID) : model.TempData;
            BindDetailsPageDropDown(model);   
            List<string> disablePropList = new List<string>();
            // An empty source leaves TIN, request type and the other decoded fields unset, and
            // only the later steps run.
            if (!StringUtil.equalsIgnoreCase(query, string.Empty))
            {
                model.TempData = query;
                string[] paramList = _ServiceUtil.getWelvidexDecrypted(query).Split('#');
                // TIN is rebuilt from its numeric value using the _000000000 format, so leading
                // zeros are restored rather than taken from the text.
                model.Tin = StringUtil.ConvertToInt(paramList[0]).ToString(BusinessConstants.IConstants._000000000);
                model.UsdotNbr = paramList[1];
                model.EmailAddr = paramList[2];
                model.IsServiceProvider = StringUtil.equalsIgnoreCase(paramList[3], BusinessConstants.IConstants.Y);

                model.SrvcPrvdrId = paramList[4];
                model.AccountNbr = paramList[5];
                model.RegistrationRequestType = paramList[6];
                // With the permit application installed, TIN, the request-type label and, for
                // request types _2 and _3, most business fields are locked; the IRP application
                // locks TIN as well.
                if (Constants.IsPermitAppPresent)
                    SetDisableProp(model, webContext, disablePropList);
                if (Constants.IsIRPAppPresent)
                    disablePropList.Add((_SelfRegistrationVMHelper.cNameFor(m => m.Tin)).ToString());
            }

            // A service-provider registration starts with exactly that provider in
            // ServiceProviderDetList, replacing any posted list.
            if (model.IsServiceProvider)
            {
                EntClientDto serviceProvider = _entClientQueryService.getEntDetalsByCAN(StringUtil.ConvertToInt(model.SrvcPrvdrId));
                model.ServiceProviderDetList = new List<ServiceProviderDetVM>();
                model.ServiceProviderDetList.Add(new ServiceProviderDetVM() { SrvcPrvdrId = serviceProvider.can.ToString(), SrvcName = serviceProvider.bussClient.BussName });
            }

            // AccountNbr is the CAN matched on the search page and is 0 when no client matched, so
            // only registrations against an existing client are prefilled, and only with the
            // permit application installed.
            int AccountNbr = StringUtil.ConvertToInt(model.AccountNbr);
            if (AccountNbr > 0)
            {
                EntClientDto entClientDto = _entClientQueryService.getEntDetalsByCAN(AccountNbr);
                if (Constants.IsPermitAppPresent)
                {
                    model.RegType = entClientDto.regType;
                    model.CredLangPref = entClientDto.CredLangPref;
                    model.BussType = entClientDto.carrierType;
                    model.UsdotNbr = entClientDto.usdotNo != 0 ? entClientDto.usdotNo.ToString(BusinessConstants.IConstants._000000000) : string.Empty;

                    BusinessClientDto businessClientDto = entClientDto.bussClient;
                    model.BussName = businessClientDto.BussName;
                    model.DbaName = businessClientDto.dbaName;
                    model.BussName = businessClientDto.BussName;
                    model.ContactName = businessClientDto.contactName;
                    model.EmailAddr = businessClientDto.emailId;

                    model.BusPhone = businessClientDto.busPhone;
                    model.BusPhoneExt = businessClientDto.busPhoneExt;
                    model.CellPhone = businessClientDto.cellNo;
                    model.BusFax = businessClientDto.busFax;


                    // Each contact field below gets the same three steps: an asterisk dummy for
                    // display, a flag marking it as loaded from the existing client, and the real
                    // value replaced by its ForUrl encryption. SelfRegDetailsViewProceed uses the
                    // flags to take real values from the business client record instead of the
                    // posted fields.
                    if (!StringUtil.isEmptyTrim(model.ContactName))
                    {
                        // Padding to twice the length and then removing from the original length
                        // keeps only the padding, e.g. 'Smith' becomes '*****Smith' and then
                        // '*****', one asterisk per character.
                        model.DummyContactName = StringUtil.leftPad(model.ContactName, (model.ContactName.Length * 2), '*').Remove(model.ContactName.Length);
                        model.isContactNameSetFromMdl = true;
                        model.ContactName = _ServiceUtil.getWelvidexEncryptionForUrl(model.ContactName.ToString());
                    }
                    if (!StringUtil.isEmptyTrim(model.EmailAddr))
                    {
                        model.DummyEmailAddr = StringUtil.leftPad(model.EmailAddr, (model.EmailAddr.Length * 2), '*').Remove(model.EmailAddr.Length);
                        model.isEmailAddrSetFromMdl = true;
                        model.EmailAddr = _ServiceUtil.getWelvidexEncryptionForUrl(model.EmailAddr.ToString());
                    }
                    if (!StringUtil.isEmptyTrim(model.BusPhone))
                    {
                        model.DummyBusPhone = StringUtil.leftPad(model.BusPhone, (model.BusPhone.Length * 2), '*').Remove(model.BusPhone.Length);
                        model.isBusPhoneSetFromMdl = true;
                        model.BusPhone = _ServiceUtil.getWelvidexEncryptionForUrl(model.BusPhone.ToString());
                    }
                    if (!StringUtil.isEmptyTrim(model.BusPhoneExt))
                    {
                        model.DummyBusPhoneExt = StringUtil.leftPad(model.BusPhoneExt, (model.BusPhoneExt.Length * 2), '*').Remove(model.BusPhoneExt.Length);
                        model.isBusPhoneExtSetFromMdl = true;
                        model.BusPhoneExt = _ServiceUtil.getWelvidexEncryptionForUrl(model.BusPhoneExt.ToString());
                    }
                    if (!StringUtil.isEmptyTrim(model.CellPhone))
                    {
                        model.DummyCellPhone = StringUtil.leftPad(model.CellPhone, (model.CellPhone.Length * 2), '*').Remove(model.CellPhone.Length);
                        model.isCellPhoneSetFromMdl = true;
                        model.CellPhone = _ServiceUtil.getWelvidexEncryptionForUrl(model.CellPhone.ToString());
                    }
                    if (!StringUtil.isEmptyTrim(model.BusFax))
                    {
                        model.DummyBusFax = StringUtil.leftPad(model.BusFax, (model.BusFax.Length * 2), '*').Remove(model.BusFax.Length);
                        model.isBusFaxSetFromMdl = true;
                        model.BusFax = _ServiceUtil.getWelvidexEncryptionForUrl(model.BusFax.ToString());
                    }
                    // The dummy fields are locked and the full required list is applied before
                    // addresses are copied.
                    SetDisablePropDummydata(model, webContext, disablePropList);
                    SetRequiredProps(model);
                    // Only addresses with a jurisdiction are copied; type P goes to index 0 and
                    // every other type to index 1, so a later address of the same kind overwrites
                    // an earlier one.
                    foreach (EntClientAddressDto entClientAddressDto in entClientDto.address)
                    {
                        if (!StringUtil.isEmpty(entClientAddressDto.juris))
                        {
                            if (StringUtil.equalsIgnoreCase(entClientAddressDto.addrType, BusinessConstants.IConstants.P))
                            {
                                model.Addressess[0].AddrLine1 = entClientAddressDto.addrlineOne;
                                model.Addressess[0].AddrLine2 = entClientAddressDto.addrlineTwo;
                                model.Addressess[0].Zip = entClientAddressDto.zip;
                                model.Addressess[0].Jur = entClientAddressDto.juris;
                                model.Addressess[0].City = entClientAddressDto.city;
                                model.Addressess[0].County = entClientAddressDto.county;
                                model.Addressess[0].Country = entClientAddressDto.country;
                                model.Addressess[0].CountyCode = entClientAddressDto.countyCd;
                                model.Addressess[0].ValidAddressInd = entClientAddressDto.ValidAddressInd;
                                model.Addressess[0].EffDate = entClientAddressDto.addEffDate;
                                model.Addressess[0].ExpDate = entClientAddressDto.addExpDate;
                            }
                            else
                            {
                                model.Addressess[1].AddrLine1 = entClientAddressDto.addrlineOne;
                                model.Addressess[1].AddrLine2 = entClientAddressDto.addrlineTwo;
                                model.Addressess[1].Zip = entClientAddressDto.zip;
                                model.Addressess[1].Jur = entClientAddressDto.juris;
                                model.Addressess[1].City = entClientAddressDto.city;
                                model.Addressess[1].County = entClientAddressDto.county;
                                model.Addressess[1].Country = entClientAddressDto.country;
                                model.Addressess[1].CountyCode = entClientAddressDto.countyCd;
                                model.Addressess[1].ValidAddressInd = entClientAddressDto.ValidAddressInd;
                                model.Addressess[1].EffDate = entClientAddressDto.addEffDate;
                                model.Addressess[1].ExpDate = entClientAddressDto.addExpDate;
                            }
                        }
                    }
                }
            }
            // The lock list is applied once, after every branch above has added to it.
            model.setDisableProp(disablePropList);
            // Load the Question List here            
            model.QuestionsList = new List<SelfRegQuestionVM>();
            // Security questions are offered only for request type _3. Each active question is
            // reloaded by ID, its '#'-separated parameter names are filled from the model, and its
            // SQL is run to see whether the applicant's records can answer it.
            if (StringUtil.equalsIgnoreCaseOr(model.RegistrationRequestType, new string[] { BusinessConstants.IConstants._3 }))
            {
                List<MvSelfRegQuestionDto> qDtos = _mvSelfRegQuestionQueryService.getMvSelfRegQuestionDtos();

                List<MvSelfRegQuestionDto> questionDtos = new List<MvSelfRegQuestionDto>();

                foreach (MvSelfRegQuestionDto qDto in qDtos)
                {

                    MvSelfRegQuestionDto qDto2 = _mvSelfRegQuestionQueryService.getMvSelfRegQuestionDtos(qDto.QuesId);

                    // Empty segments are dropped, and only the TIN and USDOT names are bound; any
                    // other name is left out of the dictionary passed to the query.
                    string[] paramNames = qDto2.Paramiters.Split(new char[] { '#' }, StringSplitOptions.RemoveEmptyEntries);
                    Dictionary<string, object> questionParams = new Dictionary<string, object>();
                    foreach (string paramName in paramNames)
                    {
                        switch (paramName)
                        {

                            case BusinessConstants.IConstants.TIN:
                                {
                                    questionParams.Add(paramName, model.Tin);
                                }
                                break;
                            case BusinessConstants.IConstants.USDOT:
                                {
                                    questionParams.Add(paramName, model.UsdotNbr);
                                }
                                break;

                        }
                    }
                    MvSelfRegQuestionDtoVO answerDto = _mvSelfRegQuestionQueryService.getMvSelfRegUserAnswerDto(qDto2.QuesSql, questionParams);
                    if (answerDto != null)
                    {
                        int noOfMatch = 0;
                        // noOfMatch counts non-blank answers among the first NoOfInput slots, at
                        // most five. E.g. NoOfInput 2 with answers 'X' and '' gives 1, so the
                        // question is not kept; a NoOfInput above five can never match and one of
                        // 0 always does.
                        if (qDto2.NoOfInput >= 1)
                        {
                            if (!StringUtil.isEmptyTrim(answerDto.UserAnswer1))
                                noOfMatch++;
                        }
                        if (qDto2.NoOfInput >= 2)
                        {
                            if (!StringUtil.isEmptyTrim(answerDto.UserAnswer2))
                                noOfMatch++;
                        }
                        if (qDto2.NoOfInput >= 3)
                        {
                            if (!StringUtil.isEmptyTrim(answerDto.UserAnswer3))
                                noOfMatch++;
                        }
                        if (qDto2.NoOfInput >= 4)
                        {
                            if (!StringUtil.isEmptyTrim(answerDto.UserAnswer4))
                                noOfMatch++;
                        }
                        if (qDto2.NoOfInput >= 5)
                        {
                            if (!StringUtil.isEmptyTrim(answerDto.UserAnswer5))
                                noOfMatch++;
                        }
                        if (qDto2.NoOfInput == noOfMatch)
                            questionDtos.Add(qDto);
                    }

                }
                int noOfQue = questionDtos.Count();

                // At most SelfRegMaxNumOfQues questions are shown: with 7 eligible and a maximum
                // of 3, three indexes in 0..6 are drawn; with 2 eligible both are drawn.
                int noOfIterations = StringUtil.ConvertToInt(UtilSettings.SelfRegMaxNumOfQues);
                List<int> randamNumbers = null;
                if (noOfQue <= noOfIterations)
                {
                    randamNumbers = AppUtil.getRandomNumberList(0, noOfQue, noOfQue);
                }
                else
                {
                    randamNumbers = AppUtil.getRandomNumberList(0, noOfQue, noOfIterations);
                }
                List<MvSelfRegQuestionDto> qDtoList = new List<MvSelfRegQuestionDto>();
                foreach (int num in randamNumbers)
                {
                    qDtoList.Add(questionDtos[num]);
                }
                // The chosen questions are sorted by QuesId, so which questions appear is random
                // but their order is not.
                qDtoList = qDtoList.OrderBy(a => a.QuesId).ToList();

                foreach (MvSelfRegQuestionDto qDto in qDtoList)
                {
                    // Only the question text, ID, input count and the data type from
                    // GetAnswerDataType reach the page; the answers found by the query stay on the
                    // server.
                    model.QuestionsList.Add(new SelfRegQuestionVM() { QuestionID = qDto.QuesId, QuestionDesc = qDto.QuesDesc, NoOfInput = qDto.NoOfInput, DataType = SelfRegQuestionVM.GetAnswerDataType(qDto.DataType) });
                }

            }
            else
            {
                // Other request types get the full required-field list in place of questions.
                SetRequiredProps(model);
            }
            // Runs after the client prefill, so a rejected earlier request fills only fields that
            // are still blank.
            if (Constants.IsPermitAppPresent)
            {
                fillDataUsingRejectedRequest(model);
            }
            // The three account choices are reset to N on every load, so the applicant chooses
            // again each time; SelfRegDetails_Proceed refuses a submission with all three at N.
            model.wantIRPAccount = "N";
            model.wantIntrastateAccount = "N";
            model.wantPermitAccount = "N";

            // Business type is derived last and overrides any value set above: with the IRP
            // application installed and a positive USDOT it is C; otherwise the USDOT is cleared
            // and the type is O.
            if (StringUtil.ConvertToInt(model.UsdotNbr) > 0 && Constants.IsIRPAppPresent)
            {
                model.BussType = "C";
            }
            else
            {
                model.UsdotNbr = string.Empty;
                model.BussType = "O";
            }

            return View(DisplayPage.SelfRegDetailsPage.ToString(), model);
        }

        /// <summary>
        /// Fills blank fields from a rejected request for the same TIN and keeps any value already
        /// present; with no rejected request nothing changes.
        /// </summary>
        private void fillDataUsingRejectedRequest(SelfRegistrationVM model)
        {
            McsSelfRegistrationDto mcsSelfRegistrationDto = _mcsSelfRegistrationQueryService.getMcsSelfRegistrationRejectedDtoByTin(Convert.ToInt32(model.Tin));
            if (mcsSelfRegistrationDto != null)
            {
                model.BussName = StringUtil.isEmptyTrim(model.BussName) ? mcsSelfRegistrationDto.BussName : model.BussName;
                model.DbaName = StringUtil.isEmptyTrim(model.DbaName) ? mcsSelfRegistrationDto.DbaName : model.DbaName;
                model.BussType = StringUtil.isEmptyTrim(model.BussType) ? mcsSelfRegistrationDto.BussType : model.BussType;
                model.RegType = StringUtil.isEmptyTrim(model.RegType) ? mcsSelfRegistrationDto.RegType : model.RegType;
                model.CredLangPref = StringUtil.isEmptyTrim(model.CredLangPref) ? mcsSelfRegistrationDto.CredLangPref : model.CredLangPref;
                // Stored addresses are copied by position into the entries made by
                // BindDetailsPageDropDown, so at most two can be taken over.
                List<McsSelfRegAddrDto> mcsSelfRegAddrDtos = _mcsSelfRegAddrQueryService.getMcsSelfRegAddrDtos(mcsSelfRegistrationDto.SelfRegUid1);
                int i = 0;
                foreach (McsSelfRegAddrDto mcsSelfRegAddrDto in mcsSelfRegAddrDtos)
                {
                    model.Addressess[i].AddressType = StringUtil.isEmptyTrim(model.Addressess[i].AddressType) ? mcsSelfRegAddrDto.AddrType : model.Addressess[i].AddressType;
                    model.Addressess[i].AddrLine1 = StringUtil.isEmptyTrim(model.Addressess[i].AddrLine1) ? mcsSelfRegAddrDto.AddrLine1 : model.Addressess[i].AddrLine1;
                    model.Addressess[i].AddrLine2 = StringUtil.isEmptyTrim(model.Addressess[i].AddrLine2) ? mcsSelfRegAddrDto.AddrLine2 : model.Addressess[i].AddrLine2;
                    model.Addressess[i].Jur = StringUtil.isEmptyTrim(model.Addressess[i].Jur) ? mcsSelfRegAddrDto.Jur : model.Addressess[i].Jur;
                    model.Addressess[i].Zip = StringUtil.isEmptyTrim(model.Addressess[i].Zip) ? mcsSelfRegAddrDto.Zip : model.Addressess[i].Zip;
                    model.Addressess[i].City = StringUtil.isEmptyTrim(model.Addressess[i].City) ? mcsSelfRegAddrDto.City : model.Addressess[i].City;
                    model.Addressess[i].CountyCode = StringUtil.isEmptyTrim(model.Addressess[i].CountyCode) ? mcsSelfRegAddrDto.CntyCd : model.Addressess[i].CountyCode;
                    model.Addressess[i].County = StringUtil.isEmptyTrim(model.Addressess[i].County) ? mcsSelfRegAddrDto.Cnty : model.Addressess[i].County;
                    model.Addressess[i].Country = StringUtil.isEmptyTrim(model.Addressess[i].Country) ? mcsSelfRegAddrDto.Country : model.Addressess[i].Country;
                    model.Addressess[i].ValidAddressInd = StringUtil.isEmptyTrim(model.Addressess[i].ValidAddressInd) ? mcsSelfRegAddrDto.ValidAddressInd : model.Addressess[i].ValidAddressInd;
                        i++;
                }
                model.ContactName = StringUtil.isEmptyTrim(model.ContactName) ? mcsSelfRegistrationDto.ContactName : model.ContactName;
                model.EmailAddr = StringUtil.isEmptyTrim(model.EmailAddr) ? mcsSelfRegistrationDto.EmailAddr : model.EmailAddr;
                model.BusPhone = StringUtil.isEmptyTrim(model.BusPhone) ? mcsSelfRegistrationDto.BusPhone : model.BusPhone;
                model.BusPhoneExt = StringUtil.isEmptyTrim(model.BusPhoneExt) ? mcsSelfRegistrationDto.BusPhoneExt : model.BusPhoneExt;
                model.CellPhone = StringUtil.isEmptyTrim(model.CellPhone) ? mcsSelfRegistrationDto.CellPhone : model.CellPhone;
                model.BusFax = StringUtil.isEmptyTrim(model.BusFax) ? mcsSelfRegistrationDto.BusFax : model.BusFax;
                // A stored USDOT number is padded to nine digits, e.g. 1234 becomes '000001234',
                // and 0 becomes empty; combined liability below likewise turns 0 into empty.
                model.UsdotNbr = StringUtil.isEmptyTrim(model.UsdotNbr) ? (mcsSelfRegistrationDto.UsdotNbr > 0 ? StringUtil.leftPad(mcsSelfRegistrationDto.UsdotNbr.ToString(), 9, '0') : string.Empty) : model.UsdotNbr;
                model.InsCompanyName = StringUtil.isEmptyTrim(model.InsCompanyName) ? mcsSelfRegistrationDto.InsCompanyName : model.InsCompanyName;
                model.InsPolicyNbr = StringUtil.isEmptyTrim(model.InsPolicyNbr) ? mcsSelfRegistrationDto.InsPolicyNbr : model.InsPolicyNbr;
                model.InsExpDt = StringUtil.isEmptyTrim(model.InsExpDt) ? mcsSelfRegistrationDto.InsExpDt.DateToString() : model.InsExpDt;
                model.CombLiability = StringUtil.isEmptyTrim(model.CombLiability) ? mcsSelfRegistrationDto.CombLiability > 0 ? mcsSelfRegistrationDto.CombLiability.ToString() : string.Empty : model.CombLiability;

            }
        }

        /// <summary>
        /// Locks the asterisk dummy of each contact value loaded from the existing client, so the
        /// masked value cannot be edited; unflagged fields stay editable.
        /// </summary>
        private void SetDisablePropDummydata(SelfRegistrationVM model, WebSessionContext webContext, List<string> disablePropList)
        {

            if (model.isContactNameSetFromMdl)
            {
                disablePropList.Add(_SelfRegistrationVMHelper.cNameFor(m => m.DummyContactName).ToString());
            }
            if (model.isEmailAddrSetFromMdl)
            {
                disablePropList.Add(_SelfRegistrationVMHelper.cNameFor(m => m.DummyEmailAddr).ToString());
            }
            if (model.isBusPhoneSetFromMdl)
            {
                disablePropList.Add(_SelfRegistrationVMHelper.cNameFor(m => m.DummyBusPhone).ToString());
            }
            if (model.isBusPhoneExtSetFromMdl)
            {
                disablePropList.Add(_SelfRegistrationVMHelper.cNameFor(m => m.DummyBusPhoneExt).ToString());
            }
            if (model.isCellPhoneSetFromMdl)
            {
                disablePropList.Add(_SelfRegistrationVMHelper.cNameFor(m => m.DummyCellPhone).ToString());
            }
            if (model.isBusFaxSetFromMdl)
            {
                disablePropList.Add(_SelfRegistrationVMHelper.cNameFor(m => m.DummyBusFax).ToString());
            }

        }

        /// <summary>
        /// Builds the lock list for prefilled data. TIN and the request-type label are always
        /// locked; request types _2 and _3 also lock business name, DBA, business type,
        /// registration type, language, the mailing address at index 1 and the USDOT number, and
        /// type _2 additionally locks the fields named by the Addressess constants. Callers hand
        /// the list to model.setDisableProp.
        /// </summary>
        private void SetDisableProp(SelfRegistrationVM model, WebSessionContext webContext, List<string> disablePropList)
        {
            disablePropList.Add((_SelfRegistrationVMHelper.cNameFor(m => m.Tin)).ToString());
            disablePropList.Add((_SelfRegistrationVMHelper.cNameFor(m => m.RegistrationRequestTypeLabel)).ToString());
            if (StringUtil.equalsIgnoreCaseOr(model.RegistrationRequestType, new string[] { BusinessConstants.IConstants._2, BusinessConstants.IConstants._3 }))
            {
                disablePropList.Add((_SelfRegistrationVMHelper.cNameFor(m => m.BussName)).ToString());
                disablePropList.Add((_SelfRegistrationVMHelper.cNameFor(m => m.DbaName)).ToString());
                disablePropList.Add((_SelfRegistrationVMHelper.cNameFor(m => m.BussType)).ToString());
                disablePropList.Add((_SelfRegistrationVMHelper.cNameFor(m => m.RegType)).ToString());
                disablePropList.Add((_SelfRegistrationVMHelper.cNameFor(m => m.CredLangPref)).ToString());
                if (StringUtil.equalsIgnoreCaseOr(model.RegistrationRequestType, new string[] { BusinessConstants.IConstants._2 }))
                {
                    disablePropList.Add((BusinessConstants.IConstants.AddressessAddrLine1));
                    disablePropList.Add((BusinessConstants.IConstants.AddressessAddrLine2));
                    disablePropList.Add((BusinessConstants.IConstants.AddressessZip));
                    disablePropList.Add((BusinessConstants.IConstants.AddressessJur));
                    disablePropList.Add((BusinessConstants.IConstants.AddressessCity));
                    disablePropList.Add((BusinessConstants.IConstants.AddressessCounty));
                }
                disablePropList.Add("Addressess[1].AddrLine1");
                disablePropList.Add("Addressess[1].AddrLine2");
                disablePropList.Add("Addressess[1].Zip");
                disablePropList.Add("Addressess[1].Jur");
                disablePropList.Add("Addressess[1].City");
                disablePropList.Add("Addressess[1].County");

                disablePropList.Add((_SelfRegistrationVMHelper.cNameFor(m => m.UsdotNbr)).ToString());

            }
        }

        /// <summary>
        /// Replaces the model's required list with the full details-page set; the address entries
        /// use the Addressess constants because they point into the address collection rather than
        /// at a model property.
        /// </summary>
        private void SetRequiredProps(SelfRegistrationVM model)
        {
            List<string> reqPropList = new List<string>();

            reqPropList.Add((_SelfRegistrationVMHelper.cNameFor(m => m.BussName)).ToString());
            reqPropList.Add((_SelfRegistrationVMHelper.cNameFor(m => m.BussType)).ToString());
            reqPropList.Add((_SelfRegistrationVMHelper.cNameFor(m => m.RegType)).ToString());
            reqPropList.Add((_SelfRegistrationVMHelper.cNameFor(m => m.CredLangPref)).ToString());
            reqPropList.Add((BusinessConstants.IConstants.AddressessAddrLine1));
            reqPropList.Add((BusinessConstants.IConstants.AddressessCity));
            reqPropList.Add((BusinessConstants.IConstants.AddressessZip));
            reqPropList.Add((BusinessConstants.IConstants.AddressessJur));
            reqPropList.Add((BusinessConstants.IConstants.AddressessCounty));
            reqPropList.Add((_SelfRegistrationVMHelper.cNameFor(m => m.Tin)).ToString());
            reqPropList.Add((_SelfRegistrationVMHelper.cNameFor(m => m.ContactName)).ToString());
            reqPropList.Add((_SelfRegistrationVMHelper.cNameFor(m => m.EmailAddr)).ToString());
            reqPropList.Add((_SelfRegistrationVMHelper.cNameFor(m => m.BusPhone)).ToString());
            reqPropList.Add((_SelfRegistrationVMHelper.cNameFor(m => m.InsCompanyName)).ToString());
            reqPropList.Add((_SelfRegistrationVMHelper.cNameFor(m => m.InsPolicyNbr)).ToString());
            reqPropList.Add((_SelfRegistrationVMHelper.cNameFor(m => m.InsExpDt)).ToString());
            reqPropList.Add((_SelfRegistrationVMHelper.cNameFor(m => m.CombLiability)).ToString());
            model.setRequiredProps(reqPropList);
        }

        /// <summary>
        /// Back from the details page. An internal user who came from the queue sees the view page
        /// of the stored request, rebuilt from the encrypted record; anyone else returns to the
        /// search page with TIN, USDOT and e-mail, the e-mail filling both e-mail fields so they
        /// agree.
        /// </summary>
        private ActionResult SelfRegDetails_Back(SelfRegistrationVM model)
        {
            ActionResult returnVal = null;
            if (model.IsfromQueue && webContext.IsInternal)
            {
                string selectedRecord = model.TempData;
                string SearchOptions = model.SearchDataForInquiry;
                bool IsfromQueue = model.IsfromQueue;
                string SelfRegUid = model.SelfRegUid;

                //Bind Drop downs
                BindDetailsPageDropDown(model);

                FillModelFromDto(model, StringUtil.ConvertToInt(model.SelfRegUid));
                string data = selectedRecord;
                // fillSelfRegistrationVMForInquiry builds a new model from the stored request, and
                // that new model is the one rendered.
                model = fillSelfRegistrationVMForInquiry(webContext, data, SearchOptions, IsfromQueue);
                returnVal = View(DisplayPage.SelfRegDetailsViewPage.ToString(), model);
            }
            else
            {
                SelfRegistrationSearchVM searchModel = new SelfRegistrationSearchVM();
                searchModel.Tin = model.Tin;
                searchModel.UsdotNbr = model.UsdotNbr;
                searchModel.EmailAddr = model.EmailAddr;
                searchModel.ReEnterEmailAddr = model.EmailAddr;
                returnVal = SelfRegistrationSearch(searchModel);
            }
            return returnVal;
        }

        private ActionResult SelfRegDetailsRefresh(SelfRegistrationVM model)
        {

            ActionResult actionResult = null;

            this.ModelState.Clear();
            // A SelfRegUid that is neither empty nor 0 marks a saved request, which is rebuilt
            // from the database and shown on the details page.
            if (!StringUtil.equalsIgnoreCase(model.SelfRegUid, string.Empty) && !StringUtil.equalsIgnoreCase(model.SelfRegUid, BusinessConstants.IConstants._0))
            {
                string selectedRecord = model.TempData;
                string SearchOptions = model.SearchDataForInquiry;
                bool IsfromQueue = model.IsfromQueue;
                string SelfRegUid = model.SelfRegUid;

                //Bind Drop downs
                BindDetailsPageDropDown(model);

                FillModelFromDto(model, StringUtil.ConvertToInt(model.SelfRegUid));
                string data = selectedRecord;
                model = fillSelfRegistrationVMForInquiry(webContext, data, SearchOptions, IsfromQueue);
                actionResult = View(DisplayPage.SelfRegDetailsPage.ToString(), model);
            }
            else
            {
                // A new registration keeps only the encrypted TempData and reruns
                // SelfRegDetailsPageLoad, discarding everything the applicant typed.
                string data = model.TempData;
                model = new SelfRegistrationVM();
                model.TempData = data;
             
                actionResult = SelfRegDetailsPageLoad(model);
            }
            return actionResult;

        }


        /// <summary>
        /// Validates the details page and then redisplays it with errors, saves at once for a
        /// request opened from the queue, or shows the view page for review. Uploaded files are
        /// validated and stored in the same step.
        /// </summary>
        private ActionResult SelfRegDetails_Proceed(SelfRegistrationVM model)
        {
            ActionResult actionResult = null;

            AppErrors appError = new AppErrors();
            // The only caller clears ModelState first, so this check passes and the rules below
            // decide.
            if (this.ModelState.IsValid)
            {
                this.ModelState.Clear();
                // Self Registration Details
                //Business Profile/Program Info rules
                ValidateSelfRegDetailsProceed(model, appError);
                if (model.IsServiceProvider)
                {
                    ValidateSelfRegQuestion(model, appError);
                }
                // At least one of the IRP, intrastate and permit choices must be Y, otherwise
                // GEN6021.
                if (StringUtil.equalsIgnoreCase(model.wantIRPAccount, "N") && StringUtil.equalsIgnoreCase(model.wantIntrastateAccount, "N") && StringUtil.equalsIgnoreCase(model.wantPermitAccount, "N"))
                {
                    appError.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN6021));
                }
                // GEN6019 is added only when no other error has been collected by this point.
                if (AppUtil.extractErrors(appError) == null)
                {
                    appError.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN6019));
                }
                // ValidateFile returns its own list, which is merged here so file problems are
                // reported together with the rules above.
                appError.addAppErrors(ValidateFile(model));
                if (AppUtil.extractErrors(appError) != null)
                {
                    _CoreUtil.setModelErrors(appError, this.ModelState);
                    actionResult = View(DisplayPage.SelfRegDetailsPage.ToString(), model);
                }
                else
                {
                    if (model.IsfromQueue)
                    {
                        actionResult = SelfRegDetailsViewProceed(model);
                    }
                    else
                    {
                        _CoreUtil.setModelErrors(appError, this.ModelState);
                        actionResult = View(DisplayPage.SelfRegDetailsViewPage.ToString(), model);
                    }

                }
            }
            return actionResult;
        }

        /// <summary>
        /// Counts empty answers within each question's NoOfInput slots; each question with at least
        /// one empty answer adds its own GEN4486 message, so two incomplete questions give two
        /// messages. A null QuestionsList adds nothing.
        /// </summary>
        private void ValidateSelfRegQuestion(SelfRegistrationVM model, AppErrors appErrors)
        {
            if (model.QuestionsList != null)
            {
                int numberOfAnswer;
                foreach (SelfRegQuestionVM selfQue in model.QuestionsList)
                {
                    numberOfAnswer = 0;
                    if (selfQue.NoOfInput >= 1)
                    {
                        if (StringUtil.isEmpty(selfQue.UserAnswer1))
                            numberOfAnswer++;
                    }
                    if (selfQue.NoOfInput >= 2)
                    {
                        if (StringUtil.isEmpty(selfQue.UserAnswer2))
                            numberOfAnswer++;
                    }
                    if (selfQue.NoOfInput >= 3)
                    {
                        if (StringUtil.isEmpty(selfQue.UserAnswer3))
                            numberOfAnswer++;
                    }
                    if (selfQue.NoOfInput >= 4)
                    {
                        if (StringUtil.isEmpty(selfQue.UserAnswer4))
                            numberOfAnswer++;
                    }
                    if (selfQue.NoOfInput >= 5)
                    {
                        if (StringUtil.isEmpty(selfQue.UserAnswer5))
                            numberOfAnswer++;
                    }
                    if (numberOfAnswer > 0)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN4486")); // Please answer all the security question
                    }
                }
            }
        }

        /// <summary>
        /// Checks every file posted with the form and stores acceptable ones under the Temp folder
        /// of SelfRegistrationFilePath, returning its own error list for the caller to merge. Each
        /// file is checked for name length, extension, size and a non-blank name. The stored folder
        /// and name are written onto the SelfRegDocList entry whose DocType equals the file's
        /// document code.
        /// </summary>
        private AppErrors ValidateFile(SelfRegistrationVM model)
        {
            AppErrors appErrors = new AppErrors();
            string prefix = string.Empty;
            //Upload Code
            if (Request.Form.Files.Count > 0 && appErrors.size() == 0)
            {
                int isFileUploaded = 0;
                for (int i = 0; i < Request.Form.Files.Count; i++)
                {
                    string docCode = string.Empty;
                    // The document code is whatever follows the first underscore of the field
                    // name, e.g. 'UploadFile_ABC' gives 'ABC'; with no underscore IndexOf returns
                    // -1, Substring starts at 0 and the whole name is kept.
                    if (Request.Form.Files[i].Name.Contains(prefix + "UploadFile"))
                    {
                        if (Request.Form.Files[i].Length > 0)
                        {
                            isFileUploaded++;
                            docCode = Request.Form.Files[i].Name.Substring(Request.Form.Files[i].Name.IndexOf('_') + 1);
                        }
                    }

                    // The bare file name, with any folder part removed, may be at most 100
                    // characters.
                    if (Path.GetFileName(Request.Form.Files[i].FileName).Length > 100)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1417, new string[] { docCode }));
                    }

                    // Extensions are compared upper-cased against the CredentialFileSuffix values,
                    // so letter case does not matter; a part without a file name skips this test.
                    if (StringUtil.isNotBlank(Request.Form.Files[i].FileName) && !StringUtil.equalsIgnoreCaseOr(Path.GetExtension(Request.Form.Files[i].FileName).ToUpper(),
                        new string[]
                        {
                            CredentialFileSuffix.JPG.ToUpper(),
                            CredentialFileSuffix.PDF.ToUpper(),
                            CredentialFileSuffix.JPEG.ToUpper(),
                            CredentialFileSuffix.GIF.ToUpper(),
                            CredentialFileSuffix.BMP.ToUpper(),
                            CredentialFileSuffix.PNG.ToUpper()                            
                        }))
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.PERMITWEB04));
                    }


                    // A file of exactly 2097152 bytes passes; only larger ones fail.
                    if (StringUtil.isNotBlank(Request.Form.Files[i].FileName) && Request.Form.Files[i].Length > 2097152) //2097152 = 2MB
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.PERMITWEB08));
                    }

                    // A part with a blank file name is reported with GEN4485 and nothing is
                    // written for it.
                    if (Request.Form.Files.Count > i && StringUtil.isBlank(Request.Form.Files[i].FileName))
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN4485));
                    }
                    else
                    {
                        FileInfo file = new FileInfo(Request.Form.Files[i].FileName);
                        // Only text before the first dot is kept and the code is inserted before
                        // the extension, e.g. 'scan.page.pdf' for code 'ABC' becomes
                        // 'scan__ABC.pdf'.
                        string fileName = file.Name.Split('.')[0] + "__" + docCode + file.Extension;

                        string uploadDatapath = Path.Combine(Constants.ReportFolderPath.Enterprise.SelfRegistrationFilePath, "Temp") + Path.DirectorySeparatorChar;

                        // The target path is resolved and must lie directly inside the resolved
                        // upload folder; a name that resolves anywhere else, for instance through
                        // a document code containing folder parts, is refused with PERMITWEB04 and
                        // the file is skipped.
                        string uploadRoot = Path.GetFullPath(uploadDatapath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
                        string targetPath = Path.GetFullPath(Path.Combine(uploadRoot, fileName));
                        if (!string.Equals(Path.GetDirectoryName(targetPath), uploadRoot, StringComparison.OrdinalIgnoreCase))
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.PERMITWEB04));
                            continue;
                        }
                       
                        // The Temp folder is created on first use.
                        if (!Directory.Exists(uploadDatapath))
                        {
                            Directory.CreateDirectory(uploadDatapath);
                        }
                        // FileMode.Create replaces an existing file, so a second upload with the
                        // same base name and code overwrites the first.
                        using (var fileStream = new FileStream(targetPath, FileMode.Create))
                        {
                            Request.Form.Files[i].CopyTo(fileStream);

                        }
                        // DocPath gets the folder with its trailing separator and DocName the
                        // generated name; FirstOrDefault yields null when no entry has this
                        // DocType, so the matching entry must already be in the posted list.
                        model.SelfRegDocList.Where(a => StringUtil.equalsIgnoreCase(a.DocType, docCode)).FirstOrDefault().DocPath = uploadDatapath;
                        model.SelfRegDocList.Where(a => StringUtil.equalsIgnoreCase(a.DocType, docCode)).FirstOrDefault().DocName = fileName;


                    }
                }
            }
            return appErrors;
        }

        /// <summary>
        /// Applies the details-page business rules, adding every failure to appErrors. It covers
        /// insurance expiry, USDOT range, combined liability, mailing-address completeness, zip,
        /// county and city checks, the allowed physical jurisdictions and the post-office-box rule
        /// for the physical address.
        /// </summary>
        private void ValidateSelfRegDetailsProceed(SelfRegistrationVM model, AppErrors appErrors)
        {
            //if the insurance is Expired
            if (model.InsExpDt.ConvertToDateTime() <= DateTime.Now.Date && !StringUtil.equalsIgnoreCase(model.RegistrationRequestType, "3") && Constants.IsPermitAppPresent)
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.PERMITACC69, new string[] { AppResources.lblExpirationDate }));
            }
            if (model.UsdotNbr != null && StringUtil.ConvertToInt(model.UsdotNbr) == 0)
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1225, new string[] { AppResources.lblUSDotNo, "1", "999999999" }));
            }

            // bss rule 27
            if (!StringUtil.equalsIgnoreCase(model.RegistrationRequestType, "3") && Constants.IsPermitAppPresent)
            {

                // Combined liability must lie between 1,000,000 and 999,999,999.99 inclusive, e.g.
                // 500000 and 1000000000 both produce the GEN05 range message while 1000000 passes;
                // this check has the same exemptions as the expiry test.
                double combLiability = model.CombLiability.ConvertToDouble();
                if (combLiability > 999999999.99)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN05", new string[] { AppResources.lblCombineLiability, "1000000", "999999999.99" }));
                }
                else if (combLiability < 1000000)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN05", new string[] { AppResources.lblCombineLiability, "1000000", "999999999.99" }));
                }
            }

            // bss rule 24
            AddressVM aVM = model.Addressess.Where(a => StringUtil.equalsIgnoreCase(a.AddressType, BusinessConstants.IConstants.M)).FirstOrDefault();
            // The mailing address is optional, but once it has a jurisdiction its first line,
            // city, zip and country become required, and a zip outside the base jurisdiction is
            // format-checked for that jurisdiction.
            if (aVM != null && !StringUtil.isBlank(aVM.Jur))
            {
                if (StringUtil.isBlank(aVM.AddrLine1))
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPFLT39));
                }
                if (StringUtil.isBlank(aVM.City))
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPFLT23));
                }
                if (StringUtil.isBlank(aVM.Jur))
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPFLT32));
                }
                if (StringUtil.isBlank(aVM.Zip))
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPFLT22));
                }
                if (StringUtil.isBlank(aVM.Country))
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPFLT121));
                }

                if (aVM.Jur != UtilSettings.BaseJuris && !StringUtil.isEmptyTrim(aVM.Zip))
                {
                    appErrors.addAppErrors((AppUtil.validateZipCode(aVM.Jur, aVM.Zip, AppResources.lblMailingAddress)));
                }

            }
            //self-registration validation of Zip county 
            if (StringUtil.equalsIgnoreCase(model.Addressess[0].Jur, UtilSettings.BaseJuris))
            {
                // Base-jurisdiction addresses convert their zip with convertZipCode and must match
                // a zip, county and city combination in the code table; a mismatch adds ENTCLT131
                // tagged with the address label in brackets.
                string convertToZip4 = AppUtil.convertZipCode(model.Addressess[0].Zip, UtilSettings.BaseJuris);

                if (!_CodeTableQueryService.checkZipCountyAndCityValidity(convertToZip4, model.Addressess[0].City, model.Addressess[0].County, UtilSettings.BaseJuris))
                {
                    appErrors.addAppError((Constants.UtilSettings.ApplicationMessages(ErrorMessages.ENTCLT131).getMessage() + "[" + AppResources.lblPhysicalAddress + "]"));
                }
            }
            if (StringUtil.equalsIgnoreCase(model.Addressess[1].Jur, UtilSettings.BaseJuris))
            {
                string convertToZip4 = AppUtil.convertZipCode(model.Addressess[1].Zip, UtilSettings.BaseJuris);

                if (!_CodeTableQueryService.checkZipCountyAndCityValidity(convertToZip4, model.Addressess[1].City, model.Addressess[1].County, UtilSettings.BaseJuris))
                {
                    appErrors.addAppError((Constants.UtilSettings.ApplicationMessages(ErrorMessages.ENTCLT131).getMessage() + "[" + AppResources.lblMailingAddress + "]"));
                }
            }

            // A physical address outside the base jurisdiction gets a zip format check for its own
            // jurisdiction instead.
            if (model.Addressess[0].Jur != UtilSettings.BaseJuris && !StringUtil.isEmptyTrim(model.Addressess[0].Zip))
            {
                appErrors.addAppErrors((AppUtil.validateZipCode(model.Addressess[0].Jur, model.Addressess[0].Zip, AppResources.lblPhysicalAddress)));
            }
            // With the IRP application installed the physical address must be in one of the
            // AllowedPhyscialJur jurisdictions.
            if (!StringUtil.equalsIgnoreCaseOr(model.Addressess[0].Jur, Constants.AllowedPhyscialJur) && Constants.IsIRPAppPresent)
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.ENTCLT252));
            }

            //check physical address line 1 as a Post office box address
            string physicaladdressline1 = model.Addressess[0].AddrLine1 ?? string.Empty;
            // Dots become spaces and then all spaces are removed before the upper-cased
            // comparison, e.g. 'P.O. Box 12' turns into 'POBOX12' and is compared against the
            // lblPOBOX text.
            physicaladdressline1 = physicaladdressline1.Replace('.', ' ');
            physicaladdressline1 = physicaladdressline1.Replace(" ", "");
            if (physicaladdressline1.ToUpper().Contains(AppResources.lblPOBOX))
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPFLT94, new string[] { AppResources.lblPOBOX, AppResources.lblStreet1, AppResources.lblPhysicalAddress }));
            }
        }

        /// <summary>
        /// Returns the description and code of one SELFREGDOC entry as JSON; the code must be a key
        /// of that table, since the dictionary indexer throws KeyNotFoundException for an unknown
        /// code.
        /// </summary>
        public ActionResult GetDocumentDetails(string docCode)
        {
            SelfRegDocVM selfRegDocVM = new SelfRegDocVM();
            Dictionary<string, string> dicDocumentsList = _CodeTableQueryService.getAllCodeTable(BusinessConstants.TableConstants.SELFREGDOC, webContext.UserLanguagePref);

            selfRegDocVM.DocDesc = dicDocumentsList[docCode];
            selfRegDocVM.DocType = docCode;
            return Json(new { data = selfRegDocVM });
        }

        /// <summary>
        /// Returns the CAN and business name of the client whose CAN is passed, as JSON; the text
        /// is converted with StringUtil.ConvertToInt before the lookup.
        /// </summary>
        public ActionResult GetServiceProviderDetails(string serviceProvider)
        {
            ServiceProviderDetVM serviceProviderDetVM = new ServiceProviderDetVM();
            EntClientDto entClientDto = _entClientQueryService.getEntDetalsByCAN(StringUtil.ConvertToInt(serviceProvider));
            serviceProviderDetVM.SrvcPrvdrId = entClientDto.can.ToString();
            serviceProviderDetVM.SrvcName = entClientDto.bussClient.BussName;
            return Json(new { data = serviceProviderDetVM });
        }

        #endregion

        #region View Page

        /// <summary>
        /// Handles posts from the view page. Reject and Approve share UpdateSelfReg, which tells
        /// them apart by the button name; Edit returns to the details page with the posted data,
        /// and a request that is not a postback quits.
        /// </summary>
        private ActionResult HandleSelfRegDetailsViewPage(IFormCollection incommingFormCollection)
        {
            SelfRegistrationVM model = new SelfRegistrationVM();
            ActionResult actionResult = null;

            //Update the model
            TryUpdateModelAsync(model).Wait();
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.Proceed:
                        actionResult = SelfRegDetailsViewProceed(model);
                        break;
                    case Buttons.Back:
                        actionResult = SelfRegViewBack(model);
                        break;
                    case Buttons.Edit:
                        actionResult = SelfRegDetailEdit(model);
                        break;
                    case Buttons.Reject:
                    case Buttons.Approve:
                        actionResult = UpdateSelfReg(model);
                        break;
                    case Buttons.Quit:
                        actionResult = SelfRegQuit();
                        break;
                }
            }
            else
            {
                actionResult = SelfRegQuit();
            }
            return actionResult;
        }

        private ActionResult SelfRegDetailEdit(SelfRegistrationVM model)
        {
            // Clearing ModelState makes the redisplayed inputs show the model's values rather than
            // the posted ones, and the lists are rebuilt for the details page.
            this.ModelState.Clear();
            BindDetailsPageDropDown(model);
            return View(DisplayPage.SelfRegDetailsPage.ToString(), model);
        }

        /// <summary>
        /// Approves or rejects a stored request and then returns to the self-registration queue. A
        /// rejection needs at least one rejection comment not marked deleted in commentsVM5;
        /// without one, GEN6024 is shown and the view page returns with the rejection comment area
        /// open.
        /// </summary>
        private ActionResult UpdateSelfReg(SelfRegistrationVM model)
        {
            AppErrors appErrors = new AppErrors();
            bool isApprove = StringUtil.equalsIgnoreCase(model.form_button_Name.ToString(), Buttons.Approve.ToString());
            if (!isApprove)
            {
                if (model.commentsVM5 == null || model.commentsVM5.CommentList == null || model.commentsVM5.CommentList.Where(a => a.CmntDeleted == false).ToList().Count == 0)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN6024));
                    model.rejectionCommentVisible = true;
                    model.commentVisible = true;
                    //Bind Drop downs
                    BindDetailsPageDropDown(model);
                    _CoreUtil.setModelErrors(appErrors, this.ModelState);
                }
            }

            // With no error, CreateNewCustomer receives the approve flag, the request ID and the
            // remaining rejection comments, which are also stored as SLFREJ comments on the
            // request.
            if (AppUtil.extractErrors(appErrors) == null)
            {
                List<CommentDtoVO> commentList = new List<CommentDtoVO>();
                if (!isApprove) //Reject
                {
                    if (model.commentsVM5 != null || (model.commentsVM5.CommentList != null))
                    {
                        model.commentsVM5.CommentList = model.commentsVM5.CommentList.Where(a => a.CmntDeleted == false).ToList();
                        commentList = model.commentsVM5.getCommentList(); //Hidden field                
                    }
                }
                // Service messages go to webContext.AppErrors rather than the local list, so they
                // never stop the redirect below.
                webContext.AppErrors.AddAppErrors(_mcsSelfRegistrationCommandService.CreateNewCustomer(webContext.ToSessionContext(), isApprove, StringUtil.ConvertToInt(model.SelfRegUid), commentList));

                //Comment block
                if (commentList.Count > 0)
                {
                    _CommentCommandService.insertupdateCommentDto(BusinessConstants.CModuleCode.ENT, webContext.ToSessionContext(), commentList, model.SelfRegUid, BusinessConstants.IConstants.SELFREG, BusinessConstants.CommentTypeCode.SLFREJ, TransLog.BLANK);
                }
                
                if (!StringUtil.isEmptyTrim(model.SearchDataForInquiry))
                {
                    // Search options are handed to the queue page through TempData for the next
                    // request.
                    TempData[BusinessConstants.IConstants.SearchOptions] = model.SearchDataForInquiry;
                }

                return RedirectToAction("ProcessRequest", SelfRegistrationQueueController.ControllerName, new { displayPage = ControllerConstants.DisplayPage.SelfRegistrationQueue });
            }
            else
            {
                return View(DisplayPage.SelfRegDetailsViewPage.ToString(), model);
            }
        }

        /// <summary>
        /// Copies a stored request and its related rows into the model: main fields, addresses,
        /// client and rejection comments and, outside the ID base jurisdiction, documents, chosen
        /// service providers and, for internal users, answered questions. Addresses are written
        /// into the entries made by BindDetailsPageDropDown and documents and providers are
        /// appended to existing lists, so BindDetailsPageDropDown must run first.
        /// </summary>
        private void FillModelFromDto(SelfRegistrationVM model, int selfRegUid1)
        {
            McsSelfRegistrationDto mcsSelfRegistrationDto = _mcsSelfRegistrationQueryService.getMcsSelfRegistrationDto(selfRegUid1);
                       
            model.SelfRegUid = selfRegUid1.ToString();
            model.BussName = mcsSelfRegistrationDto.BussName;
            model.ContactName = mcsSelfRegistrationDto.ContactName;
            model.DbaName = mcsSelfRegistrationDto.DbaName;
            model.BussType = mcsSelfRegistrationDto.BussType;
            model.RegType = mcsSelfRegistrationDto.RegType;
            // TIN is left-padded to nine digits, e.g. 12345678 becomes '012345678'; USDOT is
            // padded the same way when positive and left empty otherwise.
            model.Tin = StringUtil.leftPad(mcsSelfRegistrationDto.Tin.ToString(), 9, '0');
            model.UsdotNbr = mcsSelfRegistrationDto.UsdotNbr > 0 ? StringUtil.leftPad(mcsSelfRegistrationDto.UsdotNbr.ToString(), 9, '0') : string.Empty;
            model.EmailAddr = mcsSelfRegistrationDto.EmailAddr;
            model.BusPhone = AppUtil.convertPhoneNo(mcsSelfRegistrationDto.BusPhone);
            model.BusPhoneExt = AppUtil.convertPhoneNo(mcsSelfRegistrationDto.BusPhoneExt);
            model.CellPhone = AppUtil.convertPhoneNo(mcsSelfRegistrationDto.CellPhone);
            model.BusFax = AppUtil.convertPhoneNo(mcsSelfRegistrationDto.BusFax);
            model.InsCompanyName = mcsSelfRegistrationDto.InsCompanyName;
            model.InsPolicyNbr = mcsSelfRegistrationDto.InsPolicyNbr;
            model.InsExpDt = StringUtil.DateToString(mcsSelfRegistrationDto.InsExpDt);
            model.CombLiability = mcsSelfRegistrationDto.CombLiability.ToString();
            model.CredLangPref = mcsSelfRegistrationDto.CredLangPref;
            model.RegistrationRequestType = mcsSelfRegistrationDto.RequestType;
            model.CellPhoneCarrier = mcsSelfRegistrationDto.CellPhoneCarrier;
         
            // The account choices are rebuilt by looking for each fleet-type constant inside
            // RequestType, which for the ID base jurisdiction holds the comma-separated fleet list
            // written by GetSelfRegModelToDto.
            model.wantPermitAccount = mcsSelfRegistrationDto.RequestType.Contains(Constants.CMV_FLEET_TYPES.OO) ? "Y" : "N";
            model.wantIRPAccount = mcsSelfRegistrationDto.RequestType.Contains(Constants.CMV_FLEET_TYPES.IRP) ? "Y" : "N";
            model.wantIntrastateAccount = mcsSelfRegistrationDto.RequestType.Contains(Constants.CMV_FLEET_TYPES.CMV) ? "Y" : "N";
            if (!StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, BusinessConstants.IConstants.ID))
            {
                List<McsSelfRegDocDto> mcsSelfRegDocDtos = _mcsSelfRegDocQueryService.getMcsSelfRegDocDtos(selfRegUid1);
                Dictionary<string, string> dicDocumentsList = _CodeTableQueryService.getAllCodeTable(BusinessConstants.TableConstants.SELFREGDOC, webContext.UserLanguagePref);
                foreach (McsSelfRegDocDto mcsSelfRegDocDto in mcsSelfRegDocDtos)
                {
                    // Each stored DocType must exist in the SELFREGDOC table, or the dictionary
                    // lookup throws KeyNotFoundException.
                    model.SelfRegDocList.Add(new SelfRegDocVM() { DocDesc = dicDocumentsList[mcsSelfRegDocDto.DocType], DocName = mcsSelfRegDocDto.FileName, DocPath = mcsSelfRegDocDto.Path, DocType = mcsSelfRegDocDto.DocType, DocNumber = mcsSelfRegDocDto.DocNbr.ToString() });
                }
            }
            // Addresses are written by position, so at most the two prepared entries can be
            // filled.
            List<McsSelfRegAddrDto> mcsSelfRegAddrDtos = _mcsSelfRegAddrQueryService.getMcsSelfRegAddrDtos(selfRegUid1);
            int i = 0;
            foreach (McsSelfRegAddrDto mcsSelfRegAddrDto in mcsSelfRegAddrDtos)
            {
                model.Addressess[i].AddressType = mcsSelfRegAddrDto.AddrType;
                model.Addressess[i].AddrLine1 = mcsSelfRegAddrDto.AddrLine1;
                model.Addressess[i].AddrLine2 = mcsSelfRegAddrDto.AddrLine2;
                model.Addressess[i].Jur = mcsSelfRegAddrDto.Jur;
                model.Addressess[i].Zip = mcsSelfRegAddrDto.Zip;
                model.Addressess[i].City = mcsSelfRegAddrDto.City;
                model.Addressess[i].CountyCode = mcsSelfRegAddrDto.CntyCd;
                model.Addressess[i].County = mcsSelfRegAddrDto.Cnty;
                model.Addressess[i].Country = mcsSelfRegAddrDto.Country;
                model.Addressess[i].ValidAddressInd = mcsSelfRegAddrDto.ValidAddressInd;
                model.Addressess[i].AttnTo = mcsSelfRegAddrDto.AttnTo;
                    i++;
            }

            List<MvSelfRegQuestionDto> mvSelfRegQuestionDtos = new List<MvSelfRegQuestionDto>();
            if (!StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, BusinessConstants.IConstants.ID))
            {
                mvSelfRegQuestionDtos = _mvSelfRegQuestionQueryService.getMvSelfRegQuestionDtos().ToList<MvSelfRegQuestionDto>();
            }
            // Client comments go to commentsVM1 with index _1 and rejection comments to
            // commentsVM5 with index 5; finding any rejection comment also opens the rejection
            // area.
            List<CommentDtoVO> commentDtoVOlst = _CommentQueryService.getCommentDtosForCommon(BusinessConstants.CModuleCode.ENT, selfRegUid1.numberToString(), BusinessConstants.IConstants.SELFREG, BusinessConstants.IConstants.CLIENT);
            if (commentDtoVOlst != null)
            {
                model.commentsVM1 = new CommentsVM();

                model.commentsVM1.editComment = new CommentsModel() { commentType = BusinessConstants.IConstants.CLIENT };

                model.commentsVM1.CommentList = new List<CommentsModel>();
                model.commentsVM1.CommentList = model.commentsVM1.SetCommentList(commentDtoVOlst);
                model.commentsVM1.index = BusinessConstants.IConstants._1;
                model.commentsVM1.CommentList.OrderBy(a => a.LastUpdTs);
            }
            List<CommentDtoVO> rejectioncommentDtoVOlst = _CommentQueryService.getCommentDtosForCommon(BusinessConstants.CModuleCode.ENT, selfRegUid1.numberToString(), BusinessConstants.IConstants.SELFREG, BusinessConstants.CommentTypeCode.SLFREJ);

            if (rejectioncommentDtoVOlst.Count != 0)
            {
                model.rejectionCommentVisible = true;
                model.commentsVM5 = new CommentsVM();
                model.commentsVM5.editComment = new CommentsModel() { commentType = BusinessConstants.CommentTypeCode.SLFREJ };
                model.commentsVM5.CommentList = new List<CommentsModel>();
                model.commentsVM5.CommentList = model.commentsVM5.SetCommentList(rejectioncommentDtoVOlst);
                model.commentsVM5.index = "5";
              model.commentsVM5.CommentList.OrderBy(a => a.LastUpdTs);
            }
            if (!StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, BusinessConstants.IConstants.ID))
            {
                List<McsSelfRegSrvcProviderDto> mcsSelfRegSrvcProviderDtoLst;
                //get all selfreg answers of selfReguid 
                if (webContext.IsInternal)
                {
                    // For internal users each question carries both the applicant's answers and
                    // the actual answers, with IsBothMatch.
                    List<SelfRegQuestionVM> slfRegQueVoList = _mvSelfRegQuestionQueryService.getMvSelfregQuestionAnswerById(StringUtil.ConvertToInt(model.SelfRegUid)).ToList<SelfRegQuestionVO>().ToVMs();
                    model.QuestionsList = new List<SelfRegQuestionVM>();
                    foreach (var selfRegQueVO in slfRegQueVoList)
                    {
                        model.QuestionsList.Add(new SelfRegQuestionVM()
                        {
                            QuestionID = selfRegQueVO.QuestionID,
                            QuestionDesc = selfRegQueVO.QuestionDesc,
                            NoOfInput = selfRegQueVO.NoOfInput,
                            IsBothMatch = selfRegQueVO.IsBothMatch,
                            UserAnswer1 = selfRegQueVO.UserAnswer1,
                            ActualAnswer1 = selfRegQueVO.ActualAnswer1,
                            UserAnswer2 = selfRegQueVO.UserAnswer2,
                            ActualAnswer2 = selfRegQueVO.ActualAnswer2,
                            UserAnswer3 = selfRegQueVO.UserAnswer3,
                            ActualAnswer3 = selfRegQueVO.ActualAnswer3,
                            UserAnswer4 = selfRegQueVO.UserAnswer4,
                            ActualAnswer4 = selfRegQueVO.ActualAnswer4,
                            UserAnswer5 = selfRegQueVO.UserAnswer5,
                            ActualAnswer5 = selfRegQueVO.ActualAnswer5
                        });

                    }
                }
                //method to get details of service provider detail                
                mcsSelfRegSrvcProviderDtoLst = _mcsSelfRegSrvcProvideQueryService.getMcsSelfRegSrvcProviderDtoList(selfRegUid1);
                foreach (McsSelfRegSrvcProviderDto mcsSelfRegSrvcProviderDto in mcsSelfRegSrvcProviderDtoLst)
                {
                    // Only provider ID and name are carried, appended to the list already on the
                    // model.
                    model.ServiceProviderDetList.Add(new ServiceProviderDetVM() { SrvcName = mcsSelfRegSrvcProviderDto.Name.ToString(), SrvcPrvdrId = mcsSelfRegSrvcProviderDto.SrvcPrvdrId.ToString() });
                }
            }
            


        }

        /// <summary>
        /// Saves the request and decides where the user lands next. The model is mapped to request,
        /// address, document, provider and question DTOs, masked contact fields are swapped for
        /// real values, and everything goes to InsertSelfRegistrationDetails. On the view page,
        /// model-binding errors stop the save and redisplay that page.
        /// </summary>
        private ActionResult SelfRegDetailsViewProceed(SelfRegistrationVM model)
        {
            ActionResult actionResult = null;
            if (this.ModelState.IsValid)
            {
                this.ModelState.Clear();
                // Dashes are removed before saving, e.g. '555-123-4567' becomes '5551234567'; null
                // stays null.
                model.BusPhone = GetContactNumber(model.BusPhone);
                model.CellPhone = GetContactNumber(model.CellPhone);
                model.BusFax = GetContactNumber(model.BusFax);


                McsSelfRegistrationDto mcsSelfRegistrationDto = GetSelfRegModelToDto(model, webContext);
                List<McsSelfRegAddrDto> mcsSelfRegAddrDtoLst = GetSelfRegAddrModelToDto(model, webContext);
                List<McsSelfRegDocDto> mcsSelfRegDocDtoLst = GetSelfRegDocModelToDto(model, webContext);
                List<McsSelfRegSrvcProviderDto> SelfRegSrvcProviderModelToDtoLst = GetSelfRegServiceProviderModelToDto(model, webContext);
                List<MvSelfRegQuestionDtoVO> mvSelfRegQuestionDtolist = null;

                //self reg answring is not allowed in transaction area when displaypage is selfregqueue
                if (model.IsfromQueue)
                {
                    mvSelfRegQuestionDtolist = new List<MvSelfRegQuestionDtoVO>();
                }
                else
                {
                    //GetSelfRegQuestionModelToDto method to retrieve everything from self registration model obtained from GUI  to selfreg question DTO.
                    mvSelfRegQuestionDtolist = GetSelfRegQuestionModelToDto(model, webContext);
                }
                GetSelfRegQuestionModelToDto(model, webContext);
                List<CommentDtoVO> commentDtoVOlst = new List<CommentDtoVO>();
                if (model.commentsVM1 != null)
                {
                    commentDtoVOlst = model.commentsVM1.getCommentList();
                }

                //Masked contact details are taken from the existing business client
                BusinessClientDto busnsClntDtoSearchFlag = _entClientQueryService.getBusinessClientDtoByCan(StringUtil.ConvertToInt(model.AccountNbr));
                if (busnsClntDtoSearchFlag != null)
                {
                    if (model.isContactNameSetFromMdl)
                    {
                        mcsSelfRegistrationDto.ContactName = busnsClntDtoSearchFlag.contactName;
                    }
                    else
                        mcsSelfRegistrationDto.ContactName = model.ContactName;

                    if (model.isEmailAddrSetFromMdl)
                    {
                        mcsSelfRegistrationDto.EmailAddr = busnsClntDtoSearchFlag.emailId;
                    }
                    else
                        mcsSelfRegistrationDto.EmailAddr = model.EmailAddr;

                    if (model.isBusPhoneSetFromMdl)
                    {
                        mcsSelfRegistrationDto.BusPhone = busnsClntDtoSearchFlag.busPhone;
                    }
                    else
                        mcsSelfRegistrationDto.BusPhone = model.BusPhone;

                    if (model.isBusPhoneExtSetFromMdl)
                    {
                        mcsSelfRegistrationDto.BusPhoneExt = busnsClntDtoSearchFlag.busPhoneExt;
                    }
                    else
                        mcsSelfRegistrationDto.BusPhoneExt = model.BusPhoneExt == null ? string.Empty : model.BusPhoneExt;

                    if (model.isCellPhoneSetFromMdl)
                    {
                        mcsSelfRegistrationDto.CellPhone = busnsClntDtoSearchFlag.cellNo;
                    }
                    else
                        mcsSelfRegistrationDto.CellPhone = model.CellPhone == null ? string.Empty : model.CellPhone;

                    if (model.isBusFaxSetFromMdl)
                    {
                        mcsSelfRegistrationDto.BusFax = busnsClntDtoSearchFlag.busFax;
                    }
                    else
                        mcsSelfRegistrationDto.BusFax = model.BusFax == null ? string.Empty : model.BusFax;
                }

                bool isIssPrmt = _mcsSelfRegistrationCommandService.InsertSelfRegistrationDetails(mcsSelfRegistrationDto, mcsSelfRegAddrDtoLst, mcsSelfRegDocDtoLst, SelfRegSrvcProviderModelToDtoLst, mvSelfRegQuestionDtolist, commentDtoVOlst, webContext.ToSessionContext());
                // External users get PERMITWEB01 when the request is not a service-provider one or
                // the insert returned false; internal users get no message here.
                if (!model.IsServiceProvider || !isIssPrmt)
                {
                    if (!webContext.IsInternal)
                        webContext.AppErrors.AddAppError(Constants.UtilSettings.ApplicationMessages("PERMITWEB01"));
                }
                // An internal user who came from the queue sees the refreshed view page, rebuilt
                // from the encrypted record.
                if (model.IsfromQueue && webContext.IsInternal)
                {
                    string selectedRecord = model.TempData;
                    string SearchOptions = model.SearchDataForInquiry;
                    bool IsfromQueue = model.IsfromQueue;
                    string SelfRegUid = model.SelfRegUid;

                    //Bind Drop downs
                    BindDetailsPageDropDown(model);

                    FillModelFromDto(model, StringUtil.ConvertToInt(model.SelfRegUid));
                    string data = selectedRecord;
                    model = fillSelfRegistrationVMForInquiry(webContext, data, SearchOptions, IsfromQueue);
                    actionResult = View(DisplayPage.SelfRegDetailsViewPage.ToString(), model);
                }
                else
                {

                    // Otherwise a signed-in user goes to the general message page and an anonymous
                    // applicant back to the login page.
                    if (StringUtil.isNotBlank(HttpContext.User.Identity.Name))
                    {
                        actionResult = RedirectToAction("ProcessRequest", GeneralController.ControllerName, new { displayPage = ControllerConstants.DisplayPage.GeneralMessage });
                    }
                    else
                    {
                        actionResult = RedirectToAction("ProcessRequest", LoginController.ControllerName, new { displayPage = ControllerConstants.DisplayPage.Login });
                    }

                }
            }
            else return View(DisplayPage.SelfRegDetailsViewPage.ToString(), model);
            return actionResult;
        }

        /// <summary>
        /// Maps each question on the model to a DTO, turning null answers into empty strings; a
        /// null QuestionsList gives an empty list.
        /// </summary>
        private List<MvSelfRegQuestionDtoVO> GetSelfRegQuestionModelToDto(SelfRegistrationVM model, WebSessionContext webContext)
        {

            List<MvSelfRegQuestionDtoVO> mvSelfRegQuestionDtolist = new List<MvSelfRegQuestionDtoVO>();
            if (model.QuestionsList != null)
            {
                foreach (SelfRegQuestionVM qVM in model.QuestionsList)
                {
                    MvSelfRegQuestionDtoVO selfRegQuestionDto = new MvSelfRegQuestionDtoVO();
                    selfRegQuestionDto.QuesId = qVM.QuestionID;
                    selfRegQuestionDto.QuesDesc = qVM.QuestionDesc;
                    selfRegQuestionDto.UserAnswer1 = qVM.UserAnswer1 == null ? string.Empty : qVM.UserAnswer1;
                    selfRegQuestionDto.UserAnswer2 = qVM.UserAnswer2 == null ? string.Empty : qVM.UserAnswer2;
                    selfRegQuestionDto.UserAnswer3 = qVM.UserAnswer3 == null ? string.Empty : qVM.UserAnswer3;
                    selfRegQuestionDto.UserAnswer4 = qVM.UserAnswer4 == null ? string.Empty : qVM.UserAnswer4;
                    selfRegQuestionDto.UserAnswer5 = qVM.UserAnswer5 == null ? string.Empty : qVM.UserAnswer5;
                    selfRegQuestionDto.NoOfInput = qVM.NoOfInput;
                    mvSelfRegQuestionDtolist.Add(selfRegQuestionDto);
                }
            }
            return mvSelfRegQuestionDtolist;
        }
        
        private string GetContactNumber(string contactNumber)
        {
            return contactNumber == null ? contactNumber : contactNumber.Replace("-", "");
        }
        private ActionResult SelfRegViewBack(SelfRegistrationVM model)
        {
            ActionResult actionResult = null;

            this.ModelState.Clear();
            // From the queue the user returns to the queue with the saved search options;
            // otherwise the details page is shown again with lists and required fields rebuilt.
            if (model.IsfromQueue)
            {
                if (!StringUtil.isEmptyTrim(model.SearchDataForInquiry))
                {
                    TempData[BusinessConstants.IConstants.SearchOptions] = model.SearchDataForInquiry;
                }
                actionResult = RedirectToAction("ProcessRequest", SelfRegistrationQueueController.ControllerName, new { displayPage = ControllerConstants.DisplayPage.SelfRegistrationQueue });

            }
            else
            {
                BindDetailsPageDropDown(model);
                SetRequiredProps(model);
                actionResult = View(DisplayPage.SelfRegDetailsPage.ToString(), model);
            }
            return actionResult;

        }

        /// <summary>
        /// Builds the main request DTO. An empty or zero SelfRegUid maps to 0, TIN and USDOT become
        /// integers, and the request is created with status P, the marker the search page checks.
        /// Create and update stamps share one timestamp and the session user, office and
        /// workstation.
        /// </summary>
        private McsSelfRegistrationDto GetSelfRegModelToDto(SelfRegistrationVM model, WebSessionContext webContext)
        {
            McsSelfRegistrationDto mcsSelfRegistrationDto = new McsSelfRegistrationDto();
            DateTime currentDateTime = DateTime.Now;
            mcsSelfRegistrationDto.SelfRegUid1 = StringUtil.ConvertToInt(model.SelfRegUid);
            mcsSelfRegistrationDto.BussName = StringUtil.equalsIgnoreCase(model.BussName, string.Empty) ? string.Empty : model.BussName;
            mcsSelfRegistrationDto.DbaName = StringUtil.equalsIgnoreCase(model.DbaName, string.Empty) ? string.Empty : model.DbaName;
            mcsSelfRegistrationDto.BussType = StringUtil.equalsIgnoreCase(model.BussType, string.Empty) ? string.Empty : model.BussType;
            mcsSelfRegistrationDto.RegType = StringUtil.equalsIgnoreCase(model.RegType, string.Empty) ? string.Empty : model.RegType;

            // RequestType holds the search-page request type except under the ID base
            // jurisdiction, where it becomes the comma-separated list of chosen fleet types, e.g.
            // IRP and permit chosen give the IRP and OO constants joined by a comma.
            if (!StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, BusinessConstants.IConstants.ID))
            {
                mcsSelfRegistrationDto.RequestType = model.RegistrationRequestType;
            }
            else
            {
                List<string> FleetType = new List<string>();
                if (StringUtil.equalsIgnoreCase(model.wantIRPAccount, "Y")) FleetType.Add(Constants.CMV_FLEET_TYPES.IRP);
                if (StringUtil.equalsIgnoreCase(model.wantIntrastateAccount, "Y")) FleetType.Add(Constants.CMV_FLEET_TYPES.INTRASTATE);
                if (StringUtil.equalsIgnoreCase(model.wantPermitAccount, "Y")) FleetType.Add(Constants.CMV_FLEET_TYPES.OO);
                mcsSelfRegistrationDto.RequestType = FleetType.getCommaSeparatedStringFromList();
            }
            mcsSelfRegistrationDto.Tin = StringUtil.ConvertToInt(model.Tin);
            mcsSelfRegistrationDto.CredLangPref = StringUtil.equalsIgnoreCase(model.CredLangPref, string.Empty) ? string.Empty : model.CredLangPref;
            mcsSelfRegistrationDto.UsdotNbr = StringUtil.ConvertToInt(model.UsdotNbr);
            mcsSelfRegistrationDto.ContactName = StringUtil.equalsIgnoreCase(model.ContactName, string.Empty) ? string.Empty : model.ContactName;
            mcsSelfRegistrationDto.EmailAddr = StringUtil.equalsIgnoreCase(model.EmailAddr, string.Empty) ? string.Empty : model.EmailAddr;
            mcsSelfRegistrationDto.BusPhone = StringUtil.equalsIgnoreCase(model.BusPhone, string.Empty) ? string.Empty : model.BusPhone;
            mcsSelfRegistrationDto.BusPhoneExt = StringUtil.equalsIgnoreCase(model.BusPhoneExt, string.Empty) ? string.Empty : model.BusPhoneExt;
            mcsSelfRegistrationDto.CellPhone = StringUtil.equalsIgnoreCase(model.CellPhone, string.Empty) ? string.Empty : model.CellPhone;
            mcsSelfRegistrationDto.BusFax = StringUtil.equalsIgnoreCase(model.BusFax, string.Empty) ? string.Empty : model.BusFax;
            mcsSelfRegistrationDto.InsCompanyName = StringUtil.equalsIgnoreCase(model.InsCompanyName, string.Empty) ? string.Empty : model.InsCompanyName;
            mcsSelfRegistrationDto.InsPolicyNbr = StringUtil.equalsIgnoreCase(model.InsPolicyNbr, string.Empty) ? string.Empty : model.InsPolicyNbr;
            mcsSelfRegistrationDto.InsExpDt = StringUtil.stringToDateTime(model.InsExpDt);
            mcsSelfRegistrationDto.CombLiability = StringUtil.ConvertToDecimal(model.CombLiability);
            // The provider flag is Y or N from the checkbox, and SrvcPrvdrId is the account set on
            // the search page.
            mcsSelfRegistrationDto.SrvcPrvdrF = model.IsServiceProvider ? BusinessConstants.IConstants.Y : BusinessConstants.IConstants.N;
            mcsSelfRegistrationDto.SrvcPrvdrId = StringUtil.ConvertToInt(model.SrvcPrvdrId);
            mcsSelfRegistrationDto.StatusInd = BusinessConstants.IConstants.P;
            mcsSelfRegistrationDto.CreateTs = currentDateTime;
            mcsSelfRegistrationDto.CreateUserid = webContext.UserId;
            mcsSelfRegistrationDto.LastUpdTs = currentDateTime;
            mcsSelfRegistrationDto.LastUpdUserid = webContext.UserId;
            mcsSelfRegistrationDto.WorkstationId = webContext.WorkstationId;
            mcsSelfRegistrationDto.OfficeId = webContext.OfficeId;
            mcsSelfRegistrationDto.CellPhoneCarrier = StringUtil.equalsIgnoreCase(model.CellPhoneCarrier, string.Empty) ? string.Empty : model.CellPhoneCarrier;
            return mcsSelfRegistrationDto;
        }

        private List<McsSelfRegAddrDto> GetSelfRegAddrModelToDto(SelfRegistrationVM model, WebSessionContext webContext)
        {
            List<McsSelfRegAddrDto> addressLst = new List<McsSelfRegAddrDto>();
            foreach (AddressVM addrVM in model.Addressess)
            {
                // Only addresses with a jurisdiction are saved, so an untouched mailing address is
                // left out; AppTypeInd and CityCd are always empty.
                if (!StringUtil.isBlank(addrVM.Jur))
                {
                    McsSelfRegAddrDto mcsSelfRegAddrDto = new McsSelfRegAddrDto();
                    DateTime currentDateTime = DateTime.Now;
                    mcsSelfRegAddrDto.AppTypeInd = string.Empty;
                    mcsSelfRegAddrDto.AddrType = StringUtil.equalsIgnoreCase(addrVM.AddressType, string.Empty) ? string.Empty : addrVM.AddressType;
                    mcsSelfRegAddrDto.AddrLine1 = StringUtil.equalsIgnoreCase(addrVM.AddrLine1, string.Empty) ? string.Empty : addrVM.AddrLine1;
                    mcsSelfRegAddrDto.AddrLine2 = StringUtil.equalsIgnoreCase(addrVM.AddrLine2, string.Empty) ? string.Empty : addrVM.AddrLine2;
                    mcsSelfRegAddrDto.City = StringUtil.equalsIgnoreCase(addrVM.City, string.Empty) ? string.Empty : addrVM.City; ;
                    mcsSelfRegAddrDto.CityCd = string.Empty;
                    mcsSelfRegAddrDto.Jur = StringUtil.equalsIgnoreCase(addrVM.Jur, string.Empty) ? string.Empty : addrVM.Jur;
                    mcsSelfRegAddrDto.Zip = StringUtil.equalsIgnoreCase(addrVM.Zip, string.Empty) ? string.Empty : addrVM.Zip; ;
                    mcsSelfRegAddrDto.Cnty = StringUtil.equalsIgnoreCase(addrVM.County, string.Empty) ? string.Empty : addrVM.County; ;
                    mcsSelfRegAddrDto.CntyCd = StringUtil.equalsIgnoreCase(addrVM.CountyCode, string.Empty) ? string.Empty : addrVM.CountyCode; 
                    mcsSelfRegAddrDto.Country = StringUtil.equalsIgnoreCase(addrVM.Country, string.Empty) ? string.Empty : addrVM.Country; ;
                    mcsSelfRegAddrDto.ValidAddressInd = StringUtil.equalsIgnoreCase(addrVM.ValidAddressInd, string.Empty) ? string.Empty : addrVM.ValidAddressInd; 
                    mcsSelfRegAddrDto.CreateTs = currentDateTime;
                    mcsSelfRegAddrDto.CreateUserid = webContext.UserId;
                    mcsSelfRegAddrDto.LastUpdTs = currentDateTime;
                    mcsSelfRegAddrDto.LastUpdUserid = webContext.UserId;
                    mcsSelfRegAddrDto.WorkstationId = webContext.WorkstationId;
                    mcsSelfRegAddrDto.OfficeId = webContext.OfficeId;
                    mcsSelfRegAddrDto.AttnTo = StringUtil.equalsIgnoreCase(addrVM.AttnTo, string.Empty) ? string.Empty : addrVM.AttnTo; 
                    addressLst.Add(mcsSelfRegAddrDto);
                }
            }
            return addressLst;
        }
        //Document List
        private List<McsSelfRegDocDto> GetSelfRegDocModelToDto(SelfRegistrationVM model, WebSessionContext webContext)
        {
            // Documents are saved only when the page had a document section and the list exists;
            // each entry keeps the type, folder and generated file name written by ValidateFile.
            List<McsSelfRegDocDto> mcsSelfRegDocDtoList = new List<McsSelfRegDocDto>();
            if (model.IsDisplayDocuments && model.SelfRegDocList != null)
            {
                foreach (SelfRegDocVM selfRegDocVM in model.SelfRegDocList)
                {
                    McsSelfRegDocDto mcsSelfRegDocDto = new McsSelfRegDocDto();
                    DateTime currentDateTime = DateTime.Now;

                    mcsSelfRegDocDto.DocType = StringUtil.equalsIgnoreCase(selfRegDocVM.DocType, string.Empty) ? string.Empty : selfRegDocVM.DocType;
                    mcsSelfRegDocDto.Path = StringUtil.equalsIgnoreCase(selfRegDocVM.DocPath, string.Empty) ? string.Empty : selfRegDocVM.DocPath;
                    mcsSelfRegDocDto.FileName = StringUtil.equalsIgnoreCase(selfRegDocVM.DocName, string.Empty) ? string.Empty : selfRegDocVM.DocName;
                    mcsSelfRegDocDto.CreateTs = currentDateTime;
                    mcsSelfRegDocDto.CreateUserid = webContext.UserId;
                    mcsSelfRegDocDto.LastUpdTs = currentDateTime;
                    mcsSelfRegDocDto.LastUpdUserid = webContext.UserId;
                    mcsSelfRegDocDto.WorkstationId = webContext.WorkstationId;
                    mcsSelfRegDocDto.OfficeId = webContext.OfficeId;

                    mcsSelfRegDocDtoList.Add(mcsSelfRegDocDto);
                }
            }

            return mcsSelfRegDocDtoList;
        }
        private List<McsSelfRegSrvcProviderDto> GetSelfRegServiceProviderModelToDto(SelfRegistrationVM model, WebSessionContext webContext)
        {
            // Only the provider ID and audit fields are copied per entry; the display name is not
            // saved through this mapper.
            List<McsSelfRegSrvcProviderDto> mcsSelfRegSrvcProviderDto_List = new List<McsSelfRegSrvcProviderDto>();
            if (model.ServiceProviderDetList != null)
            {
                
                foreach (ServiceProviderDetVM mC in model.ServiceProviderDetList)
                {
                    McsSelfRegSrvcProviderDto mcsSelfRegSrvcProviderDto = new McsSelfRegSrvcProviderDto();

                    DateTime currentDateTime = DateTime.Now;
                    mcsSelfRegSrvcProviderDto.SrvcPrvdrId = StringUtil.ConvertToInt(mC.SrvcPrvdrId);
                    mcsSelfRegSrvcProviderDto.CreateTs = currentDateTime;
                    mcsSelfRegSrvcProviderDto.CreateUserid = webContext.UserId;
                    mcsSelfRegSrvcProviderDto.LastUpdTs = currentDateTime;
                    mcsSelfRegSrvcProviderDto.LastUpdUserid = webContext.UserId;
                    mcsSelfRegSrvcProviderDto.WorkstationId = webContext.WorkstationId;
                    mcsSelfRegSrvcProviderDto.OfficeId = webContext.OfficeId;
                    mcsSelfRegSrvcProviderDto_List.Add(mcsSelfRegSrvcProviderDto);
                }
            }
            return mcsSelfRegSrvcProviderDto_List;
        }
        #endregion

        #region SelfRegDetailsViewForInquiry

        /// <summary>
        /// Opens a stored request for review from values handed over in TempData: SelectedRecord
        /// holds the encrypted record and SearchOptions the queue search. Reading TempData marks
        /// the values for removal, so a reload without a new hand-off finds no record and quits.
        /// </summary>
        public ActionResult SelfRegDetailsViewForInquiry()
        {
            ActionResult actionResult = null;
            if (TempData["SelectedRecord"] != null)
            {
                string selectedRecord = (string)TempData["SelectedRecord"];
                string SearchOptions = (string)TempData["SearchOptions"];

                SelfRegistrationVM model = fillSelfRegistrationVMForInquiry(webContext, selectedRecord, SearchOptions, true);
                actionResult = View(DisplayPage.SelfRegDetailsViewPage.ToString(), model);
            }
            else
            {
                actionResult = SelfRegQuit();
            }

            return actionResult;
        }

        /// <summary>
        /// Builds a new view-page model from an encrypted 'uid#status' record, e.g. '57#P' gives
        /// request 57 with StatusInd P. Lists are bound before FillModelFromDto because that method
        /// writes into them, then the lock and required lists are applied as on the details page.
        /// </summary>
        private SelfRegistrationVM fillSelfRegistrationVMForInquiry(WebSessionContext webContext, string selectedRecord, string SearchOptions, bool IsfromQueue)
        {

            SelfRegistrationVM model = new SelfRegistrationVM();
            model.IsfromQueue = IsfromQueue;
            model.TempData = selectedRecord;
            model.SearchDataForInquiry = SearchOptions;
            string[] paramList = _ServiceUtil.getWelvidexDecrypted(selectedRecord).Split('#');
            int selfRegUid1 = StringUtil.ConvertToInt(paramList[0]);
            model.StatusInd = paramList[1];

            //Bind Drop downs
            BindDetailsPageDropDown(model);

            FillModelFromDto(model, selfRegUid1);
            List<string> disablePropList = new List<string>();
            SetDisableProp(model, webContext, disablePropList);
            model.setDisableProp(disablePropList);
            SetRequiredProps(model);
            return model;

        }

        #endregion

        #region Document download



        /// <summary>
        /// Generic method used to download the report in pdf/html format onclick of button in screen
        /// </summary>
        /// <returns></returns>
        public JsonResult downloadDocument(string args)
        {
            // A copy of the session is taken first and, after ShowOrPrintReport has been given
            // webContext, restored with FromSessionContextVO.
            SessionContext sessionContext = webContext.ToSessionContext();
            AppErrors appErrors = new AppErrors();
            string url = string.Empty;
            string rptName = string.Empty;
            string decrptInput = string.Empty;
            try
            {
                // The argument is the ForUrl-encrypted report name; a blank or undecryptable
                // argument leaves rptName empty, which is still passed on.
                if (StringUtil.isNotBlank(args))
                {
                    decrptInput = _ServiceUtil.getWelvidexDecryptionForUrl(args);
                    if (decrptInput != null)
                    {
                        rptName = decrptInput;
                    }
                }
                _CoreUtil.ShowOrPrintReport(rptName, string.Empty, BusinessConstants.IConstants.D, Constants.UtilSettings.AppUrl, out url, webContext);
                webContext.FromSessionContextVO(sessionContext);
                // The URL comes back wrapped in a script element; removing the wrapper tags leaves
                // only its body in url for the client.
                url = url.Replace("<script language='javascript' type='text/javascript'>", string.Empty).Replace("</script>", string.Empty);
            }
            catch (Exception ex)
            {
                // Any exception becomes a message in the JSON error field instead of failing the
                // request, and url keeps whatever value it had reached.
                appErrors.addAppError("Exception in SelfRegistrationController.downloadDocument(). Exception : " + ex?.ToString());
            }
            // The client always receives both fields: error from the collected messages and url
            // from the report call.
            return Json(new { error = Constants.AppUtil.extractString(appErrors), url = url });
        }
        #endregion
    }
}
