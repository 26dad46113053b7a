/*
 * Builds the reconcile cash drawer screen from a '#'-separated argument string left in TempData
 * under "Reconcile_Arguments", and shows the "ReconcileCashDrawer" view with an empty model when
 * that entry is absent. The argument fields pick the drawer, user, floats, business date and
 * reconcile id; the drawer's location then decides whether denominations are logged and whether a
 * bank code is required. One call to the cash drawer query service returns a map holding the
 * reconcile totals, per-pay-type amounts, denominations, the drawer record, cheque details and
 * comments, and each part is copied into the view model. USD data is always filled, and CAD data
 * is filled only under a Canadian jurisdiction. A merged cheque detail PDF path and, for the
 * adjustment function, a comment list are also attached.
 */
namespace EntMvc.Core.Controllers
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Utility.Standard.Vo.Enterprise;
    using Utility.Core.Models.Comments;
    using Microsoft.AspNetCore.Mvc;
    using Utility.Core.Extensions;
    using EntServiceLayer.Standard.Service.IQuery;
    using EntServiceLayer.Standard.Util;
    using GenServiceLayer.Standard.Service.IQuery;
    using Utility.Core.Models;
    using Utility.Standard.Dto.Enterprise;
    using Utility.Standard.Util;
    using Serilog;
    using Newtonsoft.Json;
    using System.Data;
    using Utility.Core.Models.CashDrawer;
    using Utility.Standard.Resources;
    using Utility.Core.Models.Payment;
    using Utility.Core.MVC;

    [SecurityURlCopyValidateAttribute("CashDrawerViewVehicleDetail,CashDrawerTransReport")]
    public partial class CashDrawerController : BaseController
    {

        #region Reconcile Cash Drawer

        /// <summary>
        ///  To Initialize the reconcile cash drawer for the cash drawer
        /// </summary>
        /// <returns> Returns Action Result </returns>
        public ActionResult initializeReconcileCashDrawer()
        {
            logger.info("Entering initializeReconcileCashDrawer");
            // Clears posted validation state so the view renders values from the freshly built
            // model rather than any values kept from a previous post.
            ModelState.Clear();

            var cashDrawerReconcileVM = new CashDrawerReconcileVM();
            var reconcileCashDrawerVO = new ReconcileCashDrawerVO();

            var cashDrawerNo = 0;
            WelvidexMap responseMap = null;
            if (TempData["Reconcile_Arguments"] != null)
            {
                var strArguments = TempData["Reconcile_Arguments"].ToString();
                // Keep stops the TempData entry from being discarded after this read, so a later
                // request can read the same reconcile arguments again.
                TempData.Keep("Reconcile_Arguments");

                // Field order is positional: 0 drawer id as "number-location", 1 user id, 2 USD
                // initial float, 3 business date, 4 USD amount added to the float for the bank
                // code check, 5 reconcile id, 6 CAD initial float, 7 CAD amount added to it;
                // fields 6 and 7 are read only under a Canadian jurisdiction, so a shorter string
                // works elsewhere.
                var arguments = strArguments.Split('#');
                var secloc = arguments[0].Split('-');
                var reconId = StringUtil.ConvertToInt(arguments[5]);
                var cadInitialFloat = 0.00m;
                cashDrawerReconcileVM.CashDrawerId = arguments[0];
                cashDrawerReconcileVM.ReconId = reconId;
                // The drawer number is the part before the first dash, so an id of "12-4" gives
                // 12, and the location code used below is "4".
                cashDrawerNo = StringUtil.ConvertToInt(arguments[0].Split('-')[0]);
                cashDrawerReconcileVM.BusDt = StringUtil.ConvertToDateTime(arguments[3]);
                cashDrawerReconcileVM.CashDrawerUserId = arguments[1];
                cashDrawerReconcileVM.InitialFloat = StringUtil.ConvertToDecimal(arguments[2].ToString());
                if (Constants.IsCanadianJurisdiction)
                    cadInitialFloat = StringUtil.ConvertToDecimal(arguments[6].ToString());

                cashDrawerReconcileVM.InitialFloatCAD = cadInitialFloat;
                // Indexing [1] needs a dash in the drawer id; an id without one throws before any
                // lookup is made.
                var cdLocationDto = _CdLocationQueryService.getCdLocationDto(cashDrawerReconcileVM.CashDrawerId.Split('-')[1]);
                cashDrawerReconcileVM.ServiseLoc = cdLocationDto.LocName;
                // Denomination logging is switched on only for an exact, case-sensitive "Y" on the
                // location record.
                cashDrawerReconcileVM.DenFlag = cdLocationDto.DenLog == "Y" ? true : false;
                var cdPayTypeDtos = _CodeTableQueryService.getPayTypeDtos(webContext.ToSessionContext());
                // The pay type list built here is only an input to the reconcile query; it is
                // replaced by the list the query returns.
                var pendingRecPayTypeVOs = initializePayTypeVO(cdPayTypeDtos, arguments[1]);
                var isNeeded = StringUtil.equalsIgnoreCase(cdLocationDto.DenLog, "Y") ? true : false;
                cashDrawerReconcileVM.denomination = fillDenonination();
                if (Constants.IsCanadianJurisdiction)
                    cashDrawerReconcileVM.denominationCAD = fillDenonination();
                // A single service call supplies every keyed value read from responseMap below, so
                // this call must run before any of those casts.
                responseMap = _cashDrawerQueryService.getReconcileDetailsMap(cashDrawerNo, reconId, pendingRecPayTypeVOs, webContext.ToSessionContext());
                var listOfAmt = new List<ReconcileCashDrAmtVo>();
                var listOfAmtCAD = new List<ReconcileCashDrAmtVo>();
                reconcileCashDrawerVO = (ReconcileCashDrawerVO)responseMap.get("RECONCILE_CASH_DRAWER_VO");

                // PayRecAmtUsd becomes the USD current balance and PayRecAmt the CAD one; both are
                // strings converted to decimals.
                cashDrawerReconcileVM.CurrentBal = StringUtil.ConvertToDecimal(reconcileCashDrawerVO.PayRecAmtUsd);
                cashDrawerReconcileVM.CurrentBalCAD = StringUtil.ConvertToDecimal(reconcileCashDrawerVO.PayRecAmt);

                // From here on the pay type rows come from the reconcile query, carrying system,
                // user, corrected and adjustment amounts per pay type.
                pendingRecPayTypeVOs = (List<MvCdReconPayTypeVo>)responseMap.get(Constants.RECONCILE_CASH_DR_PAY_TYPE_VO);


                cashDrawerReconcileVM.BankCodeList = bindbankddl().ToSelectListItems();
                // The bank code becomes required when the location demands it and either float
                // plus its added amount is positive; for example 100 plus -100 gives 0 and leaves
                // it optional.
                var corAmount = StringUtil.ConvertToDecimal(arguments[2]) + StringUtil.ConvertToDecimal(arguments[4]);
                var corAmountCAD = 0.00m;
                if (Constants.IsCanadianJurisdiction)
                    corAmountCAD = StringUtil.ConvertToDecimal(arguments[6]) + StringUtil.ConvertToDecimal(arguments[7]);

                var values = (MvCashDrDto)responseMap.get("MV_CASH_DR");

                // The drawer record's stored bank code preselects the dropdown filled just above.
                cashDrawerReconcileVM.BankCode = values.BankCd;

                var lstBankCodeList = new List<string>();
                var lstBankCodeListCAD = new List<string>();
                if (cdLocationDto.BankCodeReqF == "Y" && (corAmount > 0 || corAmountCAD > 0))
                {
                    lstBankCodeList.Add("BankCode");
                    cashDrawerReconcileVM.setRequiredProps(lstBankCodeList);
                }

                // Stored USD denomination rows are matched to the standard list by billCoin,
                // ignoring case; each match copies the count and total and adds the total to
                // denTotal.
                var listOfDenomination = (List<DenominationVo>)responseMap.get("DENOMINATIONS_USD");
                var denTotal = 0.000m;
                cashDrawerReconcileVM.denomination = new List<Utility.Core.Models.Payment.Denomination>();
                var denomination = fillDenonination();
                foreach (var den in denomination)
                {
                    foreach (var dnm in listOfDenomination)
                    {
                        if (StringUtil.equalsIgnoreCase(den.billCoin, dnm.billCoin))
                        {
                            den.billAmt = dnm.billAmt;
                            den.denTotal = StringUtil.ConvertToDecimal(dnm.denTotal.ToString("0.00"));
                            denTotal += dnm.denTotal;
                        }
                    }
                }

                // Entries whose billCoin is one of these listed values are removed from the USD
                // list shown, but their totals were already added to denTotal in the loop above.
                if (denomination != null && denomination.Count > 0)
                {
                    string[] coinArray = { "2", "0.25", "0.1", "0.05", "0.01" };
                    denomination = denomination.Where(x => !coinArray.Contains(x.billCoin)).ToList();
                }
                cashDrawerReconcileVM.denomination = denomination;
                //CAD
                var listOfDenominationCAD = (List<DenominationVo>)responseMap.get("DENOMINATIONS_CAD");
                var denTotalCAD = 0.000m;
                // The CAD list is always reset to a fresh standard list, and the stored CAD counts
                // are merged into it only under a Canadian jurisdiction.
                cashDrawerReconcileVM.denominationCAD = fillDenonination();
                if (Constants.IsCanadianJurisdiction)
                {
                    var denominationCAD = cashDrawerReconcileVM.denominationCAD;
                    foreach (var den in denominationCAD)
                    {
                        foreach (var dnm in listOfDenominationCAD)
                        {
                            if (StringUtil.equalsIgnoreCase(den.billCoin, dnm.billCoin))
                            {
                                den.billAmt = dnm.billAmt;
                                den.denTotal = StringUtil.ConvertToDecimal(dnm.denTotal.ToString("0.00"));
                                denTotalCAD += dnm.denTotal;
                            }
                        }
                    }
                }
                // The USD cash figure is the sum of all matched denomination totals, kept at two
                // decimal places.
                cashDrawerReconcileVM.Cash = Convert.ToDecimal(denTotal.ToString("0.00"));
                // These four running totals start at zero and grow in the pay type loops below.
                cashDrawerReconcileVM.SystemTotalOfCashCheckCertifiedFunds = StringUtil.ConvertToDecimal("0.00");
                cashDrawerReconcileVM.UserTotalOfCashCheckCertifiedFunds = StringUtil.ConvertToDecimal("0.00");
                //CAD
                cashDrawerReconcileVM.SystemTotalOfCashCheckCertifiedFundsForCad = StringUtil.ConvertToDecimal("0.00");
                cashDrawerReconcileVM.UserTotalOfCashCheckCertifiedFundsForCad = StringUtil.ConvertToDecimal("0.00");
                var systemAmountTotal = 0.000m;
                var userAmountTotal = 0.000m;
                var correctedAmountTotal = 0.000m;

                // Rows are split by CurrencyType and ordered by Priority_Order, so the grid rows
                // are built in priority order within each currency.
                var cdKeys = pendingRecPayTypeVOs.Where(a => a.CurrencyType == "USD").OrderBy(b => b.Priority_Order).ToList();
                //CAD
                var cdKeysCAD = pendingRecPayTypeVOs.Where(a => a.CurrencyType == "CAD").OrderBy(b => b.Priority_Order).ToList();

                foreach (var key in cdKeys)
                {
                    systemAmountTotal = systemAmountTotal + key.TotSysAmt;
                    userAmountTotal = userAmountTotal + key.UserAmount;
                    correctedAmountTotal = correctedAmountTotal + key.Amt;
                }

                // Each amount is rounded to two places with decimal.Round, which rounds a midpoint
                // to the even digit, so 12.345 becomes 12.34.
                foreach (var key in cdKeys)
                {
                    var vo = new ReconcileCashDrAmtVo();
                    vo.PayType = key.PayType;
                    vo.PayTypeDesc = key.PayTypeDesc;
                    vo.SystemTotal = StringUtil.ConvertToDecimal(decimal.Round(key.TotSysAmt, 2).ToString("0.00"));
                    vo.UserTotal = StringUtil.ConvertToDecimal(decimal.Round(key.UserAmount, 2).ToString("0.00"));
                    vo.CorrectTotal = StringUtil.ConvertToDecimal(decimal.Round(key.Amt, 2).ToString("0.00"));
                    vo.Difference = StringUtil.ConvertToDecimal(decimal.Round(key.AdjAmt, 2).ToString("0.00"));
                    // The pay type's saved adjustment reason is passed in to build its reason list
                    // and is also kept as the selected code, or "" when blank.
                    vo.ReasonCodes = bindReasonCodes(key.AdjReason);
                    vo.ReasonCode = StringUtil.isNotBlank(key.AdjReason) ? key.AdjReason : "";
                    listOfAmt.Add(vo);


                    /** Payments transactions **/
                    if (StringUtil.equalsIgnoreCaseOr(key.PayType, Constants.CheckDetails) || StringUtil.equalsIgnoreCase(key.PayType, "UICSH") || StringUtil.equalsIgnoreCase(key.PayType, "UICHQ"))
                    {
                        // Only pay types in Constants.CheckDetails or the two named codes feed the
                        // USD cash, cheque and certified funds totals; each row is rounded before
                        // adding, so 10.005 and 5.125 sum to 10.00 plus 5.12, giving 15.12.
                        cashDrawerReconcileVM.SystemTotalOfCashCheckCertifiedFunds = cashDrawerReconcileVM.SystemTotalOfCashCheckCertifiedFunds + StringUtil.ConvertToDecimal(decimal.Round(key.TotSysAmt, 2).ToString("0.00"));
                        cashDrawerReconcileVM.UserTotalOfCashCheckCertifiedFunds = cashDrawerReconcileVM.UserTotalOfCashCheckCertifiedFunds + StringUtil.ConvertToDecimal(decimal.Round(key.UserAmount, 2).ToString("0.00"));
                    }
                }

                //CAD
                if (Constants.IsCanadianJurisdiction)
                {
                    foreach (var key in cdKeysCAD)
                    {
                        var vo = new ReconcileCashDrAmtVo();
                        vo.PayType = key.PayType;
                        vo.PayTypeDesc = key.PayTypeDesc;
                        vo.SystemTotal = StringUtil.ConvertToDecimal(decimal.Round(key.TotSysAmt, 2).ToString("0.00"));
                        vo.UserTotal = StringUtil.ConvertToDecimal(decimal.Round(key.UserAmount, 2).ToString("0.00"));
                        vo.CorrectTotal = StringUtil.ConvertToDecimal(decimal.Round(key.Amt, 2).ToString("0.00"));
                        vo.Difference = StringUtil.ConvertToDecimal(decimal.Round(key.AdjAmt, 2).ToString("0.00"));
                        vo.ReasonCodes = bindReasonCodes(key.AdjReason);
                        vo.ReasonCode = StringUtil.isNotBlank(key.AdjReason) ? key.AdjReason : "";
                        listOfAmtCAD.Add(vo);

                        // The CAD cash, cheque and certified funds totals take only these four pay
                        // type codes, with the same round-then-add rule as the USD totals.
                        if (StringUtil.equalsIgnoreCaseOr(key.PayType, "CICSH" , "CICEF" , "CICHK" , "CICHQ"))
                        {
                            cashDrawerReconcileVM.SystemTotalOfCashCheckCertifiedFundsForCad = cashDrawerReconcileVM.SystemTotalOfCashCheckCertifiedFundsForCad + StringUtil.ConvertToDecimal(decimal.Round(key.TotSysAmt, 2).ToString("0.00"));
                            cashDrawerReconcileVM.UserTotalOfCashCheckCertifiedFundsForCad = cashDrawerReconcileVM.UserTotalOfCashCheckCertifiedFundsForCad + StringUtil.ConvertToDecimal(decimal.Round(key.UserAmount, 2).ToString("0.00"));
                        }
                    }
                }

                listOfAmt = listOfAmt.OrderBy(a => a.Priority_Order).ToList();
                //CAD
                listOfAmtCAD = listOfAmtCAD.OrderBy(a => a.Priority_Order).ToList();
                // Cheque details are split by pay type prefix, "CI" rows and "UI" rows, before
                // being passed to the report generator.
                var listOfCheckVo = (List<CheckDetailVO>)responseMap.get("CHECK_DETAILS");

                var partMapKeyAnd = "";
                var partMapKeyApps = "";
                var partMapKeyBtn = "";
                var partMapKeyCan = "";
                var cdPayTypeDtos1 = _CodeTableQueryService.getPayTypeDtos(webContext.ToSessionContext());
                var ctx = listOfCheckVo.Where(a => a.PayType.StartsWith("CI")).ToList();
                var dao = listOfCheckVo.Where(a => a.PayType.StartsWith("UI")).ToList();
                var dto = new List<CheckDetailVO>();
                var env = new List<CheckDetailVO>();
                var fax = false;
                // System and user total column labels are set on the model here, before the cheque
                // report is built.
                setSystemandUserTotalLabelName(cashDrawerReconcileVM);
                // The cheque report is generated only when the code table holds at least one pay
                // type listed in Constants.CheckDetails; otherwise its path stays "" when passed
                // to the merge.
                if (cdPayTypeDtos1.Count(a => Constants.CheckDetails.Any(b => a.PayType == b)) > 0)
                {

                    partMapKeyAnd = _EntGenerateReport.generateChequeDetailsReport(ctx, dao, env, dto, 0, cashDrawerNo, ref fax, AppResources.lblcheckdetail, webContext.ToSessionContext(), false);
                }
                var isDecDetailExist = false;
                var isCreditCardDetailExist = false;
                var gvw = false;
                if (cdPayTypeDtos1.Count(a => Constants.CreditCardDetails.Any(b => a.PayType == b)) > 0)
                {

                }
                // The timestamp runs down to milliseconds, so repeated calls for one drawer
                // produce different report file names.
                var saveDateTime = DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");
                var fileName = "CheckCashDetails_" + cashDrawerNo + "_" + saveDateTime;
                fileName = Utility.Standard.Util.Constants.AppUtil.getReportFileName(fileName, Utility.Standard.Util.Constants.CredentialFileSuffix.PDF,webContext.UserId);

                // The collected report paths are merged into one PDF under the configured merge
                // path, and the returned path is put in a hidden field for the view.
                cashDrawerReconcileVM.hfCheckDetailFilePath = Constants.AppUtil.mergePdfFiles(new List<string> { partMapKeyAnd, partMapKeyApps, partMapKeyBtn, partMapKeyCan }, Constants.IrpSettings.MergeFilePath, fileName, false);

                // Sets the values to the partial views for comments
                if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "RECONCILE_ADJUSTMENT"))
                {

                    // For the reconcile adjustment function, a generated system comment is placed
                    // first, followed by the comments stored for this reconcile.
                    var commentDto = new CommentDtoVO();
                    commentDto.CommentType = AppResources.lblSystemComment;
                    commentDto.CommentTxt = AppResources.lblAdjustOrDiscardDepositCashDrawer;
                    commentDto.EditableComment = true;
                    commentDto.LastUpdTs = DateTime.Now;
                    commentDto.LastUpdUserid = AppResources.lblSystem;
                    commentDto.AccessLevel = "P";
                    var commentsList = new List<CommentDtoVO>();
                    commentsList.Add(commentDto);
                    var comments = (List<CommentDtoVO>)responseMap.get("COMMENT_LIST");
                    // Stored comments are all made editable before being combined with the system
                    // comment.
                    comments.ForEach(a => a.EditableComment = true);
                    commentsList.AddRange(comments);
                    cashDrawerReconcileVM.CommentsVM1 = new CommentsVM();
                    cashDrawerReconcileVM.CommentsVM1.CommentList = cashDrawerReconcileVM.CommentsVM1.SetCommentList(commentsList);
                }
                // Removing these pay types from the lists to be displayed on UI.
                listOfAmt = listOfAmt.Where(a => !StringUtil.equalsIgnoreCaseOr(a.PayType, "CIISC", "CIIPR", "UIISC", "UIIPR", "CIOSC", "CIOPR", "UIOSC", "UIOPR", "UIIPR")).ToList();
                // The same set of income and outgoing pay type codes is dropped from both the USD
                // and CAD grids before they are assigned to the model.
                listOfAmtCAD = listOfAmtCAD.Where(a => !StringUtil.equalsIgnoreCaseOr(a.PayType, "CIISC", "CIIPR", "UIISC", "UIIPR", "CIOSC", "CIOPR", "UIOSC", "UIOPR", "CIIPR")).ToList();
                cashDrawerReconcileVM.ReconcileCashDrVoList = listOfAmt.OrderBy(a => a.Priority_Order).ToList();
                cashDrawerReconcileVM.ReconcileCashDrVoListCAD = listOfAmtCAD.OrderBy(a => a.Priority_Order).ToList();
                // Disable flags are applied only after the grids are assigned to the model.
                setDisableProps(cashDrawerReconcileVM);
                // The model opens with the close drawer option on and the pay type popup hidden.
                cashDrawerReconcileVM.CloseCashDrawerFlag = true;
                cashDrawerReconcileVM.displayPayTypePopUp = false;

                // The closing float comes from the drawer record returned by the reconcile query,
                // in USD always and in CAD only under a Canadian jurisdiction.
                cashDrawerReconcileVM.ClosingFloat = StringUtil.ConvertToDecimal(values.EndFlAmtUsd.ToString("0.00"));
                if (Constants.IsCanadianJurisdiction)
                    cashDrawerReconcileVM.ClosingFloatCAD = StringUtil.ConvertToDecimal(values.EndFlAmtCad.ToString("0.00"));


            }

            logger.info("Exiting initializeReconcileCashDrawer");
            // The same view is returned whether or not reconcile arguments were found, so without
            // them it renders a default model.
            return View("ReconcileCashDrawer", cashDrawerReconcileVM);
        }
        #endregion
    }

}
