/*
 * Handles the posted deposit page for a cash drawer business day, plus the step back to the
 * deposit entry page. The proceed action loads the business day, deposit and pay-type records
 * through searchRecordsForDeposite and copies the submitted amounts onto them. It then saves
 * through the cash drawer command service. For any button except discard, it builds and merges the
 * PDF deposit reports and delivers them by the chosen electronic delivery type. It then either
 * shows the view again with errors or updates the business day status and redirects. The back
 * action and getActualDepositUs rebuild data from the same CashDrawerDepositVM that the page
 * posts.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using EntServiceLayer.Standard.Service.IQuery;
using EntServiceLayer.Standard.Service.ICommand;
using EntServiceLayer.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using Utility.Standard.Dto.Enterprise;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Resources;
using Serilog;
using Utility.Core.MVC;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.ICommand;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Models.CashDrawer;
using Utility.Core.Models.Payment;
namespace EntMvc.Core.Controllers
{
    public partial class CashDrawerController : BaseController
    {
        /// <summary>
        /// Runs in a fixed order: read the form, load records, copy amounts onto them, save, build
        /// reports, deliver them, then decide between re-display and redirect. Errors from every
        /// step gather in the one appErrors instance, and that instance decides the outcome at the
        /// end.
        /// </summary>
        public ActionResult DepositCashDrawerView_Proceed(CashDrawerDepositVM model, IFormCollection incommingFormCollection)

        {
            logger.info("Entering DepositCashDrawerView_Proceed()");
            AppErrors appErrors = new AppErrors();

            // A missing comments block becomes an empty list, so the save calls always get a
            // non-null comment collection.
            List<CommentDtoVO> colDtoVO = model.CommentsVM1 != null ? model.CommentsVM1.getCommentList() : new List<CommentDtoVO>();

            decimal endFloatAmt = StringUtil.ConvertToDecimal(model.EndFloatAmt);
            // Stays 0.00 outside the Canadian jurisdiction, so the deposit's CAD end float is
            // saved as zero there.
            decimal endFloatAmtCAD = 0.00m;
            if (Constants.IsCanadianJurisdiction)
            {
                endFloatAmtCAD = StringUtil.ConvertToDecimal(model.EndFloatAmtCAD);
            }
            // A deposit id of 0 loads the records for the business date alone. Each cast below
            // expects the map to hold that exact type under its key, and a different type throws
            // InvalidCastException.
            WelvidexMap welvidexMap = searchRecordsForDeposite(StringUtil.ConvertToDateTime(model.BusDt), 0, appErrors, model);
            var mvBusinessDayDto = (MvBusinessDayDto)welvidexMap.get("MV_BUSINESS_DAY");
            var mvDepositDto = (MvDepositDto)welvidexMap.get("MV_DEPOSIT");
            var mvDepositPayTypeDtos = (List<MvDepositPayTypeDto>)welvidexMap.get("MV_DEPOSIT_PAY_TYPE_DTOS");

            if (Constants.AllowEscrowPayTypes == false)
            {
                // Drops the listed escrow pay types with a case-insensitive match into a new list.
                // The save call in the else branch below re-reads the map and so gets the
                // unfiltered list.
                mvDepositPayTypeDtos = mvDepositPayTypeDtos.Where(x => !StringUtil.equalsIgnoreCaseOr(x.PayType, new String[] { "UIESCENT", "UIESCIRP", "UIESCIFT", "UIESCLPG", "UIESCPMT", "CIESCENT", "CIESCIRP", "CIESCIFT", "CIESCLPG", "CIESCPMT" })).Select(x => x).ToList();
            }
            List<ReconcileCashDrawerVO> reconcileCashDrawerVOList = model.ReconcileCashDrawerVOList;
            List<ReconcileCashDrawerVO> reconcileCashDrawerVOListForCa = new List<ReconcileCashDrawerVO>();
            ReconcileCashDrawerVO actualDepositCa = new ReconcileCashDrawerVO();
            // Both US structures come from the posted actual-deposit rows. They feed the two
            // copying loops below, one for deposit amounts and one for reconciled amounts.
            ReconcileCashDrawerVO actualDepositUs = getActualDepositUs(model);
            ReconcileCashDrawerVO totalReconcileCa = new ReconcileCashDrawerVO();
            ReconcileCashDrawerVO totalReconcileUs = getTotalDepositUs(model);

            mvDepositDto.DepositDt = StringUtil.ConvertToDateTime(model.DepositDt);
            mvDepositDto.EndFlAmtCad = endFloatAmtCAD;
            mvDepositDto.USEndFlAmt = endFloatAmt;
            // A blank hidden location id falls back to the session's location.
            mvDepositDto.LocId = StringUtil.isNotBlank(model.hfLocId) ? model.hfLocId : webContext.LocId;
            mvDepositDto.SabhrsAccountingDt = StringUtil.ConvertToDateTime(model.SABHRSAccountingDate);
            List<DenominationVo> listDenominationAmountVo = new List<DenominationVo>();
            // The null-conditional operator leaves this list null when the form posted no US
            // denominations, and that null is passed to the save call as is.
            List<DenominationVo> listDenominationAmountVoUs = model.denomination?.Select(a => a.ToDenominationVo()).ToList();


            if (Constants.IsCanadianJurisdiction)
            {
                // Only here does the CAD denomination list replace the empty list, so outside
                // Canada the save receives an empty CAD list, not null.
                listDenominationAmountVo = model.denominationCAD?.Select(a => a.ToDenominationVo()).ToList();
                reconcileCashDrawerVOListForCa = model.ReconcileCashDrawerVOListForCa;
                actualDepositCa = getActualDepositCa(model);
                totalReconcileCa = getActualDepositCa(model);


                foreach (ReconcileCashDrawerVO reconcileCashDrawerVOCa in reconcileCashDrawerVOListForCa)
                {
                    // Marks every posted Canadian reconcile row as selected, so all of them are
                    // included when the deposit is saved.
                    reconcileCashDrawerVOCa.SelectedFlag = true;
                }
            }

           
          
           


            foreach (MvDepositPayTypeDto mvDtDTOObj in mvDepositPayTypeDtos)
            {
                // Expects the posted Canadian actual-deposit rows to include a CICSH row. The
                // first such row's TotalAmt becomes the CAD deposit total of the CICSH pay-type
                // record.
                if (Constants.IsCanadianJurisdiction && mvDtDTOObj.PayType == "CICSH")
                {
                    mvDtDTOObj.TotalDepositAmtCad = StringUtil.ConvertToDecimal(model.ActualDepositByPaymentTypeCa.Where(a => a.payType.Equals("CICSH")).FirstOrDefault().TotalAmt);
                }
            }
            foreach (ReconcileCashDrawerVO reconcileCashDrawerVO in reconcileCashDrawerVOList)
            {
                // Every posted US reconcile row is flagged selected before it goes to
                // saveDepositCashDrawer.
                reconcileCashDrawerVO.SelectedFlag = true;
            }
            if (Constants.IsCanadianJurisdiction)
            {
                foreach (ReconcileCashDrawerVO reconcileCashDrawerVOCa in reconcileCashDrawerVOListForCa)
                {
                    reconcileCashDrawerVOCa.SelectedFlag = true;
                }
            }
            foreach (MvDepositPayTypeDto mvDtDTOObj in mvDepositPayTypeDtos)
            {

                // For non-CAD pay types, each matching row from the actual US deposit sets
                // TotalDepositAmtUsd. If several rows share a pay type, the last match wins.
                if (mvDtDTOObj.CurrType == "CAD")
                {
                    if (Constants.IsCanadianJurisdiction)
                    {
                        foreach (DepositCashDrawerVO deCaPayment in actualDepositCa.PaymentList)
                        {
                            if (mvDtDTOObj.PayType.Equals(deCaPayment.PayType))
                            {

                            }
                        }
                    }
                }
                else
                {
                    foreach (DepositCashDrawerVO deUsPayment in actualDepositUs.PaymentList)
                    {
                        if (mvDtDTOObj.PayType.Equals(deUsPayment.PayType))
                        {
                            const string UIICICSH = "UICSH";
                            if (mvDtDTOObj.PayType.Equals(UIICICSH))
                            {
                                mvDtDTOObj.TotalDepositAmtUsd = deUsPayment.TotAmtUsd;
                            }
                            else
                            {
                                mvDtDTOObj.TotalDepositAmtUsd = deUsPayment.TotAmtUsd;
                            }
                        }
                    }
                }
            }

            foreach (MvDepositPayTypeDto mvDtDTOObj in mvDepositPayTypeDtos)
            {

                // The same matching as above, but it fills TotalReconAmtUsd from the totals that
                // getTotalDepositUs builds from the model.
                if (mvDtDTOObj.CurrType == "CAD")
                {
                    if (Constants.IsCanadianJurisdiction)
                    {
                        foreach (DepositCashDrawerVO deCaPayment in totalReconcileCa.PaymentList)
                        {
                            if (mvDtDTOObj.PayType.Equals(deCaPayment.PayType))
                            {

                            }
                        }
                    }
                }
                else
                {
                    foreach (DepositCashDrawerVO deUsPayment in totalReconcileUs.PaymentList)
                    {
                        if (mvDtDTOObj.PayType.Equals(deUsPayment.PayType))
                        {
                            mvDtDTOObj.TotalReconAmtUsd = deUsPayment.TotAmtUsd;
                        }
                    }
                }
            }
            List<string> alReportContent = new List<string>();

            // Adjust or discard mode passes the possibly filtered pay-type list, the button name
            // and the deposit's existing DepId. The normal path saves the reconcile rows together
            // with the business day.
            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "ADJUST_DISCARD_DEPOSIT"))
            {
                appErrors.addAppErrors(_cashDrawerCommandService.saveAdjustDiscardDeposit(model.hfButtonName,
                   mvDepositPayTypeDtos, mvDepositDto, colDtoVO, mvDepositDto.DepId, false, listDenominationAmountVo, listDenominationAmountVoUs, webContext.ToSessionContext()));
            }
            else
            {
                // Read again from the map, so this is the list object the search returned, before
                // any escrow filtering.
                var DepositPayTypeDtos = (List<MvDepositPayTypeDto>)welvidexMap.get("MV_DEPOSIT_PAY_TYPE_DTOS");
                appErrors.addAppErrors(_cashDrawerCommandService.saveDepositCashDrawer(mvDepositDto, reconcileCashDrawerVOList, false,
                   webContext.UserId, colDtoVO, mvBusinessDayDto, DepositPayTypeDtos, listDenominationAmountVo, listDenominationAmountVoUs, webContext.ToSessionContext(), webContext.LocId));
            }
            // Takes whatever DepId mvDepositDto holds after the save, so the report search and
            // report names below use that id.
            model.DepId = mvDepositDto.DepId;
            // Reports and delivery are skipped when the posted button is discard.
            if (model.hfButtonName != AppResources.btnDiscard)
            {

                string elecDelErrMsg = string.Empty;

                if (model.ElecDelType.Equals("P"))
                {
                    // Print settings go on the shared report generator before any report is
                    // generated, so that generation uses them.
                    _EntGenerateReport.OutPutMode = EntGenerateReport.OUTPUT_PRINT;
                    _EntGenerateReport.ElectronicDeliveryType = model.ElecDelType;
                    _EntGenerateReport.ElectronicDeliveryDetails = model.ElecDelTypeValue;

                }
                List<CheckDetailVO> moneyOrderDetailList = new List<CheckDetailVO>();
                List<CheckDetailVO> personalChequeDetailsforUI = new List<CheckDetailVO>();
                List<CheckDetailVO> personalChequeDetailsforGV = new List<CheckDetailVO>();
                List<CheckDetailVO> personalChequeDetailsforEFT = new List<CheckDetailVO>();

                DateTime lastTranDate = StringUtil.ConvertToDateTime(model.BusDt);
                String slicedLastTranDate = string.Empty; ;

                // A second search, now with the saved deposit id, supplies the cheque and credit
                // card detail lists for this deposit.
                WelvidexMap logSearchRes = searchRecordsForDeposite(lastTranDate == DateTime.MinValue ? default(DateTime) : lastTranDate, mvDepositDto.DepId, appErrors, model);
                var chequeDetails = (List<CheckDetailVO>)logSearchRes.get("CHECK_DETAILS");

                if (chequeDetails != null)
                {
                    // Splits the cheque details into four lists by pay type. A null result leaves
                    // all four empty, and then no cheque report is added.
                    personalChequeDetailsforUI = chequeDetails.Where(a => StringUtil.equalsIgnoreCaseOr(a.PayType, new String[] { "UICHQ", "UICEF" })).ToList();
                    personalChequeDetailsforGV = chequeDetails.Where(a => StringUtil.equalsIgnoreCaseOr(a.PayType, new String[] { "CICHQ", "CICEF" })).ToList();
                    personalChequeDetailsforEFT = chequeDetails.Where(a => StringUtil.equalsIgnoreCaseOr(a.PayType, new String[] { "UIEFT" })).ToList();
                    moneyOrderDetailList = chequeDetails.Where(a => StringUtil.equalsIgnoreCaseOr(a.PayType, new String[] { "CIEFT" })).ToList();
                }

                List<string> filePathsToMerge = new List<string>();

                // The CAD deposit report is added before the USD one, and this order is the page
                // order of the merged PDF.
                if (Constants.IsCanadianJurisdiction)
                {
                    filePathsToMerge.Add(_EntGenerateReport.generateDepositForUSD(webContext.ToSessionContext(), StringUtil.ConvertToDateTime(model.BusDt), model.ServiseLoc, mvDepositDto.DepId, model.ElecDelType, model.Printer, appErrors, "CAD"));
                }
                filePathsToMerge.Add(_EntGenerateReport.generateDepositForUSD(webContext.ToSessionContext(), StringUtil.ConvertToDateTime(model.BusDt),
                    model.ServiseLoc, mvDepositDto.DepId, model.ElecDelType, model.Printer, appErrors, "USD"));



                if (model.ElecDelType.Equals("P"))
                {
                    elecDelErrMsg = _EntGenerateReport.Message;
                }

                List<CdPayTypeDto> payTypeDtos = _CodeTableQueryService.getPayTypeDtos(webContext.ToSessionContext());
                bool value = false;
                // A cheque details report is appended only when at least one of the four detail
                // lists has rows.
                if (moneyOrderDetailList.Count > 0 || personalChequeDetailsforGV.Count > 0 || personalChequeDetailsforUI.Count > 0 || personalChequeDetailsforEFT.Count > 0)
                {
                    filePathsToMerge.Add(_EntGenerateReport.generateChequeDetailsReport(personalChequeDetailsforGV, personalChequeDetailsforUI, moneyOrderDetailList, personalChequeDetailsforEFT, mvDepositDto.DepId, 0, ref value, AppResources.lblcheckdetail, webContext.ToSessionContext()));
                }


                bool reconSummaryInd = false;
                var reconResult = (List<CheckDetailVO>)logSearchRes.get("CREDIT_CARD_DETAILS");
                bool bCreditTypeIsExist = false;

                // True when any pay type from the code table appears in
                // Constants.CreditCardDetails.
                if (payTypeDtos.Count(a => Constants.CreditCardDetails.Any(b => a.PayType == b)) > 0)
                {
                    bCreditTypeIsExist = true;
                }

                if (model.ElecDelType.Equals("P"))
                {
                    // Keeps the first generator message already captured for print delivery, and
                    // only reads it again if that was blank.
                    if (StringUtil.trimToEmpty(elecDelErrMsg) == "")
                        elecDelErrMsg = _EntGenerateReport.Message;
                }

                var currentDate = DateTime.Now;
                // A timestamp down to milliseconds in the form MM.dd.yyyy.HH.mm.ss.fff keeps
                // repeated runs for the same deposit from reusing a file name.
                string dateForFile = currentDate.ToString("MM.dd.yyyy.HH.mm.ss.fff");

                var fileLocationPath = AppResources.lblDepositReport + "_" + mvDepositDto.DepId + "_" + dateForFile;
                fileLocationPath = Constants.AppUtil.getReportFileName(fileLocationPath, CredentialFileSuffix.PDF, webContext.UserId);

                // Holds the path of the merged PDF that mergePdfFiles returns. A blank or empty
                // value means no merged file, and then no delivery branch acts.
                slicedLastTranDate = Constants.AppUtil.mergePdfFiles(filePathsToMerge, Constants.IrpSettings.MergeFilePath, fileLocationPath, false);

                if (model.ElecDelType.Equals("D"))
                {
                    // For delivery type D, the report title and path go into the web context for
                    // the credential page to show.
                    if (StringUtil.isNotBlank(slicedLastTranDate))
                    {
                        var reportTitle = AppResources.lblDepositReport;
                        webContext.ReportTitle = reportTitle;
                        webContext.ReportPath = slicedLastTranDate;
                        webContext.DisplayPageInCredential = "D";
                    }
                }
                else if (model.ElecDelType.Equals("E"))
                {

                    // For delivery type E, the merged file is the only attachment. Errors from the
                    // email service join appErrors.
                    if (slicedLastTranDate != "")
                    {
                        var reportTitle = AppResources.lblDepositReport;
                        webContext.DisplayPageInCredential = "";
                        var stringarr = new List<string>();
                        stringarr.Add(slicedLastTranDate);
                        EmailVo emailVO = new EmailVo();
                        emailVO.Subject = AppResources.lblDepositReport;
                        string msg = Constants.EmailTemplateTxt.Template;
                        appErrors.addAppErrors(_CorrespondenceCommandService.sendEmailForAllApp(webContext.ToSessionContext(), "ENT", stringarr.ToList(), emailVO, model.ElecDelTypeValue, msg, "Email", null));
                    }
                }
                else if (model.ElecDelType.Equals("F"))
                {

                    if (slicedLastTranDate != "")
                    {
                        var result = false;
                        webContext.DisplayPageInCredential = "";
                        string faxNumber = model.ElecDelTypeValue;
                        // Splits the fax number into three parts, which are used only to build the
                        // failure message in the form first-second-third.
                        PhoneFaxForm phoneForm = new PhoneFaxForm(faxNumber);
                        var reportTitle = AppResources.lblDepositReport;
                        if (slicedLastTranDate.Trim().Length > 0)
                        {
                            // The fax is sent only when the trimmed path is non-empty. Otherwise
                            // result stays false and the failure message is added.
                            result = FaxSender.doFax(faxNumber, slicedLastTranDate);
                        }

                        if (result)
                        {
                            // On success, the GEN1261 application message is filled with the
                            // report title and the fax number.
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1261, new string[] { reportTitle, model.ElecDelTypeValue }));
                        }
                        else
                        {
                            // FAXING FAILED DUE TO UNEXPECTED CONDITION
                            appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1262), phoneForm.getFirstNum() + "-" + phoneForm.getSecNum() + "-" + phoneForm.getThrdNum())));
                        }
                    }
                }
                else if (model.ElecDelType.Equals("P"))
                {
                    // For print delivery, any generator message becomes an AppError. A message
                    // containing GEN1238 is added with the custom flag false, and all others with
                    // true.
                    if (elecDelErrMsg != "")
                    {
                        var cutomErrMsg = true;
                        if (elecDelErrMsg.Contains("GEN1238"))
                        {
                            cutomErrMsg = false;
                        }
                        appErrors.addAppError(new AppError(elecDelErrMsg, cutomErrMsg));
                    }
                }
            }

            // Clears the session's current data before either way out of the action.
            webContext.CurrentData = null;

            // The view is shown again only when there are errors and no messages. If both exist,
            // the success path runs.
            if (Constants.AppUtil.extractErrors(appErrors) != null && Constants.AppUtil.extractMessages(appErrors) == null)
            {
                SetErrors(appErrors);
                logger.info("Exiting DepositCashDrawerView_Proceed(), error: " + Constants.AppUtil.extractString(appErrors));
                return View("DepositCashDrawerView", model);
            }

            else
            {
                // Looks for drawers at this location and date that still have status O, H or R. If
                // any are found the business day becomes P, otherwise C.
                var dsInqCurrent = _cashDrawerQueryService.searchByLocIdBusDtStatus(mvBusinessDayDto.BusDt, mvBusinessDayDto.LocId, StringUtil.getCommaSeparatedStringFromArray("O", "H", "R"), 0);
                if (dsInqCurrent.Count > 0)
                {
                    mvBusinessDayDto.StatusInd = "P";

                }
                else
                {
                    mvBusinessDayDto.StatusInd = "C";


                }
                _businessDayCommandService.update(mvBusinessDayDto, webContext.ToSessionContext());
                // FM_571 is filled with the business date in Constants.DateFormat and the location
                // name. Copying it into webContext.AppErrors keeps it available after the
                // redirect.
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("FM_571", new string[] { mvBusinessDayDto.BusDt.ToString(Constants.DateFormat), mvBusinessDayDto.LocName }));
                webContext.AppErrors.AddAppErrors(appErrors);
                logger.info("Exiting DepositCashDrawerView_Proceed(), error: " + Constants.AppUtil.extractString(appErrors));
                return RedirectToAction("ProcessRequest", GeneralController.ControllerName, new { VIEW_MODE = "Default" });
            }
        }

        /// <summary>
        /// Rebuilds the deposit entry page from the posted model and returns the DepositCashDrawer
        /// view, not DepositCashDrawerView.
        /// </summary>
        public ActionResult DepositCashDrawerView_Back(CashDrawerDepositVM model, IFormCollection incommingFormCollection)
        {


            logger.info("Entering DepositCashDrawerView_Back()");
            // Clears ModelState so the view renders the values changed below, not the posted form
            // values.
            this.ModelState.Clear();
            decimal endFloatAmt = StringUtil.ConvertToDecimal(model.EndFloatAmt);
            decimal endFloatAmtCAD = 0.00m;
            if (Constants.IsCanadianJurisdiction)
            {
                endFloatAmtCAD = StringUtil.ConvertToDecimal(model.EndFloatAmtCAD);
            }
            string strStatus = StringUtil.getCommaSeparatedStringFromArray(new String[] { "O", "I", "H", "R", "C" });
            // A blank business date becomes DateTime.MinValue. Errors from this search go into a
            // throwaway AppErrors and are never shown.
            WelvidexMap welvidexMap = searchRecordsForDeposite(StringUtil.isBlank(model.BusDt) ? DateTime.MinValue : StringUtil.ConvertToDateTime(model.BusDt), 0, new AppErrors(), model);
            List<CashDrawerInqVO> resultSet = new List<CashDrawerInqVO>();
            MvBusinessDayDto mvBusinessDayDto = (MvBusinessDayDto)welvidexMap.get("MV_BUSINESS_DAY");
            // Uses a wider status set than the proceed action (O, I, H, R and C) and the model's
            // current DepId to fill the business day grid.
            resultSet = _cashDrawerQueryService.searchByLocIdBusDtStatus(mvBusinessDayDto.BusDt, mvBusinessDayDto.LocId, strStatus, model.DepId);

            bindgvforBusinessday(resultSet, model);
            // Formatting to "0.00" and converting back rounds to two places, so 12.345 becomes
            // 12.35.
            model.EndFloatAmt = StringUtil.ConvertToDecimal(endFloatAmt.ToString("0.00"));
            model.EndFloatAmtCAD = StringUtil.ConvertToDecimal(endFloatAmtCAD.ToString("0.00"));

            if (!StringUtil.equalsIgnoreCase(webContext.IrpFunction, "ADJUST_DISCARD_DEPOSIT"))
            {
                // Outside adjust or discard mode, the end float is added back onto the cash row.
                // For example, a UICSH total of 500 with an end float of 100 shows as 600. This
                // expects a UICSH row to be present.
                if (model.EndFloatAmt > 0)
                {
                    var valueForUS = model.ActualDepositByPaymentTypeUs.Where(a => a.payType.Equals("UICSH")).FirstOrDefault();
                    valueForUS.TotalAmt = valueForUS.TotalAmt + model.EndFloatAmt;
                }
                // The same addition for the CICSH row with the CAD end float, and only in the
                // Canadian jurisdiction.
                if (Constants.IsCanadianJurisdiction && model.EndFloatAmtCAD > 0)
                {
                    var valueForUS = model.ActualDepositByPaymentTypeCa.Where(a => a.payType.Equals("CICSH")).FirstOrDefault();
                    valueForUS.TotalAmt = valueForUS.TotalAmt + model.EndFloatAmtCAD;
                }


                model = setDisableForDepositPage(model);
            }
            // Puts the delivery value back into the field that matches the chosen type: email, fax
            // or printer.
            if (model.ElecDelType == "E")
            {
                model.EmailId = model.ElecDelTypeValue;
            }
            if (model.ElecDelType == "F")
            {
                model.FaxNo = model.ElecDelTypeValue;
            }
            if (model.ElecDelType == "P")
            {
                model.Printer = model.ElecDelTypeValue;
            }
            logger.info("Exiting DepositCashDrawerView_Back()");
            return View("DepositCashDrawer", model);
        }

        /// <summary>
        /// Builds an Actual Deposit summary with one DepositCashDrawerVO per posted US row, in the
        /// same order, with the amount converted to decimal. With no rows, PaymentList is empty and
        /// the copying loops above change nothing.
        /// </summary>
        private ReconcileCashDrawerVO getActualDepositUs(CashDrawerDepositVM model)
        {
            ReconcileCashDrawerVO actualDeposit = new ReconcileCashDrawerVO();
            actualDeposit.PayType = AppResources.lblActualDeposit;
            actualDeposit.PaymentList = new List<DepositCashDrawerVO>();

            for (int i = 0; i < model.ActualDepositByPaymentTypeUs.Count; i++)
            {
                DepositCashDrawerVO depositCashDrawerVO = new DepositCashDrawerVO();
                depositCashDrawerVO.PayType = model.ActualDepositByPaymentTypeUs[i].payType;
                depositCashDrawerVO.TotAmtUsd = StringUtil.ConvertToDecimal(model.ActualDepositByPaymentTypeUs[i].TotalAmt);

                actualDeposit.PaymentList.Add(depositCashDrawerVO);
            }
            return actualDeposit;
        }
    }
}
