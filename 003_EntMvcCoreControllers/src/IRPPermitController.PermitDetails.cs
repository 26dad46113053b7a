/*
 * Serves the two IRP permit display pages for the permit controller. ProcessRequest sends each
 * post to a page handler and then hands the instance's appErrors to the page. The details handler
 * picks one of three paths from the posted model: a dropdown refresh, a VIN override, or the
 * permit-view handler. AddToEntAndCProceed turns the supplement's fees into one recorded service
 * transaction. The helpers fill the view model from the permit and supplement, the session
 * (webContext) and the code tables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EntServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Interface;
using Utility.Core.Models.Address;
using Utility.Core.Models.Permit;
using Utility.Core.Util;
using Utility.Standard.Dto.Constant;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.ControllerConstants;

namespace EntMvc.Core.Controllers
{
    /// <summary>
    /// The IRP permit pages, opened from an encrypted permit link
    /// (/IRPPermit/ProcessRequest/IRPPermit_CheckRequirementsPermit?id=…, see PermitView_Load).
    /// IRPPermit_CheckRequirementsPermit shows the permit with its supplement, customer, owner
    /// addresses, documents and comments; Proceed records the supplement's service transaction and
    /// shows its fees on IRPPermit_PermitDetails, Add to cart records it and leaves the page.
    /// IRPPermit_PermitDetails also takes the VIN override and the body-type refresh.
    /// </summary>
    public partial class IRPPermitController : BaseController
    {
        private readonly AppLogger logger = new AppLogger(typeof(IRPPermitController));
        /// <summary>The messages of the request; shown on the page that answers it.</summary>
        private readonly AppErrors appErrors = new AppErrors();
        /// <summary>
        /// Injected services, set once in the constructor and shared by the handlers of both pages.
        /// </summary>
        private readonly IPermitQueryService _PermitQueryService;
        private readonly IPermitSuppQueryService _PermitSuppQueryService;
        private readonly ISearchVehForPermitQuery _searchVehForPermitQuery;
        private readonly ITransLogQueryService _TransLogQueryService;
        private readonly ITransLogCommandService _TransLogCommandService;
        private readonly IDocumentQueryService _DocumentQueryService;
        private readonly ICommentQueryService _CommentQueryService;
        private readonly ICodeTableQueryService _CodeTableQueryService;
        private readonly IEntClientQueryService _entClientQueryService;
        private readonly IActivityLog _ActivityLog;
        private readonly ServiceUtil _ServiceUtil;
        private readonly ICoreUtil _CoreUtil;

        public IRPPermitController(IHttpContextAccessor httpContextAccessor, IPermitQueryService permitQueryService,
            IPermitSuppQueryService permitSuppQueryService, ISearchVehForPermitQuery searchVehForPermitQuery,
            ITransLogQueryService transLogQueryService, ITransLogCommandService transLogCommandService,
            IDocumentQueryService documentQueryService, ICommentQueryService commentQueryService,
            ICodeTableQueryService codeTableQueryService, IEntClientQueryService entClientQueryService, IActivityLog activityLog,
            ServiceUtil serviceUtil, ICoreUtil coreUtil) : base(httpContextAccessor)
        {
            _PermitQueryService = permitQueryService;
            _PermitSuppQueryService = permitSuppQueryService;
            _searchVehForPermitQuery = searchVehForPermitQuery;
            _TransLogQueryService = transLogQueryService;
            _TransLogCommandService = transLogCommandService;
            _DocumentQueryService = documentQueryService;
            _CommentQueryService = commentQueryService;
            _CodeTableQueryService = codeTableQueryService;
            _entClientQueryService = entClientQueryService;
            _ActivityLog = activityLog;
            _ServiceUtil = serviceUtil;
            _CoreUtil = coreUtil;
        }

        /// <summary>
        /// Any other display page returns null straight away, so SetErrors is never reached for it.
        /// </summary>
        public override ActionResult ProcessRequest(IFormCollection form, DisplayPage displayPage)
        {
            ActionResult result;
            switch (displayPage)
            {
                case DisplayPage.IRPPermit_CheckRequirementsPermit:
                    result = HandlePermitView(form);
                    break;
                case DisplayPage.IRPPermit_PermitDetails:
                    result = HandlePermitDetails(form);
                    break;
                default:
                    return null;
            }
            // Runs after the handler, so any message a handler put in appErrors during this
            // request reaches the page it returns.
            SetErrors(appErrors);
            return result;
        }

        /// <summary>
        /// The details page's own posts: a dropdown change (Form_Dropdown_Name) refreshes the page,
        /// the VIN override posts hfVINValidated "O" without a button; the buttons are the permit
        /// view's.
        /// </summary>
        private ActionResult HandlePermitDetails(IFormCollection form)
        {
            PermitDetailsVM model = new PermitDetailsVM();
            // Binds the posted values into a new model and blocks until binding ends; every branch
            // below reads this model.
            TryUpdateModelAsync(model).Wait();
            // The dropdown check comes first, so a post that carries both a dropdown name and
            // hfVINValidated "O" is treated as a refresh.
            if (IsPostBack && StringUtil.isNotBlank(model.Form_Dropdown_Name))
            {
                // Rebuilds the body-type options before the page is shown again.
                bindAllDropDown(model);
                // If PermitDetails_Custom returns null, the details view is shown with the model
                // as posted.
                return PermitDetails_Custom(model) ?? View(DisplayPage.IRPPermit_PermitDetails.ToString(), model);
            }
            // Matches only when no button name was posted and hfVINValidated is exactly "O"; the
            // comparison is case-sensitive.
            if (IsPostBack && StringUtil.isBlank(model.form_button_Name) && model.hfVINValidated == "O")
            {
                bindAllDropDown(model);
                return PermitDetails_VINOverride(model, form);
            }
            // Every other request, including the first load and all button posts, goes to the
            // permit-view handler.
            return HandlePermitView(form);
        }

        /// <summary>
        /// Records the supplement's service transaction: its fees (a waived fee as zero) and the
        /// owner addresses of the page. Proceed shows the fees and the total due; Add to cart leaves
        /// for the home page with the message.
        /// </summary>
        private ActionResult AddToEntAndCProceed(bool isProceed, PermitDetailsVM model)
        {
            // The fleet year and supplement number come from the session, while the account and
            // permit number come from the posted model.
            short fleetExpCcyy = webContext.FleetExpCcYy;
            short supNbr = webContext.SupplementNbr;
            List<MvSrvcTransFeeDto> fees = new List<MvSrvcTransFeeDto>();
            model.FeeDetailRows = new List<PermitDetailsVM.FeeDetailRow>();
            foreach (McsPmtSupFeeDto supFee in _PermitSuppQueryService.getMcsPmtSupFeeDtos(model.Can, fleetExpCcyy, supNbr))
            {
                CdSrvcFeeTypeDto feeType = _CodeTableQueryService.getCdSrvcFeeTypeDto(supFee.SrvcFeeType);
                // A null fee from SetSrvcTransFeeDto is skipped, so it adds no row and nothing to
                // the total.
                MvSrvcTransFeeDto fee = SetSrvcTransFeeDto(null, supFee, feeType, decimal.Zero, webContext, 1);
                if (fee == null)
                    continue;
                fees.Add(fee);
                // FeeAmount is the amount that gets recorded, and OriginalFeeAmount is the code
                // table's amount for that fee type. When OverF is "Y", the row shows the fee as
                // waived.
                model.FeeDetailRows.Add(new PermitDetailsVM.FeeDetailRow { FeeType = fee.SrvcTransFeeNm, WaiveF = fee.OverF == "Y", FeeAmount = fee.SrvcFeeAmt, OriginalFeeAmount = feeType.SrvcFeeAmt });
            }
            // For example, fees of 30.00 and 0 (waived) give a total of 30.00; with no fees the
            // total is 0.
            model.TotalAmtDue = fees.Sum(f => f.SrvcFeeAmt);
            // One insert records all the kept fees together with the owner addresses, and returns
            // the new transaction id.
            int srvcTransId = _TransLogCommandService.insertPermitSrvcTrans(webContext.ToSessionContext(), model.Can, fleetExpCcyy, supNbr, model.PermitNo,
                fees, setMcsPmtOwnerAddrDto(webContext, model));
            // The transaction id and the total fill the message. The total always has two
            // decimals, so 12.5 becomes "12.50".
            string[] args = { srvcTransId.ToString(), model.TotalAmtDue.ToString("0.00") };
            if (!isProceed)
            {
                // Add to cart leaves the page, so the message goes into the session's AppErrors
                // instead of this request's appErrors.
                webContext.AppErrors.AddAppError(Constants.UtilSettings.ApplicationMessages("IRPPMT04", args));
                return Quit();
            }
            // Proceed stays on the details page. This message goes through appErrors, which
            // ProcessRequest passes to the page.
            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("IRPPMT03", args));
            return View(DisplayPage.IRPPermit_PermitDetails.ToString(), model);
        }

        /// <summary>Shows the permit of the session in the payment-cancel function.</summary>
        private ActionResult CancelPayment(PermitDetailsVM model)
        {
            // Set before PermitView_Load is called, so the load runs with the payment-cancel
            // function in the session.
            webContext.IrpFunction = "Cancel_permit_payment";
            return PermitView_Load(model);
        }

        /// <summary>The account, fleet year and supplement of the session, with the customer.</summary>
        private void fillPermitDetail(PermitDetailsVM model, SessionContext sessionContext)
        {
            model.Can = sessionContext.AccountNumber;
            model.Permityear = Convert.ToString(sessionContext.FleetExpCcYy);
            // The supplement number is padded to three digits, so 7 becomes "007".
            model.SuppNo = sessionContext.SupplementNbr.ToString("000");
            fillPermitView(model, _entClientQueryService.getEntDetalsByCAN(sessionContext.AccountNumber));
        }

        private void fillPermitView(PermitDetailsVM model, EntClientDto entClientDto)
        {
            // If the client or its business record is missing, both names are left null.
            model.LegalName = entClientDto?.bussClient?.BussName;
            model.DbaName = entClientDto?.bussClient?.dbaName;
        }

        /// <summary>The permit, its supplement, customer and owner addresses (physical, mailing) into the model.</summary>
        private PermitDetailsVM setModelFromPermitSuppDto(PermitDto permitDto, PermitSuppDto permitSuppDto, EntClientDto entClientDto, PermitDetailsVM model)
        {
            model.Can = permitDto.Can;
            model.PermitNo = permitDto.PermitNbr;
            model.PermitType = permitDto.PermitType;
            // A null effective date leaves EffDate null; otherwise it is written as
            // month/day/year.
            model.EffDate = permitDto.EffDt?.ToString("MM/dd/yyyy");
            model.InvoiceNo = Convert.ToString(permitDto.InvoiceNbr);
            model.SuppNo = permitSuppDto.SupNo.ToString("000");
            model.Permityear = Convert.ToString(permitSuppDto.PermitYr);
            model.Addressess = new List<AddressVM>();
            // Always adds exactly two addresses, physical ("P") and then mailing ("M"), whether or
            // not rows exist.
            foreach (char addrType in new[] { 'P', 'M' })
            {
                // The fleet year and supplement number are cast to short for the lookup.
                McsPmtOwnerAddrDto address = _PermitSuppQueryService.getMcsPmtOwnerAddrDto(permitDto.Can, (short)permitDto.FleetExpCcyy, (short)permitSuppDto.SupNo, addrType);
                // A missing address becomes a blank entry that carries only its type letter.
                model.Addressess.Add(address == null ? new AddressVM { AddressType = addrType.ToString() } : new AddressVM
                {
                    AddressType = address.AddrType,
                    AddrLine1 = address.AddrLine1,
                    City = address.City,
                    Zip = Constants.AppUtil.convertZipCode(address.Zip, address.Jur),
                    Jur = address.Jur,
                    County = address.County,
                    Country = address.Country,
                    AttnTo = address.AttnTo,
                    addressOverridenFlag = address.ValidAddressInd == "O" ? "Y" : "N",
                });
            }
            fillPermitView(model, entClientDto);
            return model;
        }

        private void bindAllDropDown(PermitDetailsVM model)
        {
            // Falls back to language "E" when the user has no preference. Each option's text is
            // "code - description" and its value is the code.
            model.BodyTypeList = _CodeTableQueryService.getAllCodeTable("BODYTYP", webContext.UserLanguagePref ?? "E")
                .Select(c => new SelectListItem(c.Key + " - " + c.Value, c.Key)).ToList();
        }

        /// <summary>The description of the chosen body type.</summary>
        private void setBodyStyle(PermitDetailsVM model)
        {
            string bodyStyle;
            Dictionary<string, string> bodyTypes = _CodeTableQueryService.getAllCodeTable("BODYTYP", webContext.UserLanguagePref ?? "E");
            // BodyStyle is empty when no body type is chosen or when the code is not in the table.
            model.BodyStyle = model.BodyType != null && bodyTypes.TryGetValue(model.BodyType, out bodyStyle) ? bodyStyle : string.Empty;
        }

        private void FillDocumentSection(List<McsDocumentRelIrpDto> documents, PermitDetailsVM model)
        {
            // Each document becomes one line of the form "type - description", kept in the order
            // the documents were given.
            model.Documents = documents.Select(d => d.DocType + " - " + d.DocDesc).ToList();
        }
    }
}
