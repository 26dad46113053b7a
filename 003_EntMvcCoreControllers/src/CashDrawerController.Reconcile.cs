/*
 * Drives the cash drawer reconcile screen and its follow-up view screen. HandleReconcileCashDrawer
 * and HandleReconcileCashDrawerView bind a CashDrawerReconcileVM from the request, rebuild the
 * reason-code dropdowns (and the CAD grid's in a Canadian jurisdiction), then dispatch on
 * form_button_Name to private helpers. On Reconcile, getRowsFromGrid turns grid rows into pay-type
 * value objects for the validation service, and the outcome decides whether
 * ReconcileCashDrawerView or ReconcileCashDrawer is rendered. CashDrawerId is a hyphen-separated
 * string: the first segment is parsed as the numeric drawer id and the second is used as a
 * location id. The check-details helpers snapshot the session context before the report call and
 * write it back afterwards.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Options;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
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
    public partial class CashDrawerController : BaseController
    {
        /// <summary>
        /// This method handles the Post back calls from the screen
        /// It first checks which button is pressed and based on that
        /// the corresponding method is called.
        /// </summary>
        public ActionResult HandleReconcileCashDrawer(IFormCollection incommingFormCollection)
        {
            logger.info("Entering HandleReconcileCashDrawer");

            CashDrawerReconcileVM model = new CashDrawerReconcileVM();
            // Binding is async but is waited on synchronously, so the model is fully populated
            // from the request before any of the code below reads it.
            this.TryUpdateModelAsync(model).Wait();
            ActionResult retActionResult = null;
            // A first (non-postback) request never reaches the button switch; the screen is built
            // from scratch by initializeReconcileCashDrawer.
            if (IsPostBack)
            {
                // The posted form carries only each row's selected ReasonCode, so every row's
                // option list is rebuilt around its own current selection before any view is
                // rendered.
                model.ReconcileCashDrVoList.ForEach(a => a.ReasonCodes = bindReasonCodes(a.ReasonCode));
                if (Constants.IsCanadianJurisdiction)
                    model.ReconcileCashDrVoListCAD.ForEach(a => a.ReasonCodes = bindReasonCodes(a.ReasonCode));
                model.BankCodeList = bindbankddl().ToSelectListItems();
                // A button name that matches no case leaves retActionResult null, and null is what
                // the method returns.
                switch (model.form_button_Name)
                {
                    case Buttons.Quit:
                        // Returns directly, so the "Exiting" log line at the end is not written
                        // for Quit.
                        return Quit();
                    case Buttons.Exit:
                        // Exit produces no result; the method returns null for it.
                        break;
                    case Buttons.Reconcile:
                        logger.info("HandleReconcileCashDrawer(), Button Clicked= " + Buttons.Reconcile);
                        retActionResult = ReconcileCashDrawer_Reconcile(model, incommingFormCollection);
                        break;
                    case Buttons.Refresh:
                        logger.info("HandleReconcileCashDrawer(), Button Clicked= " + Buttons.Refresh);
                        // Refresh ignores the posted model and rebuilds the screen the same way a
                        // first request does.
                        retActionResult = initializeReconcileCashDrawer();
                        break;
                    case Buttons.CheckDetails:
                        logger.info("HandleReconcileCashDrawer(), Button Clicked= " + Buttons.CheckDetails);
                        retActionResult = ReconcileCashDrawer_CheckDetails(incommingFormCollection, model);
                        break;
                    case Buttons.GridSelect:
                        logger.info("HandleReconcileCashDrawer(), Button Clicked= " + Buttons.GridSelect);
                        model = fillPaymentDetails(model, incommingFormCollection);
                        retActionResult = View("ReconcileCashDrawer", model);
                        break;
                    case Buttons.Add:
                        logger.info("HandleReconcileCashDrawer(), Button Clicked= " + Buttons.Add);
                        model = fillDenominationPopUp(model, incommingFormCollection);
                        // Add answers with the model serialized as JSON instead of a view, while
                        // the same button in HandleReconcileCashDrawerView renders a view.
                        retActionResult = Json(model);
                        break;
                }
            }
            else
            {
                logger.info("HandleReconcileCashDrawer, IsPostBack=false");
                retActionResult = initializeReconcileCashDrawer();
            }

            logger.info("Exiting HandleReconcileCashDrawer");
            return retActionResult;
        }
        private ActionResult ReconcileCashDrawer_CheckDetails(IFormCollection incommingFormCollection, CashDrawerReconcileVM model)
        {
            // The session context is captured here and written back at the line after the report
            // call, so whatever state the report call leaves in webContext is replaced by this
            // snapshot.
            SessionContext cashDrawerSessionContext = webContext.ToSessionContext();
            string cashDrawerId = model.CashDrawerId;
            string[] split = cashDrawerId.Split('-');
            string firstPart = split[0];
            int cashDrawerId1 = StringUtil.ConvertToInt(firstPart);
            model.BankCodeList = bindbankddl().ToSelectListItems();
            AppErrors errors = new AppErrors();
            // The report path comes from a hidden field; when it is blank the ENTPAY77 message is
            // the only result and no report call is made.
            if (StringUtil.isNotBlank(model.hfCheckDetailFilePath))
            {
                string outputFileName = "";
                // On success the report call sets outputFileName, which is handed to the view
                // through ViewBag.javascript below.
                errors.addAppErrors(_CoreUtil.ShowOrPrintReport(model.hfCheckDetailFilePath, AppResources.btnCheckdetails, "D", Constants.UtilSettings.AppUrl, out outputFileName, webContext));
                webContext.FromSessionContextVO(cashDrawerSessionContext);
                // extractErrors returning non-null means at least one error was collected; those
                // errors go to ModelState instead of the file name.
                if (Constants.AppUtil.extractErrors(errors) != null)
                {
                    _CoreUtil.setModelErrors(errors, ModelState);
                }
                else
                {
                    ViewBag.javascript = outputFileName;
                }
            }
            else
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY77"));
                _CoreUtil.setModelErrors(errors, ModelState);
            }
            // The edit screen is re-rendered in every case, with either a file name or errors
            // attached.
            return View(DisplayPage.ReconcileCashDrawer.ToString(), model);
        }

        private ActionResult ReconcileCashDrawerInquiryView_CheckDetails(IFormCollection incommingFormCollection, CashDrawerReconcileVM model)
        {
            logger.info("Entering ReconcileCashDrawerInquiryView_CheckDetails(), model: " + model);

            SessionContext cashDrawerSessionContext = webContext.ToSessionContext();
            string cashDrawerId = model.CashDrawerId;
            // ReconId must have a value: ReconId.Value is read unconditionally in the return
            // statement, and reading Value on an empty nullable throws InvalidOperationException.
            int? ReconId = model.ReconId;
            // The first '-' segment of CashDrawerId is parsed as the drawer number, e.g. "12-ABC"
            // gives 12, which is passed to ReconcileCashDrawerInquiryDetails.
            string[] split = cashDrawerId.Split('-');
            string firstPart = split[0];
            int cashDrawerId1 = StringUtil.ConvertToInt(firstPart);
            model.BankCodeList = bindbankddl().ToSelectListItems();
            AppErrors errors = new AppErrors();
            if (StringUtil.isNotBlank(model.hfCheckDetailFilePath))
            {
                string outputFileName = "";
                // The hidden field may hold several '#'-separated values; only the first segment
                // is used as the report path, e.g. "rpt1#x" uses "rpt1".
                string[] arr = model.hfCheckDetailFilePath.Split('#');
                errors.addAppErrors(_CoreUtil.ShowOrPrintReport(arr[0], AppResources.btnCheckdetails, "D", Constants.UtilSettings.AppUrl, out outputFileName, webContext));
                webContext.FromSessionContextVO(cashDrawerSessionContext);
                if (Constants.AppUtil.extractErrors(errors) != null)
                {
                    _CoreUtil.setModelErrors(errors, ModelState);
                }
                else
                {
                    ViewBag.javascript = outputFileName;
                }
            }
            else
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY77"));
                _CoreUtil.setModelErrors(errors, ModelState);
            }
            logger.info("Exiting ReconcileCashDrawerInquiryView_CheckDetails(), error: " + Constants.AppUtil.extractString(errors));
            // The inquiry details screen is rebuilt for the same drawer and reconciliation,
            // carrying the model and any errors set above.
            return ReconcileCashDrawerInquiryDetails(cashDrawerId1, ReconId.Value, model);
        }

        #region "Initialize Methods"


        /// <summary>
        /// Builds the pay-type rows for one location: escrow pay types are dropped first unless
        /// allowed, then the location filter below is applied to what remains.
        /// </summary>
        private List<MvCdReconPayTypeVo> initializePayTypeVO(List<CdPayTypeDto> cdPayTypeDtos, string locationId)
        {

            List<MvCdReconPayTypeVo> payTypeVOs = new List<MvCdReconPayTypeVo>();
            if (!Constants.AllowEscrowPayTypes)
            {
                cdPayTypeDtos = RemoveEscrowPayTypes(cdPayTypeDtos);
            }
            foreach (CdPayTypeDto cdPayTypeDto in cdPayTypeDtos)
            {
                // A pay type with a blank LocId applies to every location; otherwise it must match
                // exactly. For locationId "L1", DTOs with LocId "" and "L1" are kept and one with
                // "L2" is skipped.
                if (StringUtil.isBlank(cdPayTypeDto.LocId) || cdPayTypeDto.LocId == locationId)
                {
                    MvCdReconPayTypeVo payTypeVO = new MvCdReconPayTypeVo();
                    payTypeVO.PayType = cdPayTypeDto.PayType;
                    payTypeVO.PayTypeDesc = cdPayTypeDto.PayTypeDesc;
                    payTypeVO.Priority_Order = cdPayTypeDto.Priority_Order;
                    payTypeVO.CurrencyType = cdPayTypeDto.CurrencyType;
                    payTypeVOs.Add(payTypeVO);
                }
            }

            // Shrinks the list's capacity to its count; the contents are unchanged.
            payTypeVOs.TrimExcess();
            return payTypeVOs;
        }
        #endregion
        #region "GetDropDowns from CodeTable Service"

        /// <summary>
        /// Reads the RESNCODE code table in the user's preferred language and turns it into select
        /// items with selectedvalue marked; the empty default yields a list with nothing
        /// preselected. It is called once per grid row, so each row gets its own list.
        /// </summary>
        private List<SelectListItemVo> bindReasonCodes(string selectedvalue = "")
        {
            List<SelectListItemVo> reasonCodeLst = Constants.AppUtil.getSelectListItemsWithCode(_CodeTableQueryService
                 .getAllCodeTable("RESNCODE", webContext.UserLanguagePref), true, selectedvalue);
            return reasonCodeLst;
        }
        #endregion

        #region "SetDisablers"
        /// <summary>
        /// This function will make the controls disable, so that user cannot change certain fields.
        /// </summary>
        /// <param name="model"></param>
        private void setDisableProps(CashDrawerReconcileVM model)
        {
            // CashDrawerId must contain a '-': the second segment is used as the location id, and
            // a value without one makes the [1] index throw.
            CdLocationDto cdLocationDto = _CdLocationQueryService.getCdLocationDto(model.CashDrawerId.Split('-')[1]);
            List<string> keysToBeDisabled = new List<string>();
            keysToBeDisabled.Add("BusDt");
            keysToBeDisabled.Add("CashDrawerId");
            keysToBeDisabled.Add("ServiseLoc");
            keysToBeDisabled.Add("CurrentBal");
            keysToBeDisabled.Add("InitialFloat");
            keysToBeDisabled.Add("CurrentBalCAD");
            keysToBeDisabled.Add("InitialFloatCAD");
            keysToBeDisabled.Add("CashDrawerUserId");
            keysToBeDisabled.Add("CloseCashDrawerFlag");
            // BankCode is locked only when the location is found and does not require a bank code;
            // when the location lookup returns null the field stays editable.
            if (cdLocationDto != null && cdLocationDto.BankCodeReqF != "Y")
            {
                keysToBeDisabled.Add("BankCode");
            }
            model.setDisableProp(keysToBeDisabled);
        }
        #endregion

        #region "Actions"

        #region "set system and User total label"
        /// <summary>
        /// This will set user and system total label .
        /// </summary>
        /// <param name="model"></param>
        private void setSystemandUserTotalLabelName(CashDrawerReconcileVM model)
        {
            logger.info("Entering setSystemandUserTotalLabelName, model: " + model);

            // Both labels list the same pay-type descriptions: the UICSH description first, then
            // those of the pay types listed in Constants.CheckDetails.
            List<CdPayTypeDto> cdPayTypeDtos = _CodeTableQueryService.getPayTypeDtos(webContext.ToSessionContext());
            string systemTotalOf = AppResources.lblSystemTotalOfCashCheckCertifiedFunds;
            string userTotalOf = AppResources.lblUserTotalOfCashCheckCertifiedFunds;
            List<string> descriptionList = cdPayTypeDtos
                                .Where(a => Constants.CheckDetails
                                    .Contains(a.PayType)).ToList()
                                        .Select(a => a.PayTypeDesc).ToList();

            // At least one pay type with code UICSH (compared ignoring case) must exist, because
            // the first match is read by index below and an empty list throws.
            List<string> descriptionList1 = cdPayTypeDtos
                .Where(x => StringUtil.equalsIgnoreCase(x.PayType, "UICSH"))
                    .Select(x => x.PayTypeDesc).ToList();

            // Putting UICSH first means, for example, descriptions "Check" and "Certified" plus
            // UICSH "Cash" are joined comma-separated in the order Cash, Check, Certified.
            descriptionList.Insert(0, descriptionList1[0]);
            systemTotalOf = AppResources.lblSystemTotalOfCashCheckCertifiedFunds + StringUtil.getCommaSeparatedStringFromList(descriptionList);
            userTotalOf = AppResources.lblUserTotalOfCashCheckCertifiedFunds + StringUtil.getCommaSeparatedStringFromList(descriptionList);
            model.UserTotalOf = userTotalOf;
            model.SystemTotalOf = systemTotalOf;

            logger.info("Exiting setSystemandUserTotalLabelName");

        }

        #endregion

        /// <summary>
        /// This method is to Reconcile the CashDrawer
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public ActionResult ReconcileCashDrawer_Reconcile(CashDrawerReconcileVM model, IFormCollection incommingFormCollection)
        {
            logger.info("Entering ReconcileCashDrawer_Reconcile, model: " + model);

            // An invalid model skips all reconcile work and falls through to the re-render of the
            // edit screen at the end.
            if (ModelState.IsValid)
            {
                // Binding messages are cleared here; from this point ModelState only receives the
                // errors this method collects through setModelErrors.
                ModelState.Clear();

                List<MvCdReconPayTypeVo> cdPayTypeVo = new List<MvCdReconPayTypeVo>();
                List<MvCdReconPayTypeVo> cdPayTypeVoCAD = new List<MvCdReconPayTypeVo>();
                cdPayTypeVo = getRowsFromGrid(model.ReconcileCashDrVoList);

                // Outside a Canadian jurisdiction the CAD list stays empty and is passed to
                // validation as such.
                if (Constants.IsCanadianJurisdiction)
                    cdPayTypeVoCAD = getRowsFromGrid(model.ReconcileCashDrVoListCAD);

                // Starts true and is cleared when an override is needed but not granted, when
                // non-overridden errors remain, or when the location's OffType is "D"; only a true
                // value at the end switches to ReconcileCashDrawerView.
                bool ContinueWithActionwithoutAuth = true;
                setSystemandUserTotalLabelName(model);

                // Closing floats that were left empty are validated as zero, and the drawer id is
                // the numeric first segment of CashDrawerId.
                AppErrors errors = _cashDrawerQueryService.validateReconcilation(StringUtil.ConvertToInt(model.CashDrawerId.Split('-')[0]),
                    model.ReconId
                , model.CloseCashDrawerFlag
                , !model.ClosingFloatCAD.HasValue ? decimal.Zero : Convert.ToDecimal(model.ClosingFloatCAD)
                , !model.ClosingFloat.HasValue ? decimal.Zero : Convert.ToDecimal(model.ClosingFloat)
                , cdPayTypeVoCAD
                , cdPayTypeVo, webContext.ToSessionContext());

                // Each denomination count is capped at 9999: a billAmt of 10000 adds ENTCLT200
                // naming that bill or coin, while 9999 passes.
                if (model.DenFlag)
                {
                    foreach (Denomination val in model.denomination)
                    {
                        if (val.billAmt > 9999)
                        {
                            errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT200", new string[] { val.billCoin }));
                        }
                    }
                    if (Constants.IsCanadianJurisdiction)
                        foreach (Denomination val in model.denominationCAD)
                        {
                            if (val.billAmt > 9999)
                            {
                                errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT200", new string[] { val.billCoin }));
                            }
                        }
                }
                // Overridable errors switch on the override authenticator, and at least one
                // comment is then required, otherwise ENTCASH57 is added.
                if (Constants.AppUtil.extractOverridableErrors(errors) != null)
                {
                    model.ShowOverrideAuthenticator = true;
                    if (model.CommentsVM1 == null || model.CommentsVM1.CommentList.Count == 0)
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH57"));
                    }
                    // The authenticator is expected in RouteData under "overrideAuthenticatorVM";
                    // its IsAuthenticated property is read on the next line without a null check.
                    OverrideAuthenticatorVM overrideauthenticatorVM = (OverrideAuthenticatorVM)RouteData.Values["overrideAuthenticatorVM"];
                    // An authenticated override that has comments lets the action continue; the
                    // overridden errors are attached to the authenticator for the view.
                    if (overrideauthenticatorVM.IsAuthenticated && model.CommentsVM1 != null && model.CommentsVM1.CommentList.Count > 0)
                    {
                        overrideauthenticatorVM.Errors = Constants.AppUtil.extractOverridableErrors(errors);
                        model.overrideAuthenticatorVM = overrideauthenticatorVM;
                        ContinueWithActionwithoutAuth = true;
                    }
                    else
                    {
                        // Without authentication or comments, the errors are shown and the action
                        // stops, leaving the authenticator on the model so the user can
                        // authenticate.
                        overrideauthenticatorVM.Errors = Constants.AppUtil.extractOverridableErrors(errors);
                        _CoreUtil.setModelErrors(errors, ModelState);
                        ContinueWithActionwithoutAuth = false;
                        model.overrideAuthenticatorVM = overrideauthenticatorVM;
                    }
                }


                // The single & evaluates both sides. When errors remain and the flag is still true
                // they are shown and the action stops; when the flag is already false neither
                // branch runs, because those errors were set above.
                if (Constants.AppUtil.extractErrors(errors) != null & ContinueWithActionwithoutAuth)
                {
                    _CoreUtil.setModelErrors(errors, ModelState);
                    ContinueWithActionwithoutAuth = false;

                }
                else if (Constants.AppUtil.extractErrors(errors) == null)
                {

                    // Each corrected amount is capped at 9999999.99: 10000000.00 adds ENTCASH55
                    // (ENTCASH54 for the CAD grid), naming the pay type.
                    for (int i = 0; i < cdPayTypeVo.Count; i++)
                    {
                        if (cdPayTypeVo[i].Amt > 9999999.99m)
                            errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH55", new string[] { cdPayTypeVo[i].PayTypeDesc }));
                    }
                    if (Constants.IsCanadianJurisdiction)
                    {
                        for (int i = 0; i < cdPayTypeVoCAD.Count; i++)
                        {
                            if (cdPayTypeVoCAD[i].Amt > 9999999.99m)
                                errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH54", new string[] { cdPayTypeVoCAD[i].PayTypeDesc }));
                        }
                    }
                    // The location here comes from webContext.LocId, not from CashDrawerId. These
                    // amount-limit errors are put into ModelState but leave the flag unchanged;
                    // only the OffType check clears it in this branch.
                    CdLocationDto cdLocationDto = _CdLocationQueryService.getCdLocationDto(webContext.LocId);
                    // A location whose OffType is "D" cannot be reconciled here: ENTCASH68 is
                    // added and the action stops.
                    if (cdLocationDto.OffType.Equals("D"))
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH68"));
                        ContinueWithActionwithoutAuth = false;
                    }
                    if (Constants.AppUtil.extractErrors(errors) != null)
                    {
                        _CoreUtil.setModelErrors(errors, ModelState);
                    }
                }

                if (ContinueWithActionwithoutAuth)
                {
                    // On success every row's reason list is rebuilt with nothing selected, and
                    // empty closing floats become 0.00 before the view screen is shown.
                    model.ReconcileCashDrVoList.ForEach(a => a.ReasonCodes = bindReasonCodes(""));

                    model.ClosingFloat = !model.ClosingFloat.HasValue ? StringUtil.ConvertToDecimal(Convert.ToDecimal("0.00")) : model.ClosingFloat;

                    if (Constants.IsCanadianJurisdiction)
                    {
                        model.ReconcileCashDrVoListCAD.ForEach(a => a.ReasonCodes = bindReasonCodes(""));

                        model.ClosingFloatCAD = !model.ClosingFloatCAD.HasValue ? StringUtil.ConvertToDecimal(Convert.ToDecimal("0.00")) : model.ClosingFloatCAD;
                    }
                    logger.info("Exiting ReconcileCashDrawer_Reconcile, error: " + errors);

                    return View("ReconcileCashDrawerView", model);
                }
            }
            // Every path that did not continue arrives here, re-selecting each row's posted reason
            // code so the edit screen shows what the user entered.
            model.ReconcileCashDrVoList.ForEach(a => a.ReasonCodes = bindReasonCodes(a.ReasonCode));
            if (Constants.IsCanadianJurisdiction)
                model.ReconcileCashDrVoListCAD.ForEach(a => a.ReasonCodes = bindReasonCodes(a.ReasonCode));

            logger.info("Exiting ReconcileCashDrawer_Reconcile");

            return View("ReconcileCashDrawer", model);
        }

        /// <summary>
        /// Maps each grid row one-to-one, in order, onto a pay-type value object for the validation
        /// service.
        /// </summary>
        private List<MvCdReconPayTypeVo> getRowsFromGrid(List<ReconcileCashDrAmtVo> ReconcileCashDrVoList)
        {
            logger.info("Entering getRowsFromGrid, ReconcileCashDrVoList: " + ReconcileCashDrVoList);

            List<MvCdReconPayTypeVo> listOfReconPayTypeVo = new List<MvCdReconPayTypeVo>();
            foreach (ReconcileCashDrAmtVo reconCashDrAmtVo in ReconcileCashDrVoList)
            {
                MvCdReconPayTypeVo mvCdReconPayTypeVo = new MvCdReconPayTypeVo();
                mvCdReconPayTypeVo.PayTypeDesc = reconCashDrAmtVo.PayTypeDesc;
                mvCdReconPayTypeVo.PayType = reconCashDrAmtVo.PayType;
                mvCdReconPayTypeVo.TotSysAmt = reconCashDrAmtVo.SystemTotal;
                mvCdReconPayTypeVo.UserAmount = reconCashDrAmtVo.UserTotal;
                // Amt is taken before CorrectTotal is defaulted, and the next line writes 0.00
                // back into the grid row itself when CorrectTotal was empty.
                mvCdReconPayTypeVo.Amt = StringUtil.ConvertToDecimal(reconCashDrAmtVo.CorrectTotal);
                reconCashDrAmtVo.CorrectTotal = !reconCashDrAmtVo.CorrectTotal.HasValue ? StringUtil.ConvertToDecimal("0.00") : reconCashDrAmtVo.CorrectTotal;
                // The adjustment is system total minus corrected total: SystemTotal 150.00 and
                // CorrectTotal 120.00 give AdjAmt 30.00, and an empty CorrectTotal gives 150.00.
                mvCdReconPayTypeVo.AdjAmt = reconCashDrAmtVo.SystemTotal - (!reconCashDrAmtVo.CorrectTotal.HasValue ? StringUtil.ConvertToDecimal("0.00") : reconCashDrAmtVo.CorrectTotal).Value;
                mvCdReconPayTypeVo.AdjReason = reconCashDrAmtVo.ReasonCode;
                // The reason description is filled with the reason code, not a looked-up
                // description.
                mvCdReconPayTypeVo.AdjReasonDesc = reconCashDrAmtVo.ReasonCode;
                listOfReconPayTypeVo.Add(mvCdReconPayTypeVo);
            }
            logger.info("Exiting getRowsFromGrid");

            return listOfReconPayTypeVo;
        }
        #region "CashDrawerInquiryView"
        /// <summary>
        /// Handles postbacks from the view screen using the same binding and dropdown rebuild;
        /// unlike HandleReconcileCashDrawer it does not rebuild BankCodeList before dispatching.
        /// </summary>
        public ActionResult HandleReconcileCashDrawerView(IFormCollection incommingFormCollection)
        {
            logger.info("Entering HandleReconcileCashDrawerView");

            CashDrawerReconcileVM model = new CashDrawerReconcileVM();
            this.TryUpdateModelAsync(model).Wait();
            ActionResult retActionResult = null;
            // There is no branch for a non-postback request, so such a request returns null.
            if (IsPostBack)
            {
                model.ReconcileCashDrVoList.ForEach(a => a.ReasonCodes = bindReasonCodes(a.ReasonCode));
                if (Constants.IsCanadianJurisdiction)
                    model.ReconcileCashDrVoListCAD.ForEach(a => a.ReasonCodes = bindReasonCodes(a.ReasonCode));
                switch (model.form_button_Name)
                {
                    case Buttons.Quit:
                        return Quit();
                    case Buttons.Exit:
                        break;
                    case Buttons.Reconcile:
                        logger.info("HandleReconcileCashDrawerView(), Button Clicked= " + Buttons.Reconcile);
                        retActionResult = ReconcileCashDrawerView_Reconcile(model, incommingFormCollection);
                        break;
                    case Buttons.Back:
                        logger.info("HandleReconcileCashDrawerView(), Button Clicked= " + Buttons.Back);
                        retActionResult = ReconcileCashDrawerView_Back(model, incommingFormCollection);
                        break;
                    case Buttons.GridSelect:
                        logger.info("HandleReconcileCashDrawerView(), Button Clicked= " + Buttons.GridSelect);
                        model = fillPaymentDetails(model, incommingFormCollection);
                        retActionResult = View("ReconcileCashDrawerView", model);
                        break;
                    case Buttons.Add:
                        logger.info("HandleReconcileCashDrawerView(), Button Clicked= " + Buttons.Add);
                        // Add re-renders the view screen here instead of answering with JSON.
                        model = fillDenominationPopUp(model, incommingFormCollection);
                        retActionResult = View("ReconcileCashDrawerView", model);
                        break;
                }
            }
            logger.info("Exiting HandleReconcileCashDrawerView");

            return retActionResult;
        }
        /// <summary>
        /// Returns from the view screen to the edit screen by rebuilding what the edit screen needs
        /// from the posted model, without calling the reconcile services again.
        /// </summary>
        public ActionResult ReconcileCashDrawerView_Back(CashDrawerReconcileVM model, IFormCollection incommingFormCollection)
        {
            logger.info("Entering ReconcileCashDrawerView_Back()");
            // Clearing ModelState drops binding messages, and it lets the view render the model's
            // current values.
            ModelState.Clear();
            model.ReconcileCashDrVoList.ForEach(a => a.ReasonCodes = bindReasonCodes(a.ReasonCode));
            if (Constants.IsCanadianJurisdiction)
                model.ReconcileCashDrVoListCAD.ForEach(a => a.ReasonCodes = bindReasonCodes(a.ReasonCode));
            model.BankCodeList = bindbankddl().ToSelectListItems();
            // This needs the '-'-separated CashDrawerId, and its location lookup decides whether
            // BankCode stays editable.
            setDisableProps(model);
            setSystemandUserTotalLabelName(model);
            logger.info("Exiting ReconcileCashDrawerView_Back()");
            return View("ReconcileCashDrawer", model);
        }
        #endregion
        #endregion
    }
}
