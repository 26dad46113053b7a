/*
 * Validates a cash drawer deposit page model and dispatches the deposit page's posted buttons.
 * ValidateDepositPage is the entry point. It runs a fixed sequence of checks on
 * CashDrawerDepositVM and merges each helper's AppErrors into one collection, so a single call can
 * report problems from several sections. Some later steps run only when nothing has failed so far,
 * which makes the order of the checks part of the behaviour. The per-payment-type helpers compare
 * the totals in the model's totalByPaymentType lists with its ActualDepositByPaymentType lists; in
 * the adjust/discard function the cash row is adjusted by the end float. Canadian lists and the
 * CAD end float are checked only when IsCanadianJurisdiction is set.
 */
using EntServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Linq;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Core.Util;
using System.Linq.Expressions;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Dto.Enterprise;
using Utility.Core.Models.CashDrawer;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Resources;

namespace EntMvc.Core.Controllers
{
    public partial class CashDrawerController :BaseController
    {
        #region Deposit Code Page Validations

        #region public AppErrors ValidateDepositPage
        /// <summary>
        /// Validations applied in this method is to check the prerequisites to allow a good user experience
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public AppErrors ValidateDepositPage(CashDrawerDepositVM model)
        {
            // Collects errors from every step below. Helpers return their own AppErrors, which are
            // merged in with addAppErrors, and this same object is returned at the end.
            AppErrors _AppErrors = new AppErrors();

            // The business date is checked first. The reconciliation query and the deposit date
            // range check both parse BusDt, and they run only if no error has been collected by
            // then.
            _AppErrors.addAppErrors(validateBusinessDate(model.BusDt));

            // A location posted in the hidden field takes precedence over the session location;
            // this value is used only by the reconciliation query below.
            string pLocId = StringUtil.isBlank(model.hfLocId) ? webContext.LocId : model.hfLocId;

            #region confirm all the cash drawers are reconciled

            // extractErrors returning null is used throughout as "no errors collected yet", so the
            // reconciliation query is skipped when the business date failed.
            if (AppUtil.extractErrors(_AppErrors) == null)
            {
                DateTime pBusDate = StringUtil.ConvertToDateTime(model.BusDt);
                _AppErrors.addAppErrors(_cashDrawerQueryService.ValidateForAllCashDrawerReconciled(pBusDate, pLocId, webContext.ToSessionContext()));
            }

            #endregion confirm all the cash drawers are reconciled

            #region Validate Format of End Float Amount US

            // The US end float is optional: a null or zero amount skips both the format check and
            // the comparison with actual cash.
            if (model.EndFloatAmt != null && model.EndFloatAmt > 0)
            {
                // The format check allows 9 digits with 2 decimals and a minimum of 0.00. The
                // comparison on the next line runs whether or not this check failed.
                _AppErrors.addAppErrors(AppUtil.ValidateDecimal(model.EndFloatAmt.ToString(), AppResources.lblEndFloatAmtUs, 9, 2, webContext.UserLanguagePref, 0.00M));
                _AppErrors.addAppErrors(validateUsdEndFloatAmount(StringUtil.ConvertToDecimal(model.EndFloatAmt), model));
            }

            #region Validate Format of End Float Amount CA

            // The CAD end float follows the same rules as the US one, but it is compared with the
            // Canadian cash row and only in a Canadian jurisdiction.
            if (IsCanadianJurisdiction && model.EndFloatAmtCAD != null && model.EndFloatAmtCAD > 0)
            {
                _AppErrors.addAppErrors(AppUtil.ValidateDecimal(model.EndFloatAmtCAD.ToString(), AppResources.CashDrawerEndFloat, 9, 2, webContext.UserLanguagePref, 0.00M));
                _AppErrors.addAppErrors(validateCadEndFloatAmount(StringUtil.ConvertToDecimal(model.EndFloatAmtCAD), model));
            }

            #endregion Validate Format of End Float Amount CA

            #endregion Validate Format of End Float Amount US

            // A blank deposit date adds the required-field message. Otherwise only its format is
            // checked here; its range is checked further down, once nothing else has failed.
            if (StringUtil.isBlank(model.DepositDt))
            {
                _AppErrors.addAppError(UtilSettings.ApplicationMessages("ENTPAY25", AppResources.lblDepoDate));
            }
            else
            {
                #region Validate Format of Deposit Date

                _AppErrors.addAppErrors(AppUtil.ValidateDate(AppResources.lblDepoDate, model.DepositDt));

                #endregion Validate Format of Deposit Date
            }

            #region Validate Deposit Date between business Date and today Date

            // This guard means the range comparison only parses dates that passed validation. Any
            // earlier error, including an end float error, also skips it.
            if (AppUtil.extractErrors(_AppErrors) == null)
            {
                // The deposit date must fall between the business date and today, with both ends
                // included. With a business date of day D and today D+4, days D and D+4 pass,
                // while D-1 and D+5 add ENTCASH49.
                if (StringUtil.ConvertToDateTime(model.DepositDt) > System.DateTime.Today || StringUtil.ConvertToDateTime(model.DepositDt) < StringUtil.ConvertToDateTime(model.BusDt))
                {
                    _AppErrors.addAppError(UtilSettings.ApplicationMessages("ENTCASH49"));
                }

            }

            #endregion Validate Deposit Date between business Date and today Date

            #region Fax No

            // The delivery type decides which contact field is required: "F" needs a fax number,
            // "E" an email address and "P" a printer. Any other value needs none of them.
            if (model.ElecDelType.Equals("F"))
            {
                if (StringUtil.isBlank(model.FaxNo))
                {
                    _AppErrors.addAppError(UtilSettings.ApplicationMessages("ENTCLT101", AppResources.lblFaxNo));

                }
                else
                {
                    // Underscores and dashes are removed and the result trimmed before the fax
                    // number is validated.
                    _AppErrors.addAppErrors(AppUtil.ValidateFaxNbr(AppResources.lblFaxNo, (model.FaxNo).Replace("_", "").Replace("-", "").Trim()));
                }

            }
            #endregion Fax No

            #region Email Id

            if (model.ElecDelType.Equals("E"))
            {
                if (StringUtil.isBlank(model.EmailId))
                {
                    _AppErrors.addAppError(UtilSettings.ApplicationMessages("ENTCLT101", AppResources.lblEmailAddress));

                }
                else
                {
                    _AppErrors.addAppErrors(AppUtil.ValidateEmailId(AppResources.lblEmailAddress, model.EmailId));
                }
            }

            #endregion Email Id

            #region Printer

            if (model.ElecDelType.Equals("P"))
            {
                if (StringUtil.isBlank(model.Printer))
                {
                    _AppErrors.addAppError(UtilSettings.ApplicationMessages("ENTCLT101", AppResources.lblPrinter));
                }
            }

            #endregion Printer

            #region Validate for us

            // Each US payment type row is checked against its actual deposit. The helper looks the
            // row up again by payType, so rows sharing a payType are all checked against the first
            // match.
            if (model.totalByPaymentTypeUs != null)
            {
                for (int i = 0; i < model.totalByPaymentTypeUs.Count; i++)
                {
                    _AppErrors.addAppErrors(checkTotalActualDepositUs(model, model.totalByPaymentTypeUs[i].payType));
                }

            }

            #endregion Validate for us

            #region Validate for CA canada

            // Canadian totals are checked only in a Canadian jurisdiction, and a null list skips
            // the loop.
            if (IsCanadianJurisdiction && model.totalByPaymentTypeCa != null)
            {
                for (int i = 0; i < model.totalByPaymentTypeCa.Count; i++)
                {
                    _AppErrors.addAppErrors(checkTotalActualDepositCa(model, model.totalByPaymentTypeCa[i].payType));
                }

            }

            #endregion Validate for CA

            #region Cash Drawer #'s

            // When reconciled drawers are listed, they drive the selection rules. When none are
            // listed, the multi-deposit check below runs instead, provided nothing has failed so
            // far.
            if (model.ReconcileCashDrawerVOList != null && model.ReconcileCashDrawerVOList.Count > 0)
            {
                // In the deposit and adjust/discard functions, every listed drawer is marked
                // selected on the model itself, US and, in Canada, CA. The selection rules in the
                // else branch are therefore skipped, and later code sees every drawer as selected.
                if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "CASH_DR_DEPOSIT", "ADJUST_DISCARD_DEPOSIT"))
                {
                    //Code added to bypass the Checkbox Selection validation 
                    foreach (var x in model.ReconcileCashDrawerVOList)
                    {
                        x.SelectedFlag = true;
                    }
                    if (IsCanadianJurisdiction && model.ReconcileCashDrawerVOListForCa != null && model.ReconcileCashDrawerVOListForCa.Count > 0)
                        foreach (var x in model.ReconcileCashDrawerVOListForCa)
                        {
                            x.SelectedFlag = true;
                        }
                }
                else
                {
                    //Issue # PBI00000763
                    var selectedRecon = model.ReconcileCashDrawerVOList.Where(a => a.SelectedFlag == true).ToList();
                    // Outside those functions every drawer must be selected. None selected adds
                    // ENTCASH32 and any unselected adds ENTCASH62, so a page with nothing selected
                    // gets both messages.
                    var notSelectedRecon = model.ReconcileCashDrawerVOList.Where(a => a.SelectedFlag == false).ToList();
                    if (selectedRecon.Count == 0)
                        _AppErrors.addAppError(UtilSettings.ApplicationMessages("ENTCASH32", AppResources.lblCashDrawer));
                    if (notSelectedRecon.Count > 0)
                    {
                        _AppErrors.addAppError(UtilSettings.ApplicationMessages("ENTCASH62"));
                    }
                }
            } else if ((model.ReconcileCashDrawerVOList == null || model.ReconcileCashDrawerVOList.Count == 0) && AppUtil.extractErrors(_AppErrors) == null)
            {
                // The multi-deposit check is skipped in the adjust/discard function.
                if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "ADJUST_DISCARD_DEPOSIT") == false)
                {
                    #region Multi-Deposit check

                    // Roles listed in the comma-separated MultipleDepositAllow setting are exempt
                    // from the ENTCASH63 condition below.
                    string[] btn = UtilSettings.MultipleDepositAllow.Split(',');
                    List<MvCashDrDto> mvCashDrlstDto = new List<MvCashDrDto>();
                    MvBusinessDayDto busDtoNew = null;
                    // Only the first business day returned for the session location and the
                    // business date with status O, P or C is used. If none is returned, busDtoNew
                    // stays null and ENTCASH29 is reported.
                    var busDayList = _businessDayQueryService.fetchBusinessDay(webContext.LocId, StringUtil.ConvertToDateTime(model.BusDt), new string[]
                    { "O", "P", "C" });
                    if (busDayList != null && busDayList.Count > 0)
                    {
                        busDtoNew = new MvBusinessDayDto();
                        busDtoNew = busDayList[0];
                    }

                    // mvreconDao starts as an empty DTO. When no drawers are found it stays
                    // non-null with no deposit id, so the branches below add nothing for it. It
                    // becomes null only if the reconciliation lookup returns null.
                    MvCdReconDto mvreconDao = new MvCdReconDto();
                    MvDepositDto mvdepositDao = new MvDepositDto();
                    // Blank user and status arguments are passed, and the first drawer returned
                    // supplies the id for the latest-reconciliation lookup.
                    mvCashDrlstDto = _cashDrawerQueryService.searchByUserIdLocIdBusDtStatus("", StringUtil.ConvertToDateTime(model.BusDt), webContext.LocId, "");
                    if (mvCashDrlstDto.Count > 0)
                        mvreconDao = _cashDrawerQueryService.getMaxReconDtoForChDrIdForDeposit(mvCashDrlstDto[0].CashDrId);
                    if (mvreconDao is not null)
                    {
                        // The deposit record is fetched only when the reconciliation carries a
                        // positive deposit id; otherwise mvdepositDao stays the empty DTO created
                        // above.
                        if ((mvreconDao.DepId ?? 0) > 0)
                        {
                            int depId = StringUtil.ConvertToInt((mvreconDao.DepId??0).ToString());
                            mvdepositDao = _cashDrawerQueryService.getDepositDto(depId);
                        }
                    }
                    if (busDtoNew != null)
                    {
                        // When at least one drawer has status H, O or I, the outcome depends on
                        // the reconciliation. If it is tied to a deposit, ENTCASH63 is added when
                        // that deposit's status is not "D" and the role is not exempt, and
                        // ENTCASH58 is added otherwise. A null reconciliation adds ENTCASH58, and
                        // one without a deposit id adds nothing.
                        if (mvCashDrlstDto.Any(a => StringUtil.equalsIgnoreCaseOr(a.DrStat, "H", "O", "I")))
                        {
                            if (mvreconDao is not null)
                            {
                                if ((mvreconDao.DepId ?? 0) > 0)
                                {
                                    if (StringUtil.equalsIgnoreCase(mvdepositDao.DepStatInd, "D") == false && StringUtil.equalsIgnoreCaseOr(webContext.Role, btn) == false)
                                    {
                                        _AppErrors.addAppError(UtilSettings.ApplicationMessages("ENTCASH63", StringUtil.DateToString(busDtoNew.BusDt)));
                                    }
                                    else
                                    {
                                        _AppErrors.addAppError(UtilSettings.ApplicationMessages("ENTCASH58", StringUtil.DateToString(busDtoNew.BusDt)));
                                    }
                                }
                            }
                            else
                            {
                                _AppErrors.addAppError(UtilSettings.ApplicationMessages("ENTCASH58", StringUtil.DateToString(busDtoNew.BusDt)));
                            }
                        }
                        else if (mvCashDrlstDto.Any(a => StringUtil.equalsIgnoreCaseOr(a.DrStat, "H", "O", "I")) == false)
                        {
                            // The closed-day branch and the branch after it apply the same test:
                            // ENTCASH63 is added only when the latest reconciliation has a deposit
                            // whose status is not "D" and the role is not exempt.
                            if (busDtoNew.StatusInd == "C")
                            {
                                if (mvreconDao is not null)
                                {
                                    if ((mvreconDao.DepId ?? 0) > 0)
                                    {
                                        if (StringUtil.equalsIgnoreCase(mvdepositDao.DepStatInd, "D") == false && StringUtil.equalsIgnoreCaseOr(webContext.Role, btn) == false)
                                        {
                                            _AppErrors.addAppError(UtilSettings.ApplicationMessages("ENTCASH63", StringUtil.DateToString(busDtoNew.BusDt)));
                                        }
                                    }
                                }
                            }
                            else if (mvCashDrlstDto.Any(a => StringUtil.equalsIgnoreCaseOr(a.DrStat, "H", "O", "I")) == false)
                            {
                                if (mvreconDao is not null)
                                {
                                    if ((mvreconDao.DepId ?? 0) > 0)
                                    {
                                        if (StringUtil.equalsIgnoreCase(mvdepositDao.DepStatInd, "D") == false && StringUtil.equalsIgnoreCaseOr(webContext.Role, btn) == false)
                                        {
                                            _AppErrors.addAppError(UtilSettings.ApplicationMessages("ENTCASH63", StringUtil.DateToString(busDtoNew.BusDt)));
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Reached when no business day with status O, P or C was returned. The
                        // message shows the posted business date and service location.
                        _AppErrors.addAppError(UtilSettings.ApplicationMessages("ENTCASH29", model.BusDt, model.ServiseLoc));
                    }

                    #endregion Multi-Deposit check
                }
            }

            #endregion Cash Drawer #'s

            return _AppErrors;
        }
        #endregion ValidateDepositPage

        #region public AppErrors validateUsdEndFloatAmount
        /// <summary>
        /// Validation to see that the value entered for End float amount US does not exceed the actual cash deposit
        /// </summary>
        /// <param name="endFloatamoutUsd"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        private AppErrors validateUsdEndFloatAmount(decimal endFloatamoutUsd, CashDrawerDepositVM model)
        {
            // An empty collection is returned when the amount does not exceed actual cash. For
            // example, an end float of 150.00 against an actual cash deposit of 100.00 adds
            // ENTUSER35 showing 100.00. An end float of exactly 100.00 passes, because the
            // comparison is strictly greater.
            AppErrors _AppError = new AppErrors();
            decimal actualDepositForPayType = getActaulDepositByPayTypeUs(model, "UICSH");
            if ((endFloatamoutUsd) > actualDepositForPayType)
            {
                _AppError.addAppError(UtilSettings.ApplicationMessages("ENTUSER35", AppResources.lblEndFloatAmtUs, StringUtil.amtToString(actualDepositForPayType, true)));
            }
            return _AppError;
        }

        /// <summary>
        /// CAD counterpart of validateUsdEndFloatAmount. It compares the CAD end float with the
        /// actual deposit on the "CICSH" row and reports ENTUSER35 with the CAD end float label.
        /// </summary>
        private AppErrors validateCadEndFloatAmount(decimal endFloatamoutCad, CashDrawerDepositVM model)
        {
            AppErrors _AppError = new AppErrors();
            decimal actualDepositForPayType = getActaulDepositByPayTypeCa(model, "CICSH");
            if ((endFloatamoutCad) > actualDepositForPayType)
            {
                _AppError.addAppError(UtilSettings.ApplicationMessages("ENTUSER35", AppResources.CashDrawerEndFloat, StringUtil.amtToString(actualDepositForPayType, true)));
            }
            return _AppError;
        }

        #endregion validateUsdEndFloatAmount

        #region private decimal getActaulDepositByPayTypeUs(CashDrawerDepositVM model, string payType)
        /// <summary>
        /// Grabs the actual deposition value for cashDrawer fields under US
        /// </summary>
        /// <param name="model"></param>
        /// <param name="payType"></param>
        /// <returns></returns>
        private decimal getActaulDepositByPayTypeUs(CashDrawerDepositVM model, string payType)
        {
            // A null or empty actual-deposit list yields 0.00, so any positive end float or total
            // then fails the comparisons that use this value.
            decimal tempAmt = 0.00M;
            if (model.ActualDepositByPaymentTypeUs != null && model.ActualDepositByPaymentTypeUs.Count > 0)
            {
                // Takes TotalAmt from the first row whose payType equals the requested one and
                // converts it to decimal.
                tempAmt = StringUtil.ConvertToDecimal(model.ActualDepositByPaymentTypeUs.Where(a => a.payType.Equals(payType)).FirstOrDefault().TotalAmt);
            }
            return tempAmt;

        }
        #endregion getActaulDepositByPayTypeUs

        #region private decimal getActaulDepositByPayTypeCa(CashDrawerDepositVM model, string payType)
        /// <summary>
        /// Grabs the actual deposition value for cashDrawer fields under CA
        /// </summary>
        /// <param name="model"></param>
        /// <param name="payType"></param>
        /// <returns></returns>
        private decimal getActaulDepositByPayTypeCa(CashDrawerDepositVM model, string payType)
        {
            // Same lookup as the US version, over the Canadian actual-deposit list, with 0.00 for
            // a null or empty list.
            decimal tempAmt = 0.00M;
            if (model.ActualDepositByPaymentTypeCa != null && model.ActualDepositByPaymentTypeCa.Count > 0)
            {
                tempAmt = StringUtil.ConvertToDecimal(model.ActualDepositByPaymentTypeCa.Where(a => a.payType.Equals(payType)).FirstOrDefault().TotalAmt);
            }
            return tempAmt;

        }
        #endregion getActaulDepositByPayTypeCa

        #region checkTotalActualDepositUs(CashDrawerDepositVM model)
        /// <summary>
        /// For one US payment type, compares the actual deposit with the total deposit and checks
        /// that neither exceeds 9999999.99. The type's description from the code table fills each
        /// message.
        /// </summary>
        private AppErrors checkTotalActualDepositUs(CashDrawerDepositVM model, string key)
        {
            AppErrors _AppError = new AppErrors();
            var cdPayType = _CodeTableQueryService.getCdPayTypeDto(key);
            decimal totActual = getActaulDepositByPayTypeUs(model, key);
            decimal totDep = getToalDepAmoutByPayTypeUs(model, key);

            // Only cash keeps the end float back from the deposit.
            if (key == "UICSH")
            {
                // In adjust/discard, actual cash must equal the total less the end float: a total
                // of 500.00 with a 100.00 end float requires 400.00 actual. In other functions the
                // two must match exactly.
                decimal temEndFloatAmount = StringUtil.ConvertToDecimal(model.EndFloatAmt);
                if (webContext.IrpFunction.Equals("ADJUST_DISCARD_DEPOSIT"))
                {
                    if (totActual != (totDep - temEndFloatAmount))
                    {
                        _AppError.addAppError(new AppError("DEPOSIT", string.Format(UtilSettings.ErrorMessages("ENTCASH50"), cdPayType.PayTypeDesc), true, true, webContext.IsInternal));
                    }
                }
                else
                {
                    if ((!(totActual.Equals(totDep))))
                    {
                        _AppError.addAppError(new AppError("DEPOSIT", string.Format(UtilSettings.ErrorMessages("ENTCASH50"), cdPayType.PayTypeDesc), true, true, webContext.IsInternal));
                    }
                }
            }
            else
            {
                // Non-cash types ignore the end float, so the actual and total amounts must match
                // in every function.
                decimal temEndFloatAmount = StringUtil.ConvertToDecimal(model.EndFloatAmt);
                if (webContext.IrpFunction.Equals("ADJUST_DISCARD_DEPOSIT"))
                {
                    if (totActual != totDep)
                    {
                        _AppError.addAppError(new AppError("DEPOSIT", string.Format(UtilSettings.ErrorMessages("ENTCASH50"), cdPayType.PayTypeDesc), true, true, webContext.IsInternal));
                    }
                }
                else
                {
                    if ((!(totActual.Equals(totDep))))
                    {
                        _AppError.addAppError(new AppError("DEPOSIT", string.Format(UtilSettings.ErrorMessages("ENTCASH50"), cdPayType.PayTypeDesc), true, true, webContext.IsInternal));
                    }
                }
            }
            // 9999999.99 is the largest amount with seven integer digits and two decimals. These
            // limit checks run even after a mismatch, so one payment type can add up to three
            // messages.
            if (totActual > 9999999.99M)
            {
                _AppError.addAppError(UtilSettings.ApplicationMessages("ENTCASH55", cdPayType.PayTypeDesc));
            }
            if (totDep > 9999999.99M)
                _AppError.addAppError(UtilSettings.ApplicationMessages("ENTCASH66", cdPayType.PayTypeDesc));
            return _AppError;
        }
        #endregion checkTotalActualDeposit

        #region checkTotalActualDepositCa(CashDrawerDepositVM model)
        /// <summary>
        /// CA counterpart of checkTotalActualDepositUs, keyed to the "CICSH" cash row and the CAD
        /// end float. It reports ENTCASH30 for a mismatch and ENTCASH54 for an actual amount over
        /// the limit.
        /// </summary>
        private AppErrors checkTotalActualDepositCa(CashDrawerDepositVM model, string key)
        {
            AppErrors _AppError = new AppErrors();
            var cdPayType = _CodeTableQueryService.getCdPayTypeDto(key);
            decimal totActual = getActaulDepositByPayTypeCa(model, key);
            decimal totDep = getToalDepAmoutByPayTypeCa(model, key);

            if (key == "CICSH")
            {
                decimal temEndFloatAmount = StringUtil.ConvertToDecimal(model.EndFloatAmtCAD);
                if (webContext.IrpFunction.Equals("ADJUST_DISCARD_DEPOSIT"))
                {
                    if (totActual != (totDep - temEndFloatAmount))
                    {
                        _AppError.addAppError(new AppError("DEPOSIT", string.Format(UtilSettings.ErrorMessages("ENTCASH30"), cdPayType.PayTypeDesc), true, true, webContext.IsInternal));
                    }
                }
                else
                {
                    if ((!(totActual.Equals(totDep))))
                    {
                        _AppError.addAppError(new AppError("DEPOSIT", string.Format(UtilSettings.ErrorMessages("ENTCASH30"), cdPayType.PayTypeDesc), true, true, webContext.IsInternal));
                    }
                }
            }
            else
            {
                decimal temEndFloatAmount = StringUtil.ConvertToDecimal(model.EndFloatAmtCAD);
                if (webContext.IrpFunction.Equals("ADJUST_DISCARD_DEPOSIT"))
                {
                    if (totActual != totDep)
                    {
                        _AppError.addAppError(new AppError("DEPOSIT", string.Format(UtilSettings.ErrorMessages("ENTCASH30"), cdPayType.PayTypeDesc), true, true, webContext.IsInternal));
                    }
                }
                else
                {
                    if ((!(totActual.Equals(totDep))))
                    {
                        _AppError.addAppError(new AppError("DEPOSIT", string.Format(UtilSettings.ErrorMessages("ENTCASH30"), cdPayType.PayTypeDesc), true, true, webContext.IsInternal));
                    }
                }
            }


            if (totActual > 9999999.99M)
            {
                _AppError.addAppError(UtilSettings.ApplicationMessages("ENTCASH54", cdPayType.PayTypeDesc));
            }
            if (totDep > 9999999.99M)
                _AppError.addAppError(UtilSettings.ApplicationMessages("ENTCASH66", cdPayType.PayTypeDesc));
            return _AppError;
        }
        #endregion checkTotalActualDeposit

        #region getToalDepAmoutByPayTypeUs(CashDrawerDepositVM model, string key)
        /// <summary>
        /// Returns TotalAmt of the first totalByPaymentTypeUs row matching the key. When called
        /// from ValidateDepositPage, the key is taken from this same list, so a matching row
        /// exists.
        /// </summary>
        private decimal getToalDepAmoutByPayTypeUs(CashDrawerDepositVM model, string key)
        {
            decimal previousDepAmt = StringUtil.ConvertToDecimal(model.totalByPaymentTypeUs.Where(a => a.payType.Equals(key)).FirstOrDefault().TotalAmt);
            return previousDepAmt;
        }
        #endregion getToalDepAmoutByPayTypeUs

        #region getToalDepAmoutByPayTypeCa(CashDrawerDepositVM model, string key)
        /// <summary>
        /// Canadian counterpart, reading the first totalByPaymentTypeCa row matching the key; from
        /// ValidateDepositPage the key again comes from this same list.
        /// </summary>
        private decimal getToalDepAmoutByPayTypeCa(CashDrawerDepositVM model, string key)
        {
            decimal previousDepAmt = StringUtil.ConvertToDecimal(model.totalByPaymentTypeCa.Where(a => a.payType.Equals(key)).FirstOrDefault().TotalAmt);
            return previousDepAmt;
        }
        #endregion getToalDepAmoutByPayTypeCa

        #endregion Deposit Code Page Validations



        #region HandleDepositCashDrawerView
        /// <summary>
        /// Binds the posted form into a fresh CashDrawerDepositVM and routes the request on the
        /// posted button name.
        /// </summary>
        public ActionResult HandleDepositCashDrawerView(Microsoft.AspNetCore.Http.IFormCollection incommingFormCollection)
        {
            logger.info("Entering HandleDepositCashDrawerView()");

            CashDrawerDepositVM formModel = new CashDrawerDepositVM();
            // ModelState is cleared before binding, so entries already present do not mix with the
            // results of this bind.
            ModelState.Clear();
            // The bind is waited on synchronously, so the model is fully populated before
            // bindDropdowns fills its lists.
            TryUpdateModelAsync(formModel).Wait();

            formModel = bindDropdowns(formModel);
            ActionResult actionResult = null;
            // Quit returns at once, and Proceed and Back pass the model and raw form to their
            // handlers. Hidden, CancelAppt, Select, any other button and a request that is not a
            // postback all leave actionResult null.
            if (IsPostBack)
            {
                switch (formModel.form_button_Name)
                {
                    case Buttons.Quit:
                        return Quit();
                    case Buttons.Hidden:
                        break;
                    case Buttons.CancelAppt:
                        break;
                    case Buttons.Select:
                        break;
                    case Buttons.Proceed:
                        logger.info("HandleDepositCashDrawerView() Button Clicked= Proceed");
                        actionResult = DepositCashDrawerView_Proceed(formModel, incommingFormCollection);
                        break;
                    case Buttons.Back:
                        logger.info("HandleDepositCashDrawerView() Button Clicked= Back");
                        actionResult = DepositCashDrawerView_Back(formModel, incommingFormCollection);
                        break;
                }
            }
            // The result is whatever the Proceed or Back handler returned, or null when neither
            // ran.
            logger.info("Exiting HandleDepositCashDrawerView()");
            return actionResult;
        }
        #endregion HandleDepositCashDrawerView
    }
}
