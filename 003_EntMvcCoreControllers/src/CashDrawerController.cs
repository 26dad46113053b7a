/*
 * Drives the two steps of the cash drawer hold and maintain screens. The proceed step rebuilds
 * dropdowns on the posted model, parses the selected drawer id and operation type, and turns the
 * posted pay-type grid into reconciliation DTOs through getConformAndFinalGrid. It then asks the
 * query service to validate them: overridable errors go through the override authenticator, and
 * hard errors are copied into ModelState. The view-proceed step checks the drawer status, rebuilds
 * the same DTOs and hands them to the command service to hold or maintain the drawer. It then
 * stores the result in the web context and redirects to the confirmation page. The IRP function
 * held in the web context chooses the branch and the returned view in both steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using Microsoft.AspNetCore.Mvc;
using EntServiceLayer.Standard.Service.ICommand;
using EntServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.Common;
using Utility.Core.Extensions;
using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Resources;
using Utility.Core.Interface;
using Utility.Standard.Vo.Enterprise;
using Utility.Core.Models;
using Utility.Core.Models.CashDrawer;

namespace EntMvc.Core.Controllers
{
    [SecurityURlCopyValidate("CashDrawerViewVehicleDetail,CashDrawerTransReport")]
    public partial class CashDrawerController : BaseController
    {
        /// <summary>
        /// Query and command services split reads from writes: validation and drawer lookups go
        /// through the query service, and the final hold or maintain call goes through the command
        /// service.
        /// </summary>
        private readonly ICashDrawerQueryService _cashDrawerQueryService;
        private readonly ICashDrawerCommandService _cashDrawerCommandService;
        private readonly EntServiceLayer.Standard.Service.IQuery.IPaymentQueryService _paymentQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.ICodeTableQueryService _CodeTableQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.ICdLocationQueryService _CdLocationQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.IMvUserSecurityQueryService _iMvUserSecurityQueryService;
        /// <summary>
        /// Copies AppErrors into ModelState so the views can show them.
        /// </summary>
        private readonly ICoreUtil _CoreUtil;

        /// <summary>
        /// Runs the proceed step for both hold and maintain. It validates the posted drawer data
        /// without saving anything, and its result decides which page the user sees next.
        /// </summary>
        [NonAction]
        protected ActionResult CashDrawerHold_MaintainProceed(CashDrawerHoldVM model)
        {
            logger.info("Entering CashDrawerHold_MaintainProceed(), model: " + model);
            // ModelState is cleared so that only the errors found below, not binder errors from
            // the post, reach the view.
            ModelState.Clear();
            var errors = new AppErrors();

            foreach (var mvCdReconPayTypeVM in model.MvCdReconPayTypeVMList)
            {
                // The reason-code dropdown is rebuilt for every grid row, keeping the row's posted
                // code selected, because select lists are not posted back.
                mvCdReconPayTypeVM.ReasonCodeList = AppUtil.getSelectListItemsWithCode(_CodeTableQueryService.getAllCodeTable("RESNCODE", webContext.UserLanguagePref), true, mvCdReconPayTypeVM.ReasonCode).ToSelectListItems();
            }
            if (Constants.IsCanadianJurisdiction)
            {
                foreach (var mvCdReconPayTypeVM in model.MvCdReconPayTypeVMListForCa)
                {
                    mvCdReconPayTypeVM.ReasonCodeList = AppUtil.getSelectListItemsWithCode(_CodeTableQueryService.getAllCodeTable("RESNCODE", webContext.UserLanguagePref), true, mvCdReconPayTypeVM.ReasonCode).ToSelectListItems();
                }
            }
            model.BankCodeList = bindbankddl().ToSelectListItems();
            var busDt = DateTime.Today;
            var overrideError = false;
            var validationResult = true;
            // Amounts default to zero so that the CAD values stay zero outside Canadian
            // jurisdictions.
            var MinFloatAmt = new decimal(0.00);
            var MinFloatAmtCAD = new decimal(0.00);
            var CurrentBal = new decimal(0.00);
            var CurrentCADBal = new decimal(0.00);
            MinFloatAmt = model.MinFloatAmt;
            CurrentBal = model.CurrentBal;

            if (Constants.IsCanadianJurisdiction)
            {
                MinFloatAmtCAD = model.MinFloatAmtCAD;
                CurrentCADBal = model.CurrentBalCAD;
            }

            // The validator receives two-element lists with the USD value at index 0 and the CAD
            // value at index 1, which is zero when not Canadian.
            var MinFloatAmountsUI = new List<decimal>();
            MinFloatAmountsUI.Add(MinFloatAmt);
            MinFloatAmountsUI.Add(MinFloatAmtCAD);

            var cashDrawerId = 0;

            var minCashAmountUI = new List<decimal>();
            minCashAmountUI.Add(CurrentBal);
            minCashAmountUI.Add(CurrentCADBal);

            var payTypeDtoList = _CodeTableQueryService.getPayTypeDtos(webContext.ToSessionContext());
            // A fixed set of pay type codes is removed before the DTOs are built, so those types
            // never appear in the validation input.
            payTypeDtoList = payTypeDtoList.Where(a => !StringUtil.equalsIgnoreCaseOr(a.PayType, new string[] { "CIESCIRP", "CIIPR", "UIIPR", "CIESCPMT", "CIOPR", "UIESCPMT", "UIOPR" })).ToList();
            var cdLocationDto = _CdLocationQueryService.getCdLocationDto(webContext.LocId);
            // Only ever sets DenFlag to true, so a DenFlag posted as true stays true even when the
            // location does not log denominations.
            if (cdLocationDto.DenLog == "Y")
            {
                model.DenFlag = true;
            }
            // An office type of "D" adds ENTCASH68 and marks validation failed. The remaining
            // checks still run, so further errors can be added.
            if (cdLocationDto.OffType.Equals("D"))
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH68"));
                validationResult = false;
            }
            var irpFunction = webContext.IrpFunction;
            var cashDrawerIdSelected = model.CashDrawerId;
            // The selected value has the form "id-rest"; only the part before the first dash is
            // used. For example, "12-ABC" gives 12, and a blank selection becomes "0", which gives
            // 0.
            var values = StringUtil.isNotBlank(cashDrawerIdSelected)
                    ? cashDrawerIdSelected.Split('-')
                    : new string[] { "0" };
            cashDrawerId = Convert.ToInt32(values[0]);
            var userId = model.CashDrawerUserId.ToUpper().Trim();
            var operationType = "";
            // Maps the posted operation text to a code: the add-balance resource text gives "A",
            // the remove-balance text gives "R", and anything else, or null, leaves it empty. The
            // comparison ignores case.
            if (model.OperationType != null)
            {
                if (StringUtil.equalsIgnoreCase((AppResources.CashDrawerOperationTypeAddBal), model.OperationType))
                    operationType = "A";

                else if (StringUtil.equalsIgnoreCase((AppResources.CashDrawerOperationTypeRemoveBal), model.OperationType))
                    operationType = "R";
            }

            var denominationList = new List<DenominationVo>();
            if (model.DenFlag)
            {
                // Each denomination row computes its own total first. CAD rows are totalled too,
                // but only the USD rows go into the list sent to validation.
                model.denomination.ForEach(a => a.createDenTotal());
                if (Constants.IsCanadianJurisdiction) model.denominationCAD.ForEach(a => a.createDenTotal());
                denominationList = (model.denomination.Select(a => a.ToDenominationVo()).ToList());
            }
            // Builds one reconciliation DTO per pay type for the location, then fills in the
            // posted counts and amounts. The DTO list is changed in place.
            var mvCdReconPayTypeDtos = initializePayType(payTypeDtoList, webContext.LocId);
            getConformAndFinalGrid(webContext, mvCdReconPayTypeDtos, model);

            // A hold needs a real drawer: an id of 0 (for example, from a blank selection) skips
            // validation and reports ENTCASH40 with the user and location.
            if (StringUtil.equalsIgnoreCaseOr(irpFunction, "CASH_DRAWER_HOLD"))
            {
                if (cashDrawerId > 0)
                {
                    errors.addAppErrors(_cashDrawerQueryService.validate(cashDrawerId, webContext.LocId, irpFunction, userId, webContext.UserType, denominationList, operationType, busDt, overrideError, MinFloatAmountsUI, minCashAmountUI, mvCdReconPayTypeDtos, neviagater.PROCEED, webContext.ToSessionContext()));
                    if (errors.extractErrors() == null)
                    {
                        // Only once validation shows no hard errors: if the location requires a
                        // bank code, none was chosen, and the USD balance is above zero, ENTCASH73
                        // is added. For example, a balance of 25.00 with a blank bank code fails,
                        // while 0.00 passes.
                        if (cdLocationDto != null && cdLocationDto.BankCodeReqF == "Y" && StringUtil.isBlank(model.BankCode) && CurrentBal > 0.00M)
                        {
                            errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH73", cdLocationDto.LocName));
                        }
                    }
                }
                else
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH40", userId, webContext.LocId.ToString()));
                }
            }
            else
            {
                errors.addAppErrors(_cashDrawerQueryService.validate(cashDrawerId, webContext.LocId, irpFunction, userId, webContext.UserType, denominationList, operationType, busDt, overrideError, MinFloatAmountsUI, minCashAmountUI, mvCdReconPayTypeDtos, neviagater.PROCEED, webContext.ToSessionContext()));
            }
            // Overridable errors take precedence. The override panel is shown, and a missing
            // comment adds the hard error ENTCASH57, so an override can't succeed without a
            // comment.
            if (errors.extractOverridableErrors() != null || errors.extractErrors() != null)
            {
                if (errors.extractOverridableErrors() != null)
                {
                    model.overrideAuthenticatorVM = new OverrideAuthenticatorVM();
                    model.ShowOverrideAuthenticator = true;
                    if ((model.CommentsVM1 == null) || (model.CommentsVM1.CommentList.Count == 0))
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH57"));
                    }


                    // The override authenticator is read from route data under
                    // "overrideAuthenticatorVM" and is filled with the session user's name and the
                    // password derived from the stored session password and the user's last update
                    // timestamp.
                    var cfg = (OverrideAuthenticatorVM)RouteData.Values["overrideAuthenticatorVM"];
                    cfg.OUserName = webContext.UserId;
                    var mvUserSecurityDto = _iMvUserSecurityQueryService.getMvUserSecurityDtoByUserId(webContext.UserId);
                    cfg.Password = AppUtil.getPasswordDecrypted(webContext.UserPass, mvUserSecurityDto.LastUpdTs);

                    // Passing authentication with at least one comment accepts the overridable
                    // errors. Validation still fails if any hard error remains, including one
                    // added above.
                    if ((cfg.IsAuthenticated) && (model.CommentsVM1 != null && model.CommentsVM1.CommentList.Count > 0))
                    {
                        cfg.Errors = errors.extractOverridableErrors();
                        model.overrideAuthenticatorVM = cfg;
                        if (errors.extractErrors() != null)
                        {
                            _CoreUtil.setModelErrors(errors, ModelState);
                            validationResult = false;
                        }
                    }
                    else
                    {
                        // If authentication or comments are missing, the override fails: ENTCASH26
                        // is shown on the panel and every error goes to ModelState.
                        cfg.Errors = errors.extractOverridableErrors();
                        cfg.ErrorMsg = string.Format(Constants.UtilSettings.ErrorMessages("ENTCASH26"));
                        model.overrideAuthenticatorVM = cfg;
                        _CoreUtil.setModelErrors(errors, ModelState);
                        validationResult = false;
                    }
                }
                else
                {
                    if (errors.extractErrors() != null)
                    {
                        _CoreUtil.setModelErrors(errors, ModelState);
                        validationResult = false;
                    }
                }
            }
            // When validation passes, the cheque detail file path is stored on the model. The
            // view-proceed step later passes it to the hold command.
            if (validationResult)
            {
                model.hfCheckDetailFilePath = chequeDetailsFilePath(cashDrawerId);
                irpFunction = webContext.IrpFunction;
                if (StringUtil.equalsIgnoreCaseOr(irpFunction, "CASH_DRAWER_HOLD"))
                {
                    // setTotal refreshes the displayed totals before the page is shown again.
                    setTotal(model);

                    logger.info("Exiting CashDrawerHold_MaintainProceed() = CASH_DR_HOLD: " + errors.extractString());
                    return View(ControllerConstants.DisplayPage.CashDrawerHold.ToString(), model);
                }
                else if (StringUtil.equalsIgnoreCaseOr(irpFunction, "CASH_DRAWER_MAINTAIN"))
                {
                    setTotal(model);

                    logger.info("Exiting CashDrawerHold_MaintainProceed() = CASH_DR_MAINTAIN: " + errors.extractString());
                    return View(ControllerConstants.DisplayPage.CashDrawerMaint.ToString(), model);
                }
            }
            // Reached when validation failed, or when the function matched neither hold nor
            // maintain. Any function other than hold falls through to the maintain confirm view.
            if (StringUtil.equalsIgnoreCaseOr(irpFunction, "CASH_DRAWER_HOLD"))
            {
                logger.info("Exiting CashDrawerHold_MaintainProceed() = CASH_DR_HOLD 2: " + errors.extractString());
                return View(ControllerConstants.DisplayPage.ConfirmCashDrawerHold.ToString(), model);
            }
            else
            {
                return View(ControllerConstants.DisplayPage.ConfirmCashDrawerMaint.ToString(), model);
            }
        }

        /// <summary>
        /// Copies each posted grid row onto the reconciliation DTO with the same pay-type
        /// description and currency, and computes the adjustment amount. Both proceed steps call
        /// it, with DTOs from initializePayType.
        /// </summary>
        [NonAction]
        private void getConformAndFinalGrid(WebSessionContext webContext, List<MvCdReconPayTypeDto> mvCdReconPayTypeDtos, CashDrawerHoldVM model)
        {
            logger.info("Entering getConformAndFinalGrid(), model: " + model + " ,mvCdReconPayTypeDtos: " + mvCdReconPayTypeDtos);

            // The pay types are loaded again here without the exclusion filter that the proceed
            // step uses. They are then split by currency.
            var cdPayTypeDtoList = _CodeTableQueryService.getPayTypeDtos(webContext.ToSessionContext());
            var cdPayTypeDtosForUsd = cdPayTypeDtoList.Where(a => (a.CurrencyType).Equals("USD")).ToList();
            var cdPayTypeDtosForCad = cdPayTypeDtoList.Where(a => (a.CurrencyType).Equals("CAD")).ToList();
            // A DTO is kept only when its pay type exists for that currency and its own currency
            // matches, so USD and CAD rows never update each other's DTOs.
            var mvCdReconPayTypeDtosForUsd = mvCdReconPayTypeDtos.Where(a => cdPayTypeDtosForUsd.Any(b => b.PayType.Equals(a.PayType)) && a.CurrencyType == "USD").ToList();
            var mvCdReconPayTypeDtosForCad = mvCdReconPayTypeDtos.Where(a => cdPayTypeDtosForCad.Any(b => b.PayType.Equals(a.PayType)) && a.CurrencyType == "CAD").ToList();
            // For the initialize function no rows are copied, and the DTOs keep their initial
            // values.
            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "CASH_DRAWER_INITIALIZE"))
            {
            }
            else
            {
                foreach (var row in model.MvCdReconPayTypeVMList)
                {
                    // Rows are matched by description, not by pay type code. A description found
                    // among the pay types must also have a matching DTO, or First throws.
                    if (cdPayTypeDtosForUsd.Any(a => a.PayTypeDesc == row.PayDesc))
                    {
                        var dto = mvCdReconPayTypeDtosForUsd.First(a => a.PayTypeDesc == row.PayDesc);
                        dto.DenominationCount = row.count.ToString();
                        dto.AdjReason = row.ReasonCode;
                        dto.Amt = row.Total;
                        dto.TotSysAmt = row.SystemTotal;
                        // Cash with a selected drawer subtracts the float from the drawer's latest
                        // deposit reconciliation. For example, Amt 150, system total 100 and float
                        // 50 give AdjAmt 0. If no such reconciliation exists, AdjAmt is left
                        // unchanged.
                        if (StringUtil.equalsIgnoreCase(row.PayDesc, "Cash") && StringUtil.isNotBlank(model.CashDrawerId))
                        {
                            var maxReconDto = _cashDrawerQueryService.getMaxReconDtoForChDrIdForDeposit(model.CashDrawerId.Split('-')[0].ConvertToInt());
                            if (maxReconDto != null)
                            {
                                var floatAmt = _paymentQueryService.getFloatAmt(maxReconDto.ReconId, "UICSH");
                                dto.AdjAmt = dto.Amt - (dto.TotSysAmt + floatAmt);
                            }
                        }
                        else
                        {
                            // Other rows take the plain difference. For example, Amt 80 with
                            // system total 100 gives AdjAmt -20.
                            dto.AdjAmt = dto.Amt - dto.TotSysAmt;
                        }



                    }
                }
                if (Constants.IsCanadianJurisdiction)
                {
                    // Applies the same matching and adjustment rules to the CAD grid, using the
                    // CAD cash float code.
                    foreach (var row in model.MvCdReconPayTypeVMListForCa)
                    {
                        if (cdPayTypeDtosForCad.Any(a => a.PayTypeDesc == row.PayDesc))
                        {
                            var dto = mvCdReconPayTypeDtosForCad.First(a => a.PayTypeDesc == row.PayDesc);
                            dto.DenominationCount = row.count.ToString();
                            dto.AdjReason = row.ReasonCode;
                            dto.Amt = row.Total;
                            dto.TotSysAmt = row.SystemTotal;
                            if (StringUtil.equalsIgnoreCase(row.PayDesc, "Cash") && StringUtil.isNotBlank(model.CashDrawerId))
                            {
                                var maxReconDto = _cashDrawerQueryService.getMaxReconDtoForChDrIdForDeposit(model.CashDrawerId.Split('-')[0].ConvertToInt());
                                if (maxReconDto != null)
                                {
                                    var floatAmt = _paymentQueryService.getFloatAmt(maxReconDto.ReconId, "CICSH");
                                    dto.AdjAmt = dto.Amt - (dto.TotSysAmt + floatAmt);
                                }
                            }
                            else
                            {
                                dto.AdjAmt = dto.Amt - dto.TotSysAmt;
                            }

                        }
                    }
                }
            }
            logger.info("Exiting getConformAndFinalGrid()");
        }

        /// <summary>
        /// Runs the final step. It rechecks the drawer's status, then saves the hold or maintenance
        /// through the command service and reports the outcome on the confirmation page.
        /// </summary>
        [NonAction]
        private ActionResult CashDrawerHold_MaintainViewProceed(CashDrawerHoldVM model)
        {
            logger.info("Entering CashDrawerHold_MaintainViewProceed()");
            ModelState.Clear();
            var errors = new AppErrors();
            var finalStatus = new AppErrors();
            var validForProceed = new DateTime();
            var cashDrawerId = 0;

            // CAD denominations are converted whenever the jurisdiction is Canadian and the list
            // was posted, whatever DenFlag is. USD denominations are sent only when DenFlag is
            // set.
            var denominationListForCad = Constants.IsCanadianJurisdiction && model.denominationCAD != null ? model.denominationCAD.Select(a => a.ToDenominationVo()).ToList() : new List<DenominationVo>();
            var denominationList = new List<DenominationVo>();


            if (model.DenFlag)
            {
                denominationList = (model.denomination.Select(a => a.ToDenominationVo()).ToList());
            }


            // The time part is dropped, so the business date compares as a date only.
            model.BusDt = model.BusDt.Date;
            var cashDrawerIdSelected = model.CashDrawerId;
            // Expects CashDrawerId to be present in "id-rest" form. The part before the first dash
            // becomes the id.
            var values = cashDrawerIdSelected.Split('-');
            cashDrawerId = Convert.ToInt32(values[0]);
            var userId = model.CashDrawerUserId.ToUpper().Trim();
            var irpFunction = webContext.IrpFunction;
            MvCashDrDto mvCashDrDto = null;
            // The drawer is loaded only for a positive id. With no drawer loaded, the status check
            // below is skipped.
            if (cashDrawerId > 0)
            {
                mvCashDrDto = _cashDrawerQueryService.getCasgDrDtoByCashDrId(cashDrawerId);
            }


            var operationType = "";
            if (model.OperationType != null)
            {
                if (StringUtil.equalsIgnoreCase((AppResources.CashDrawerOperationTypeAddBal), model.OperationType))
                    operationType = "A";

                else if (StringUtil.equalsIgnoreCase((AppResources.CashDrawerOperationTypeRemoveBal), model.OperationType))
                    operationType = "R";
            }


            // The drawer's status must be "O". Any other status adds ENTCASH40 and sends the user
            // back to the form.
            if (mvCashDrDto != null && !StringUtil.equalsIgnoreCase(mvCashDrDto.DrStat, "O"))
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH40", webContext.UserId, webContext.LocId.ToString()));
            }


            if (errors.extractErrors() != null)
            {
                _CoreUtil.setModelErrors(errors, ModelState);
                // The form is shown again for hold or maintain. Any other function throws, because
                // this step has no page for it.
                if (StringUtil.equalsIgnoreCaseOr(irpFunction, "CASH_DRAWER_HOLD"))
                {
                    setTotal(model);
                    logger.info("Exiting CashDrawerHold_MaintainViewProceed() 1: " + errors.extractString());
                    return View(ControllerConstants.DisplayPage.CashDrawerHold.ToString(), model);
                }
                else if (StringUtil.equalsIgnoreCaseOr(irpFunction, "CASH_DRAWER_MAINTAIN"))
                {
                    setTotal(model);
                    logger.info("Exiting CashDrawerHold_MaintainViewProceed() 2: " + errors.extractString());
                    return View(ControllerConstants.DisplayPage.CashDrawerMaint.ToString(), model);
                }

                logger.info("Exception in CashDrawerHold_MaintainViewProceed(): Not impelemented for the IRP Function: " + irpFunction);
                throw new Exception("Not impelemented for the IRP Function : " + irpFunction);
            }

            var payTypeDtoList = _CodeTableQueryService.getPayTypeDtos(webContext.ToSessionContext());
            var mvCdReconPayTypeDtos = initializePayType(payTypeDtoList, webContext.LocId);
            // The business date entered by the user becomes the date passed to the maintain
            // command.
            validForProceed = model.BusDt;

            // Posted comments are sent with a hold. Without a comments model an empty list is
            // used.
            var commentDtoVoList = model.CommentsVM1 != null ? model.CommentsVM1.getCommentList() : new List<CommentDtoVO>();

            if (StringUtil.equalsIgnoreCase(irpFunction, "CASH_DRAWER_MAINTAIN"))
            {
                getConformAndFinalGrid(webContext, mvCdReconPayTypeDtos, model);
                // Maintain rebuilds the DTOs from the grid and sends both denomination lists, the
                // operation type and the business date.
                finalStatus = _cashDrawerCommandService.maintainCashDrawer(denominationListForCad, denominationList, irpFunction, cashDrawerId, operationType, userId, webContext.ToSessionContext(), mvCdReconPayTypeDtos, validForProceed, webContext.ToSessionContext());
            }
            else if (StringUtil.equalsIgnoreCase(irpFunction, "CASH_DRAWER_HOLD"))
            {
                // Hold uses one session context object for the call and then copies its state back
                // into the web context, so the web context reflects it after the hold.
                var sessionContext = webContext.ToSessionContext();
                getConformAndFinalGrid(webContext, mvCdReconPayTypeDtos, model);
                finalStatus = _cashDrawerCommandService.holdCashDrawer(denominationListForCad, denominationList,
                    cashDrawerId, irpFunction, userId, sessionContext, mvCdReconPayTypeDtos, model.BusDt, commentDtoVoList, model.BankCode,
                        model.hfCheckDetailFilePath, webContext.LocId);
                webContext.FromSessionContextVO(sessionContext);
            }


            // The command's result is stored in the web context before the redirect, so the
            // confirmation page shown by General/ProcessRequest can display it.
            webContext.AppErrors.Set(finalStatus);
            logger.info("Exiting CashDrawerHold_MaintainViewProceed() 3: " + finalStatus.extractString());
            return RedirectToAction("ProcessRequest", "General", new
            {
                displayPage = ControllerConstants.DisplayPage.ConfirmationPage
            });
        }

    }
}
