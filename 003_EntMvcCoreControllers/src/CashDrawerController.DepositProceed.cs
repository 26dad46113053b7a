/*
 * Cash drawer deposit steps: per-payment-type reconciliation totals, a popup transaction report
 * for the selected drawers, and the Proceed action that validates a deposit page and either
 * re-renders it with errors or moves to the confirmation view. When webContext.IrpFunction is
 * "ADJUST_DISCARD_DEPOSIT", the totals take their DepId from the reconcile rows and the Proceed
 * action leaves cash totals without subtracting the end float. Errors are gathered in one
 * AppErrors object and copied into ModelState before a view is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EntMvc.Core;
using EntServiceLayer.Standard.Service.IQuery;
using EntServiceLayer.Standard.Util;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System.Web;
using Utility.Core;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Models.CashDrawer;
using Utility.Core.MVC;
using Utility.Standard;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace EntMvc.Core.Controllers
{
    public partial class CashDrawerController : BaseController
    {
        /// <summary>
        /// Fills each pay-type DTO in place with reconciled totals summed across all drawers. In
        /// each drawer's PaymentList, only the first row by Priority_order that matches the pay
        /// type is counted. CAD amounts come only from rows whose PayType starts with "CI"; USD
        /// amounts come from any matching row. Example: two drawers whose first "CICSH" rows hold
        /// TotAmt 10.00 and 5.25 give TotalReconAmtCad 15.25.
        /// </summary>
        private void calcTotAmounts(List<MvDepositPayTypeDto> mvDepositPayTypeDtos, List<ReconcileCashDrawerVO> depositCashDrawerVOs)
        {
            try
            {
                decimal cic = 0.0M;
                decimal uic = 0.0M;
                decimal nEnteredAmonut = 0.0M;
                decimal nEnteredUSAmonut = 0.0M;
                // Not reset per pay type, so in adjust/discard mode every item gets the DepId of
                // the last drawer in the list.
                int depID = 0;
                
                foreach (var item in mvDepositPayTypeDtos)
                {

                    nEnteredAmonut = 0.0M;
                    nEnteredUSAmonut = 0.0M;
                    foreach(var depVO in depositCashDrawerVOs)
                    {
                        List<DepositCashDrawerVO> paymentList = depVO.PaymentList;
                        List<DepositCashDrawerVO> cadepCashDrawerVOs = paymentList.Where((DepositCashDrawerVO a) => a.PayType.StartsWith("CI")).OrderBy((DepositCashDrawerVO a) => a.Priority_order).ToList();
                        List<DepositCashDrawerVO> usdepCashDrawerVOs = paymentList.OrderBy((DepositCashDrawerVO a) => a.Priority_order).ToList();
                        //Canada
                        foreach(var depCad in cadepCashDrawerVOs)
                        {
                            if (StringUtil.equalsIgnoreCase(depCad.PayType, item.PayType))
                            {
                                nEnteredAmonut += depCad.TotAmt;
                                break;
                            }
                        }
                        foreach (var depUs in usdepCashDrawerVOs) 
                        {
                            if (StringUtil.equalsIgnoreCase(depUs.PayType, item.PayType))
                            {
                                nEnteredUSAmonut += depUs.TotAmtUsd;
                                break;
                            }
                        }
                        if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "ADJUST_DISCARD_DEPOSIT"))
                        {
                            depID = depVO.DepId;
                        }
                    }
                    // Formatting with "0.00" and parsing back rounds to two decimals, e.g. 12.3456
                    // becomes 12.35.
                    item.TotalReconAmtCad = StringUtil.ConvertToDecimal(nEnteredAmonut.ToString("0.00"));
                    item.TotalReconAmtUsd = StringUtil.ConvertToDecimal(nEnteredUSAmonut.ToString("0.00"));
                    if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "ADJUST_DISCARD_DEPOSIT"))
                    {
                        item.DepId = depID;
                    }
                    if (StringUtil.equalsIgnoreCase(item.PayType, "CICSH"))
                    {
                        cic += item.TotalDepositAmtCad;
                    }
                    if (StringUtil.equalsIgnoreCase(item.PayType, "UICSH"))
                    {
                        uic += item.TotalDepositAmtUsd;
                    }
                    if (depositCashDrawerVOs != null && depositCashDrawerVOs.Count > 0)
                    {
                        // With a known deposit, stored totals are read back: CAD is filled only
                        // when still zero, while USD is always replaced when a stored row exists.
                        if (item.DepId != 0)
                        {
                            var matchData = _cashDrawerQueryService.getMvDepositPayTypeDto(item.DepId, item.PayType);
                            if(matchData != null)
                            {
                                if(item.TotalDepositAmtCad == 0.0M)
                                {
                                    item.TotalDepositAmtCad = matchData.TotalDepositAmtCad;
                                }
                            }
                            if (matchData != null)
                            {
                                item.TotalDepositAmtUsd = matchData.TotalDepositAmtUsd;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Wraps any failure so the message names this method while keeping the original as
                // the inner exception.
                throw new Exception("Exception in DepositCashDrawerAction.calcTotAmounts(): " + e.Message, e);
            }
        }

        /// <summary>
        /// Joins the posted drawer IDs with "#" (e.g. 5, 7, 9 become "5#7#9"; no drawers gives "").
        /// The joined string is encrypted into the report URL, and the popup script is handed to
        /// the view through ViewBag. The deposit page is then rebuilt by searching records for the
        /// posted business date.
        /// </summary>
        public ActionResult DepositCashDrawer_TransactionDetails(CashDrawerDepositVM model, IFormCollection incommingFormCollectionvalues)
        {
            logger.info("Entering DepositCashDrawer_TransactionDetails()");
            List<string> stIds = new List<string>();
            int count = 0;
            string strCashDrIDs = "";
            if (model.cashDrawerInqVOList != null)
            {
                foreach (var item in model.cashDrawerInqVOList)
                {
                    if (count == 0)
                    {
                        strCashDrIDs = item.CashDrId.ToString();
                    }
                    else
                    {
                        strCashDrIDs = strCashDrIDs + "#" + item.CashDrId.ToString();
                    }
                    count += 1;
                }
            }

            string url = "/CashDrawer/ProcessRequest/CashDrawerTransReport?Arguments="
                                  + _ServiceUtil.getWelvidexEncryptionForUrl(strCashDrIDs);
            string contextPath = Constants.GiveRootAppPath();
            ViewBag.JavaScript = Constants.GiveJavascriptStringForPopup(contextPath + url);

            WelvidexMap map = searchRecordsForDeposite(StringUtil.ConvertToDateTime(model.BusDt), 0, new AppErrors(), model);

            return fillDepositPage(map, model);
        }
        /// <summary>
        /// A blank date yields the ENTPAY25 message naming the business date label. Any other value
        /// is checked by the shared date validator, whose errors are merged in.
        /// </summary>
        private AppErrors validateBusinessDate(String busDate)
        {
            AppErrors errors = new AppErrors();
            if (StringUtil.isBlank(busDate))
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY25",
                        new String[] { AppResources.lblBusinessDate }));
            }
            else
            {
                errors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblBusinessDate, busDate));
            }

            return errors;
        }

        /// <summary>
        /// An invalid ModelState returns straight to the entry view without running any checks
        /// below.
        /// </summary>
        public ActionResult DepositCashDrawer_Proceed(CashDrawerDepositVM model , IFormCollection incommingFormCollection)
        {
            logger.info("Entering DepositCashDrawer_Proceed()");
            if (ModelState.IsValid)
            {
                AppErrors errors = new();

				// Discard skips full page validation and checks only the delivery target for fax
				// or e-mail. A null ElecDelType matches neither.
				if (model.hfButtonName == null || !model.hfButtonName.Equals(AppResources.btnDiscard))
				{
					errors = ValidateDepositPage(model);
				}
				else if (model.hfButtonName.Equals(AppResources.btnDiscard))
				{
					// Underscores and hyphens are removed before the fax check, so "555-123_4567"
					// is validated as "5551234567".
					if ("F".Equals(model.ElecDelType))
					{
						if (StringUtil.isBlank(model.FaxNo))
						{
							errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101",
									new string[] { AppResources.lblFaxNo }));
						}
						else
						{
							errors.addAppErrors(Constants.AppUtil.ValidateFaxNbr(AppResources.lblFaxNo,
									model.FaxNo.Replace("_", "").Replace("-", "").Trim()));
						}
					}
					if ("E".Equals(model.ElecDelType))
					{
						if (StringUtil.isBlank(model.EmailId))
						{
							errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101",
									new string[] { AppResources.lblEmailAddress }));
						}
						else
						{
							errors.addAppErrors(Constants.AppUtil.ValidateEmailId(AppResources.lblEmailAddress, model.EmailId));
						}
					}
				}

				//handling errors in the ReconcileList 
				if ((null == model.ReconcileCashDrawerVOList || 0 == model.ReconcileCashDrawerVOList.Count)
						&& null == Constants.AppUtil.extractErrors(errors))
				{
					errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY117"));
				}
				// Overridable errors mean a supervisor can approve the deposit, but a comment is
				// then required (GEN1287).
				bool overrides = null != Constants.AppUtil.extractOverridableErrors(errors) ? true : false;
				bool isSuccess = true;

				List<CommentDtoVO> comments = (model.CommentsVM1 != null ? model.CommentsVM1.getCommentList() : new List<CommentDtoVO>());

				if (overrides && comments.Count == 0)
				{
					errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1287, new string[] { AppResources.lblComment }));
				}
				if (overrides)
				{

					model.ShowOverrideAuthenticator = true;

					// The override view model is read from route data, not from the posted model,
					// and is copied onto the model so the view can show the authenticator.
					OverrideAuthenticatorVM overrideAuthenticatorVM = (OverrideAuthenticatorVM)RouteData.Values["overrideAuthenticatorVM"];

					// Once authenticated, only the overridable errors are shown and isSuccess
					// stays true. Otherwise all errors are shown and the page fails.
					if (overrideAuthenticatorVM.IsAuthenticated)
					{
						overrideAuthenticatorVM.Errors = Constants.AppUtil.extractOverridableErrors(errors);
						model.overrideAuthenticatorVM = overrideAuthenticatorVM;
					}
					else
					{
						overrideAuthenticatorVM.Errors = Constants.AppUtil.extractErrors(errors);
						model.overrideAuthenticatorVM = overrideAuthenticatorVM;
						isSuccess = false;
					}

				}
				else
				{
					if (null != Constants.AppUtil.extractErrors(errors))
					{
						isSuccess = false;
					}
				}

				//handling errors in the ReconcileList 
				if (((null != model.ReconcileCashDrawerVOList && model.ReconcileCashDrawerVOList.Count > 0)
						|| (null != model.ReconcileCashDrawerVOListForCa && model.ReconcileCashDrawerVOListForCa.Count > 0)))
				{
					// Added after isSuccess is decided, so it changes the outcome only through the
					// extractErrors check below.
					errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH83"));
				}

				// Success needs both flags: an authenticated override still fails if a hard error
				// such as the missing comment is present.
				if (isSuccess && null == Constants.AppUtil.extractErrors(errors))
				{
					// Cleared so the confirmation view renders the adjusted model values instead
					// of the posted form values.
					ModelState.Clear();

					if (!StringUtil.equalsIgnoreCase(webContext.IrpFunction, "ADJUST_DISCARD_DEPOSIT"))
					{
						// The end float stays in the drawer, so it comes off the cash line.
						// Example: UICSH 500.00 with end float 100.00 leaves 400.00. The CAD float
						// is taken off CICSH the same way.
						if (model.EndFloatAmt > 0.0M)
						{
							var obj = model.ActualDepositByPaymentTypeUs.Where(a => a.payType.Equals("UICSH")).FirstOrDefault();
							obj.TotalAmt = obj.TotalAmt - model.EndFloatAmt;
						}
						if (Constants.IsCanadianJurisdiction)
						{
							if (model.EndFloatAmtCAD > 0.0M)
							{
								var obj = model.ActualDepositByPaymentTypeCa.Where(a => a.payType.Equals("CICSH")).FirstOrDefault();
								obj.TotalAmt = obj.TotalAmt - model.EndFloatAmtCAD;
							}
						}
					}

					// Null amounts become 0.00 so the confirmation view and later steps see a
					// number for every pay type.
					foreach (var item in model.ActualDepositByPaymentTypeUs)
					{
						if (item.TotalAmt == null)
							item.TotalAmt = 0.00M;
					}

					if (Constants.IsCanadianJurisdiction)
					{
						foreach (var item in model.ActualDepositByPaymentTypeCa)
						{
							if (item.TotalAmt == null)
								item.TotalAmt = 0.00M;
						}
					}

					// Picks the delivery target by type: "E" uses the e-mail address, "F" the fax
					// number, "P" the printer, and anything else gives an empty string.
					model.ElecDelTypeValue = (model.ElecDelType == "E" ? model.EmailId : (model.ElecDelType == "F" ? model.FaxNo : (model.ElecDelType == "P" ? model.Printer : "")));
					model.EndFloatAmt = (null == model.EndFloatAmt) ? StringUtil.ConvertToDecimal("0.00") : StringUtil.ConvertToDecimal(model.EndFloatAmt);
					model.EndFloatAmtCAD = (null == model.EndFloatAmtCAD) ? StringUtil.ConvertToDecimal("0.00") : StringUtil.ConvertToDecimal(model.EndFloatAmtCAD);

					// Validation errors are dropped here; only the reconcile message is carried to
					// the confirmation view.
					errors = new AppErrors();
					//handling errors in the ReconcileList 
					if (((null != model.ReconcileCashDrawerVOList && model.ReconcileCashDrawerVOList.Count > 0)
							|| (null != model.ReconcileCashDrawerVOListForCa && model.ReconcileCashDrawerVOListForCa.Count > 0)))
					{
						errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH83"));
					}
					_CoreUtil.setModelErrors(errors, ModelState);
					logger.info("Exiting DepositCashDrawer_Proceed() 1, error: " + Constants.AppUtil.extractString(errors));
					return View("DepositCashDrawerView", model);
				}
				else
				{
					// On failure the entry view is shown again with every collected message bound
					// to ModelState.
					_CoreUtil.setModelErrors(errors, ModelState);
					logger.info("Exiting DepositCashDrawer_Proceed() 2, error: " + Constants.AppUtil.extractString(errors));
					return View("DepositCashDrawer", model);
				}

			}
			else
			{
				logger.info("Exiting DepositCashDrawer_Proceed()");
				return View("DepositCashDrawer", model);
			}
		}
    }
}
