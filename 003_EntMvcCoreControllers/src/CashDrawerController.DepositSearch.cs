/*
 * Gathers everything the cash drawer deposit page shows for one business date and location, and
 * stores it in a string-keyed WelvidexMap for fillDepositPage. DepositCashDrawer_TextChange
 * validates the date and then calls searchRecordsForDeposite. That search first calls
 * populateDepositPayTypeList and initiateControls, and initiateControls can stop most of the work
 * by returning null. It then queries reconciled drawers and cheque and card details, builds and
 * merges PDF reports, and copies totals posted from the form onto the pay type DTOs. The
 * CashDrawerDepositVM is changed in place at almost every step. When webContext.IrpFunction is
 * ADJUST_DISCARD_DEPOSIT, the deposit id, date and float come from TempData instead.
 */
using Utility.Standard.Util;
using Microsoft.AspNetCore.Mvc;
using System;
using EntServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Vo.Enterprise;
using System.Collections.Generic;
using Utility.Core.Models.CashDrawer;
using Utility.Standard.Dto.Enterprise;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Core;
using System.Linq;
using Utility.Core.MVC;
using Microsoft.AspNetCore.Http;
using Utility.Standard.Resources;
using EntServiceLayer.Standard.Util;
using Utility.Core.Extensions;
using Utility.Core.Interface;


namespace EntMvc.Core.Controllers
{
    public partial class CashDrawerController : BaseController
    {

        #region Cash Drawer Deposite

        /// <summary>
        /// Runs when the business date is edited. If validation fails, the errors go into
        /// ModelState and the DepositCashDrawer view is shown again with the posted model.
        /// Otherwise the search runs for that date and the page is filled from the result.
        /// </summary>
        private ActionResult DepositCashDrawer_TextChange(CashDrawerDepositVM model, IFormCollection incommingFormCollection)
        {
            logger.info("Entering DepositCashDrawer_TextChange()");
            // A non-null result from extractErrors is treated as a failed validation.
            AppErrors errors = validateBusinessDate(model.BusDt);
            if (Constants.AppUtil.extractErrors(errors) != null)
            {
                _CoreUtil.setModelErrors(errors, ModelState);
                logger.info("Exiting DepositCashDrawer_TextChange(), error: " + Constants.AppUtil.extractString(errors));
                return View("DepositCashDrawer", model);
            }
            else
            {
                // A depId of 0 means no deposit is asked for here. searchRecordsForDeposite can
                // still pick one from DepositIdParameter or from the adjust/discard arguments.
                WelvidexMap map = searchRecordsForDeposite(StringUtil.ConvertToDateTime(model.BusDt), 0, errors, model);
                return fillDepositPage(map, model);
            }

        }



        /// <summary>
        /// Fills the electronic delivery type dropdown from the DELTYPE code table, in the user's
        /// language, minus the codes P, X, C and M. The two filter passes give the same result as
        /// one. For example, codes {P, E, X} leave only E.
        /// </summary>
        private CashDrawerDepositVM bindDropdowns(CashDrawerDepositVM model)
        {
            Dictionary<string, string> cleanedup = _CodeTableQueryService.getAllCodeTable("DELTYPE", webContext.UserLanguagePref);
            cleanedup = cleanedup.Where(a => (a.Key != "P")).ToDictionary(t => t.Key, t => t.Value);
            cleanedup = cleanedup.Where(a => (a.Key != "X" && a.Key != "C" && a.Key != "M")).ToDictionary(a => a.Key, a => a.Value);
            model.ElecDelTypeList = Constants.AppUtil.getSelectListItemsWithCode(cleanedup, false).ToSelectListItems();
            return model;
        }
        #endregion

        #region Search_ForDeposit

       
        /// <summary>
        /// Builds the deposit page data under fixed keys: RECONCILEVOLIST, CHECK_DETAILS,
        /// MV_DEPOSIT, MV_BUSINESS_DAY, MV_DEPOSIT_PAY_TYPE_DTOS and CASH_DRAWER_LIST.
        /// CREDIT_CARD_DETAILS is added only when a business day is found. DENOMINATIONS_CAD and
        /// DENOMINATIONS_USD are added only in adjust/discard mode with depId above 0.
        /// </summary>
        private WelvidexMap searchRecordsForDeposite(DateTime busDate, int depId, AppErrors errors, CashDrawerDepositVM model)
        {
            logger.info("Entering searchRecordsForDeposite(), busDate=" + busDate.ToString() + " ,depId=" + depId.ToString());
            WelvidexMap map = new WelvidexHashMap();

            // These three lists are created here and filled by later calls. The first two are
            // filled in place by populateDepositPayTypeList.
            List<DepositCashDrawerVO> depositPayTypeList = new List<DepositCashDrawerVO>();
            List<MvDepositPayTypeDto> mvDepositPayTypeDtos = new List<MvDepositPayTypeDto>();
            List<ReconcileCashDrawerVO> reconcileCashDrawerMainList = new List<ReconcileCashDrawerVO>();
            populateDepositPayTypeList(depositPayTypeList, mvDepositPayTypeDtos);
            // When the hidden location field is blank, the session location is used and written
            // back. Later queries read model.hfLocId, and initiateControls applies the same
            // fallback.
            model.hfLocId = StringUtil.isBlank(model.hfLocId) ? webContext.LocId : model.hfLocId;
            // Drawer statuses used to filter the drawer list. Both this filter and the pay type
            // status filter below are set to empty strings in adjust/discard mode.
            string drStats = StringUtil.getCommaSeparatedStringFromArray("O", "I", "H", "R", "C");
            string status = StringUtil.getCommaSeparatedStringFromArray("R", "C");
            // Order of choice: DepositIdParameter when adjusting after a deposit, otherwise depId
            // when it is positive, otherwise 0. A negative depId becomes 0.
            int depositIdToUse = 0;
            if (model.isAdjustAfterDeposit == true)
            {
                depositIdToUse = DepositIdParameter;
            }
            else
            {
                depositIdToUse = (depId > 0) ? depId : 0;
            }
            MvDepositDto mvDepositDto = new MvDepositDto();
            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "ADJUST_DISCARD_DEPOSIT"))
            {
                // TempData.Keep keeps the arguments for the next request, so a repeated search in
                // the same flow can read them again.
                string depositArguments = TempData["Deposit_Arguments"].ToString();
                TempData.Keep("Deposit_Arguments");
                // The value is split on '#'. Part 0 is the deposit id, part 1 the business date
                // and part 3 the US ending float. For "5#d#x#100.00" the deposit id is 5 and
                // EndFloatAmt is 100.00. Part 2 is not read here.
                string[] arguments = depositArguments.Split('#');
                if (StringUtil.isNotBlank(depositArguments))
                {
                    // The arguments only fill gaps: the date only when none was given (MinValue),
                    // and the deposit id only when none was chosen above.
                    if (busDate == DateTime.MinValue)
                    {
                        busDate = StringUtil.ConvertToDateTime(arguments[1]);
                    }
                    if (depositIdToUse == 0)
                    {
                        depositIdToUse = StringUtil.ConvertToInt(arguments[0]);
                        
                    }
                }
                mvDepositDto.BusDt = busDate;
                // The chosen date and id are written back to the model and to mvDepositDto, so the
                // page and the MV_DEPOSIT entry show the same deposit.
                model.BusDt = StringUtil.DateToString(busDate);
                mvDepositDto.DepId = depositIdToUse;
                model.DepId = StringUtil.ConvertToInt(depositIdToUse.ToString());
                model.EndFloatAmt = (StringUtil.ConvertToDecimal(arguments[3].ToString()));
                drStats = "";
                status = "";
            }
            List<CashDrawerInqVO> cashDrawerInqVOList = new List<CashDrawerInqVO>();
            //Fetch Business Day
            MvBusinessDayDto mvBusinessDayDto = initiateControls(model);
            //Set Business Day Vos
            if (mvBusinessDayDto != null)
            {
                // bindgvforBusinessday turns the status codes into display text, so the list in
                // the map holds text rather than codes.
                cashDrawerInqVOList = _cashDrawerQueryService.searchByLocIdBusDtStatus(mvBusinessDayDto.BusDt, mvBusinessDayDto.LocId, drStats, depositIdToUse);
                model = bindgvforBusinessday(cashDrawerInqVOList, model);
            }
            // The reconcile id is never changed and goes to the reconciliation query as 0.
            decimal reconcileId = new decimal(0);
            if (mvBusinessDayDto != null)
            {
                //Populate current, future,  previous business day's Cash Flag Amount
                if (mvBusinessDayDto.BusDt != DateTime.MinValue)
                {
                    // If a later business day exists, its float amounts become this deposit's
                    // ending float. This replaces the values set by initiateControls or taken from
                    // the TempData arguments, and both float fields are added to the disabled
                    // properties.
                    List<MvBusinessDayDto> futureBizDayList = _cashDrawerQueryService.isFutureBusinessDayFound(mvBusinessDayDto.LocId.ToString(), mvBusinessDayDto.BusDt);
                    if (futureBizDayList != null && futureBizDayList.Count > 0)
                    {
                        mvBusinessDayDto.BusFlAmt = futureBizDayList[0].BusFlAmt;
                        mvDepositDto.EndFlAmtCad = futureBizDayList[0].BusFlAmt;
                        mvDepositDto.USEndFlAmt = futureBizDayList[0].UsBusFlAmt;
                        // Formatting with "0.00" and parsing again rounds to two decimals. For
                        // example, 12.346 becomes 12.35.
                        model.EndFloatAmt = StringUtil.ConvertToDecimal(mvDepositDto.USEndFlAmt.ToString("0.00"));
                        model.EndFloatAmtCAD = StringUtil.ConvertToDecimal(mvDepositDto.EndFlAmtCad.ToString("0.00"));
                        List<string> newBindProp = new List<string>();
                        if (StringUtil.isNotBlank(model.DisableProp))
                        {
                            // The existing comma-separated list is kept and extended. For example,
                            // "ServiseLoc,DepositDt" becomes ServiseLoc, DepositDt, EndFloatAmt,
                            // EndFloatAmtCAD.
                            string[] existingDisableArray = model.DisableProp.Split(',');
                            foreach (string value in existingDisableArray)
                            {
                                newBindProp.Add(value);
                            }
                        }
                        newBindProp.Add("EndFloatAmt");
                        newBindProp.Add("EndFloatAmtCAD");
                        model.setDisableProp(newBindProp);
                    }
                    else
                    {
                        // With no later business day, both float amounts are set to zero. The
                        // disabled list is rebuilt from the existing entries alone, so the float
                        // fields stay editable unless initiateControls had already disabled them.
                        mvBusinessDayDto.BusFlAmt = 0.00M;
                        model.EndFloatAmt = StringUtil.ConvertToDecimal("0.00");
                        model.EndFloatAmtCAD = StringUtil.ConvertToDecimal("0.00");
                        mvDepositDto.EndFlAmtCad = StringUtil.ConvertToDecimal(model.EndFloatAmtCAD);
                        mvDepositDto.USEndFlAmt = StringUtil.ConvertToDecimal(model.EndFloatAmt);
                        List<string> newBindProp = new List<string>();
                        if (StringUtil.isNotBlank(model.DisableProp))
                        {
                            string[] existingDisableArray = model.DisableProp.Split(',');
                            foreach (string value in existingDisableArray)
                            {
                                newBindProp.Add(value);
                            }
                        }
                        model.setDisableProp(newBindProp);
                    }
                    // Loads the reconciliations for the location and date. depositPayTypeList
                    // limits which pay types are included. The result is stored now and stored
                    // again near the end, after every row has been marked selected.
                    reconcileCashDrawerMainList = _cashDrawerQueryService.searchByTxnTypeStatInd(
                        "R", "R",
                        model.hfLocId, mvBusinessDayDto.BusDt, depositPayTypeList, mvDepositPayTypeDtos, reconcileId, depositIdToUse, webContext.ToSessionContext());
                    
                    map.put("RECONCILEVOLIST", reconcileCashDrawerMainList);
                }


                // Holds the cheque pay type codes. They are passed in the same position as the
                // card pay type codes in the second getPayTypeDetails call.
                string jointRecIds = StringUtil.getCommaSeparatedStringFromArray(Constants.ChequeCheckDetails.ToArray());
                string reconIds = "";
                // The reconcile ids are joined into one string for the queries, then split on
                // commas again in the report loop. For example, rows with ids 7 and 9 give "7,9".
                if (reconcileCashDrawerMainList != null && reconcileCashDrawerMainList.Count > 0)
                {
                    int[] reconcileIdArray = new int[reconcileCashDrawerMainList.Count];
                    int j = 0;
                    foreach (ReconcileCashDrawerVO cdr in reconcileCashDrawerMainList)
                    {
                        reconcileIdArray[j++] = cdr.ReconcileId;
                    }
                    reconIds = StringUtil.getCommaSeparatedStringFromArray(reconcileIdArray);
                }
                else
                {
                    reconIds = "";
                }

                List<CheckDetailVO> cheqList = _cashDrawerQueryService.getPayTypeDetails(0, model.hfLocId, mvBusinessDayDto.BusDt, status, jointRecIds, reconIds, depId);
                map.put("CHECK_DETAILS", cheqList);

                List<CheckDetailVO> UicCheqList = new List<CheckDetailVO>();
                List<CheckDetailVO> UicEftList = new List<CheckDetailVO>();
                List<CheckDetailVO> CicEftList = new List<CheckDetailVO>();
                List<CheckDetailVO> CicCheqList = new List<CheckDetailVO>();
                // The cheque details are split into four lists, matching pay types without regard
                // to case. UICHQ and UICEF go to the UIC cheque list, CICHQ and CICEF to the CIC
                // cheque list, and UIEFT and CIEFT each to their own EFT list.
                if (cheqList != null)
                {
                    UicCheqList = cheqList.Where(a => StringUtil.equalsIgnoreCaseOr(a.PayType, "UICHQ", "UICEF")).ToList();
                    CicCheqList = cheqList.Where(a => StringUtil.equalsIgnoreCaseOr(a.PayType, "CICHQ", "CICEF")).ToList();
                    UicEftList = cheqList.Where(a => StringUtil.equalsIgnoreCaseOr(a.PayType, "UIEFT")).ToList();
                    CicEftList = cheqList.Where(a => StringUtil.equalsIgnoreCaseOr(a.PayType, "CIEFT")).ToList();
                }


                string jointEnumValueCash = StringUtil.getCommaSeparatedStringFromArray("UICSH", "CICSH");
                string jointEnumValueOtherPayment = StringUtil.getCommaSeparatedStringFromArray("ACH");
                string jointEnumValueCcEft = StringUtil.getCommaSeparatedStringFromArray("UICRD", "UIECH");
                // Card details come from the same query as cheque details, filtered to pay types
                // UICRD and UIECH.
                List<CheckDetailVO> creditCardPaymentTypeList = _cashDrawerQueryService.getPayTypeDetails(0, model.hfLocId, mvBusinessDayDto.BusDt, status, jointEnumValueCcEft, reconIds, depId);


                map.put("CREDIT_CARD_DETAILS", creditCardPaymentTypeList);






                // isCheckDetail is passed by ref to the report builders and is never reset between
                // reconcile ids. Once one report finds cheque details, the flag stays true for the
                // rest of the loop.
                bool isCheckDetail = false;
                List<string> reportPathList = new List<string>();
                List<CdPayTypeDto> cdPayTypeDtos = _CodeTableQueryService.getPayTypeDtos(webContext.ToSessionContext());
                if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "ADJUST_DISCARD_DEPOSIT") == false)
                {
                    // Split always returns at least one element. With no reconciliations, reconIds
                    // is "" and the loop still runs once, with receId 0 from the isNotBlank check.
                    if (reconIds.Split(',').Length > 0)
                    {
                        for (int i = 0; i < reconIds.Split(',').Length; i++)
                        {
                            int receId = StringUtil.isNotBlank(reconIds) ? StringUtil.ConvertToInt(reconIds.Split(',')[i]) : 0;
                            // The drawer id for the report comes from the reconciliation record,
                            // or stays 0 if none is found.
                            MvCdReconDto mvCdReconDto = _cashDrawerQueryService.getMvCdReconDto(receId);
                            int cashDrId = 0;
                            if (mvCdReconDto != null)
                            {
                                cashDrId = mvCdReconDto.CashDrId;
                            }
                            // The cheque details report is built once for each reconcile id from
                            // the same four lists, so several reconciliations give several report
                            // files. Each file differs only in cashDrId.
                            if ((UicCheqList.Count > 0 || CicCheqList.Count > 0 || UicEftList.Count > 0 || CicEftList.Count > 0))
                            {
                                string chequeDetailsReport = "";
                                chequeDetailsReport = _EntGenerateReport.generateChequeDetailsReport(CicCheqList, UicCheqList, CicEftList, UicEftList, model.DepId, cashDrId, ref isCheckDetail, AppResources.lblcheckdetail, webContext.ToSessionContext(), true);
                                reportPathList.Add(chequeDetailsReport);

                            }

                            bool isUicPathFound = false;
                            string uicFilePath = "";
                            bool isUicEftPathFound = false;
                            bool isUicCheqPathFound = false;
                            string uicCheqPathReport = "";

                            // The card pay-to-bank report is built only when a cheque list or the
                            // UIC EFT list has rows. The CIC EFT list is still passed, but it does
                            // not trigger the report by itself.
                            if ((UicCheqList.Count > 0 || CicCheqList.Count > 0 || UicEftList.Count > 0))
                            {
                                uicCheqPathReport = _EntGenerateReport.GenerateCCPayToBankReport(ref isUicCheqPathFound, cdPayTypeDtos, UicCheqList, CicCheqList, CicEftList, UicEftList, model.DepId, cashDrId, webContext.ToSessionContext(), true);
                                reportPathList.Add(uicCheqPathReport);
                            }
                            // Of these flags, only isUicCheqPathFound and isCheckDetail can be set
                            // by the calls above. The other two keep their starting value of
                            // false.
                            if (isUicPathFound | isUicEftPathFound | isUicCheqPathFound | isCheckDetail)
                            {
                                model.hfIsCheckDetails = true;

                            }

                            reportPathList.Add(uicFilePath);
                            // The analysis report is added only when a configured pay type is in
                            // Constants.CheckDetails and a cheque details report found data. It is
                            // keyed by the deposit id, and its REPORT entry holds a list of file
                            // paths.
                            if (cdPayTypeDtos.Count(a => Constants.CheckDetails.Any(b => a.PayType == b)) > 0 && isCheckDetail == true)
                            {
                                decimal depstId = StringUtil.ConvertToDecimal(model.DepId);
                                WelvidexDecimalHashMap map1 = _EntGenerateReport.GenerateAnalysisReport(depstId, DateTime.MinValue, 1, true, false);
                                List<string> analysisReport = map1.get(CommandConstants.REPORT) as List<string>;

                                reportPathList.AddRange(analysisReport);
                            }
                        }
                        // Every collected report is merged into one PDF. Its name is
                        // "CheckCashDetails_", the deposit id, and a timestamp down to
                        // milliseconds, passed through getReportFileName with the PDF suffix and
                        // the user id. The merged path is stored so the page can link to it.
                        string strReportDateAndTime1 = DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");
                        string generatedFilePath1 = "CheckCashDetails_" + model.DepId.ToString() + "_" + strReportDateAndTime1;
                        generatedFilePath1 = Constants.AppUtil.getReportFileName(generatedFilePath1, Constants.CredentialFileSuffix.PDF, webContext.UserId);
                        model.hfCheckDetailFilePath = Constants.AppUtil.mergePdfFiles(reportPathList, Constants.IrpSettings.MergeFilePath, generatedFilePath1);
                    }
                }
                else
                {
                    // In adjust/discard mode, reports are built only for an existing deposit
                    // (DepId above 0), and the drawer id is always 0. Whether a report is built
                    // depends on the configured pay types, not on whether the cheque lists have
                    // rows.
                    if (model.DepId > 0)
                    {
                        if (cdPayTypeDtos.Count(a => Constants.CheckDetails.Any(b => a.PayType == b)) > 0)
                        {
                            string chequeDetailsReport = _EntGenerateReport.generateChequeDetailsReport(CicCheqList, UicCheqList, CicEftList, UicEftList, model.DepId, 0, ref isCheckDetail, AppResources.lblcheckdetail, webContext.ToSessionContext(), true);
                            reportPathList.Add(chequeDetailsReport);
                        }

                        string uicEftFilePath = "";
                        bool isUicEftPathFound = false;
                        bool isUicPathFound = false;
                        string uicFilePath = "";
                        bool isUicCheqPathFound = false;
                        string uicCheqPathReport = "";

                        if (cdPayTypeDtos.Count(a => Constants.CreditCardDetails.Any(b => a.PayType == b)) > 0)
                        {
                            uicCheqPathReport = _EntGenerateReport.GenerateCCPayToBankReport(ref isUicCheqPathFound, cdPayTypeDtos, UicCheqList, CicCheqList, CicEftList, UicEftList, model.DepId, 0, webContext.ToSessionContext(), true);
                            reportPathList.Add(uicCheqPathReport);
                        }
                        reportPathList.Add(uicEftFilePath);
                        if (isUicPathFound | isUicEftPathFound | isUicCheqPathFound | isCheckDetail)
                        {
                            model.hfIsCheckDetails = true;

                        }
                        reportPathList.Add(uicFilePath);
                        string strReportDateAndTime = DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");
                        string generatedFilePath = "CheckCashDetails_" + model.DepId.ToString() + "_" + strReportDateAndTime;
                        generatedFilePath = Constants.AppUtil.getReportFileName(generatedFilePath, Constants.CredentialFileSuffix.PDF, webContext.UserId);
                        model.hfCheckDetailFilePath = Constants.AppUtil.mergePdfFiles(reportPathList, Constants.IrpSettings.MergeFilePath, generatedFilePath);
                    }
                }
            }
            else
            {
                // With no business day, CHECK_DETAILS is stored as null and CREDIT_CARD_DETAILS is
                // not added to the map.
                map.put("CHECK_DETAILS", null);
            }

            // Every reconciliation found is marked selected before the list is returned.
            if (reconcileCashDrawerMainList != null && reconcileCashDrawerMainList.Count > 0)
            {
                foreach (ReconcileCashDrawerVO cont in reconcileCashDrawerMainList)
                {
                    cont.SelectedFlag = true;
                }
            }

            //Denominations
            if (depId > 0 && StringUtil.equalsIgnoreCase(webContext.IrpFunction, "ADJUST_DISCARD_DEPOSIT"))
            {
                // Denominations are loaded only when the depId argument is positive, not the
                // resolved deposit id. The CAD entry uses pay type CICSH and the USD entry uses
                // UICSH.
                List<MvDepoDenominationDto> cdnVos = _cashDrawerQueryService.getDenominationForAdjustDiscardDeposit(depId, "CICSH");
                List<DenominationVo> dnoVos = _cashDrawerQueryService.convertFromMvDepositDenToDenomination(cdnVos);
                List<MvDepoDenominationDto> cdnVosForUs = _cashDrawerQueryService.getDenominationForAdjustDiscardDeposit(depId, "UICSH");
                List<DenominationVo> dnoVosForUs = _cashDrawerQueryService.convertFromMvDepositDenToDenomination(cdnVosForUs);
                map.put("DENOMINATIONS_CAD", dnoVos);
                map.put("DENOMINATIONS_USD", dnoVosForUs);
            }
            //Calculate toals amounts
            calcTotAmounts(mvDepositPayTypeDtos, reconcileCashDrawerMainList);




            //Update last..same if block is presented earlier
            map.put("RECONCILEVOLIST", reconcileCashDrawerMainList);
            // RECONCILEVOLIST is stored here whether or not the query above ran, so the key is
            // always present, as an empty list if nothing was found.
            map.put("MV_DEPOSIT", mvDepositDto);
            map.put("MV_BUSINESS_DAY", mvBusinessDayDto);

            // Copies the US reconciled totals posted with the form onto the matching pay type
            // DTOs. Rows match on currency type and pay type, only the first reconciliation's
            // payment list is read, and when several rows match, the last one wins.
            if (model.ReconcileCashDrawerVOList != null && model.ReconcileCashDrawerVOList[0].PaymentList != null && model.ReconcileCashDrawerVOList[0].PaymentList.Count > 0 && mvDepositPayTypeDtos != null && mvDepositPayTypeDtos.Count > 0)
            {
                for (int i = 0; i < mvDepositPayTypeDtos.Count; i++)
                {
                    for (int j = 0; j < model.ReconcileCashDrawerVOList[0].PaymentList.Count; j++)
                    {
                        if (mvDepositPayTypeDtos[i].CurrType == model.ReconcileCashDrawerVOList[0].PaymentList[j].CurrType &&
                            mvDepositPayTypeDtos[i].PayType == model.ReconcileCashDrawerVOList[0].PaymentList[j].PayType)
                        {
                            mvDepositPayTypeDtos[i].TotalReconAmtUsd = model.ReconcileCashDrawerVOList[0].PaymentList[j].TotAmtUsd;
                        }
                    }
                }
            }
            // US deposit totals posted with the form match on pay type only, and a missing
            // TotalAmt becomes 0.
            if (model.ActualDepositByPaymentTypeUs != null && model.ActualDepositByPaymentTypeUs.Count > 0 && mvDepositPayTypeDtos != null && mvDepositPayTypeDtos.Count > 0)
            {
                for (int i = 0; i < mvDepositPayTypeDtos.Count; i++)
                {
                    for (int j = 0; j < model.ActualDepositByPaymentTypeUs.Count; j++)
                    {
                        if (mvDepositPayTypeDtos[i].PayType == model.ActualDepositByPaymentTypeUs[j].payType)
                        {
                            mvDepositPayTypeDtos[i].TotalDepositAmtUsd = model.ActualDepositByPaymentTypeUs[j].TotalAmt.HasValue ? Convert.ToDecimal(model.ActualDepositByPaymentTypeUs[j].TotalAmt) : 0;
                        }
                    }
                }
            }

            // The same copy as above for the CAD reconciled totals. It takes TotAmt where the US
            // copy takes TotAmtUsd.
            if (model.ReconcileCashDrawerVOListForCa != null && model.ReconcileCashDrawerVOListForCa[0].PaymentList != null && model.ReconcileCashDrawerVOListForCa[0].PaymentList.Count > 0 && mvDepositPayTypeDtos != null && mvDepositPayTypeDtos.Count > 0)
            {
                for (int i = 0; i < mvDepositPayTypeDtos.Count; i++)
                {
                    for (int j = 0; j < model.ReconcileCashDrawerVOListForCa[0].PaymentList.Count; j++)
                    {
                        if (mvDepositPayTypeDtos[i].CurrType == model.ReconcileCashDrawerVOListForCa[0].PaymentList[j].CurrType &&
                            mvDepositPayTypeDtos[i].PayType == model.ReconcileCashDrawerVOListForCa[0].PaymentList[j].PayType)
                        {
                            mvDepositPayTypeDtos[i].TotalReconAmtCad = model.ReconcileCashDrawerVOListForCa[0].PaymentList[j].TotAmt;
                        }
                    }
                }
            }
            // CAD deposit totals match on pay type only, and a missing TotalAmt becomes 0.
            if (model.ActualDepositByPaymentTypeCa != null && model.ActualDepositByPaymentTypeCa.Count > 0 && mvDepositPayTypeDtos != null && mvDepositPayTypeDtos.Count > 0)
            {
                for (int i = 0; i < mvDepositPayTypeDtos.Count; i++)
                {
                    for (int j = 0; j < model.ActualDepositByPaymentTypeCa.Count; j++)
                    {
                        if (mvDepositPayTypeDtos[i].PayType == model.ActualDepositByPaymentTypeCa[j].payType)
                        {
                            mvDepositPayTypeDtos[i].TotalDepositAmtCad = model.ActualDepositByPaymentTypeCa[j].TotalAmt.HasValue ? Convert.ToDecimal(model.ActualDepositByPaymentTypeCa[j].TotalAmt) : 0;
                        }
                    }
                }
            }


            // The pay type DTOs are stored after the posted totals have been copied onto them.
            map.put("MV_DEPOSIT_PAY_TYPE_DTOS", mvDepositPayTypeDtos);

            map.put("CASH_DRAWER_LIST", cashDrawerInqVOList);
            return map;
        }
        /// <summary>
        /// Fills two caller-owned lists from the configured pay types, skipping any type whose
        /// SkipBankDepositF is "Y" in any case. Escrow types are also dropped unless
        /// Constants.AllowEscrowPayTypes is set. Both lists get one entry for each kept type, in
        /// the same order. For example, types A (flag Y) and B (flag N) give one entry, for B, in
        /// each list.
        /// </summary>
        private void populateDepositPayTypeList(List<DepositCashDrawerVO> depositPayTypeList, List<MvDepositPayTypeDto> mvDepositPayTypeDtos)
        {
            List<CdPayTypeDto> skipBankPayTypeList = _CodeTableQueryService.getPayTypeDtos(webContext.ToSessionContext());
            if (Constants.AllowEscrowPayTypes == false)
            {
                skipBankPayTypeList = RemoveEscrowPayTypes(skipBankPayTypeList);
            }
            foreach (CdPayTypeDto cdPayTypeDto in skipBankPayTypeList)
            {
                if (StringUtil.equalsIgnoreCase(cdPayTypeDto.SkipBankDepositF, "Y") == false)
                {
                    DepositCashDrawerVO depositCashDrawerVO = new DepositCashDrawerVO();
                    depositCashDrawerVO.PayType = cdPayTypeDto.PayType;
                    depositCashDrawerVO.PayTypeDesc = cdPayTypeDto.PayTypeDesc;
                    depositCashDrawerVO.Priority_order = cdPayTypeDto.Priority_Order;
                    depositPayTypeList.Add(depositCashDrawerVO);
                    MvDepositPayTypeDto depPayType = new MvDepositPayTypeDto();
                    depPayType.PayType = cdPayTypeDto.PayType;
                    depPayType.CurrType = cdPayTypeDto.CurrencyType;
                    mvDepositPayTypeDtos.Add(depPayType);
                }
            }
        }

        /// <summary>
        /// Finds the business day for the location and date, allowing statuses O, P or C, and uses
        /// the first match. It sets the float amounts and replaces the model's disabled properties.
        /// Any errors go into ModelState, and null is returned when nothing matches.
        /// </summary>
        private MvBusinessDayDto initiateControls(CashDrawerDepositVM model)
        {
            AppErrors errors = new AppErrors();
            MvBusinessDayDto mvBusinessDayDto = null;
            string serviceLocId = StringUtil.isBlank(model.hfLocId) ? webContext.LocId : model.hfLocId;
            List<MvBusinessDayDto> mvBusinessDayDtos = _businessDayQueryService.fetchBusinessDay(serviceLocId, StringUtil.ConvertToDateTime(model.BusDt), "O", "P", "C");
            if (mvBusinessDayDtos != null && mvBusinessDayDtos.Count > 0)
            {
                mvBusinessDayDto = new MvBusinessDayDto();
                mvBusinessDayDto = mvBusinessDayDtos[0];
                // A blank date is filled from the business day found. Only in that case is the
                // check that all cash drawers are reconciled run.
                if (StringUtil.isBlank(model.BusDt))
                {
                    model.BusDt = StringUtil.DateToString(mvBusinessDayDto.BusDt);
                    errors.addAppErrors(_cashDrawerQueryService.ValidateForAllCashDrawerReconciled(mvBusinessDayDto.BusDt, serviceLocId, webContext.ToSessionContext()));
                }
                // The CAD float is set only in a Canadian jurisdiction. Elsewhere EndFloatAmtCAD
                // keeps its posted value.
                model.EndFloatAmt = mvBusinessDayDto.UsBusFlAmt;
                if (Constants.IsCanadianJurisdiction) model.EndFloatAmtCAD = mvBusinessDayDto.BusFlAmt;
                // This list replaces any disabled properties already on the model. The location
                // field is always disabled.
                List<string> unBindProps = new List<string>();
                unBindProps.Add("ServiseLoc");
                if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "ADJUST_DISCARD_DEPOSIT") == false)
                {
                    if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "CASH_DR_DEPOSIT"))
                    {
                        unBindProps.Add("DepositDt");
                    }
                    // Outside adjust/discard mode, a float already above zero locks both float
                    // fields. Adjust/discard mode always locks the floats and both dates.
                    if (model.EndFloatAmt > 0)
                    {
                        unBindProps.Add("EndFloatAmt");
                        unBindProps.Add("EndFloatAmtCAD");
                    }
                }
                else
                {
                    unBindProps.Add("EndFloatAmt");
                    unBindProps.Add("EndFloatAmtCAD");
                    unBindProps.Add("BusDt");
                    unBindProps.Add("DepositDt");
                }
                // When cash is not allowed, the US float is locked as well. The name can then
                // appear twice in the list.
                if (Constants.isCashAllowed == false)
                {
                    unBindProps.Add("EndFloatAmt");
                }
                model.setDisableProp(unBindProps);
            }
            else
            {
                // This error message is built from the date and the location text on the model.
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH29", model.BusDt, model.ServiseLoc));
            }
            if (Constants.AppUtil.extractErrors(errors) != null)
            {
                _CoreUtil.setModelErrors(errors, ModelState);
            }
            return mvBusinessDayDto;
        }

        /// <summary>
        /// Changes the drawer rows in place and attaches them to the model. For a drawer whose
        /// trimmed status is "C", the last update time is shown as its reconcile date. Each status
        /// code is then replaced by its display text from Constants.CashDrStatus. The "C" check
        /// must come before the replacement, because the code is no longer there afterwards.
        /// </summary>
        protected CashDrawerDepositVM bindgvforBusinessday(List<CashDrawerInqVO> cashDrawerInqVOList, CashDrawerDepositVM model)
        {
            for (int i = 0; i < cashDrawerInqVOList.Count; i++)
            {
                if (cashDrawerInqVOList[i].DrStat.Trim() == "C")
                {
                    cashDrawerInqVOList[i].ReconcileDate = StringUtil.DateToString(cashDrawerInqVOList[i].LastUpdTs);
                }
                cashDrawerInqVOList[i].DrStat = Constants.CashDrStatus[cashDrawerInqVOList[i].DrStat.Trim()];
            }
            model.cashDrawerInqVOList = (cashDrawerInqVOList);
            return model;
        }

        #endregion

    }
}
