/*
 * Builds and drives the cash drawer inquiry screen. populateData fills the view model from a
 * drawer record, a reconciliation record and a keyed map of precomputed amounts. It merges stored
 * system amounts into the report pay-type rows, splits them into CAD and USD tables ordered by
 * priority, and appends summary rows to each table. HandleCashDrawerInquiryView binds the posted
 * form and dispatches on the clicked button to handlers for going back, check details, reconcile
 * inquiry and the drawer report. The handlers recover the numeric drawer id from the composite
 * drawer-location CashDrawerId that populateData writes, and the check-detail and report handlers
 * then rebuild the details page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using EntServiceLayer.Standard.Service.IQuery;
using EntServiceLayer.Standard.Util;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Utility.Core.Interface;
using Utility.Core.MVC;
using Utility.Core.Models.CashDrawer;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Dto.Enterprise;
using static Utility.Standard.Resources.AppResources;
using Utility.Core.Util;
using Utility.Core.Models;
using Utility.Standard.Dto;
using static Utility.Standard.Util.Constants;
using CashDrawerInquiryVM = Utility.Core.Models.CashDrawer.CashDrawerInquiryVM;
using Utility.Core.Models.Comments;

namespace EntMvc.Core.Controllers
{
    public partial class CashDrawerController : BaseController
    {
        /// <summary>
        /// This method is to prepare CashDrawerInquiryPage with MvCashDrDto and MvCdReconDto by cashdrawerNumber and reconID.                
        /// </summary>
        /// <param name="mvCashDrDto"></param>
        /// <param name="mvCdReconDto"></param>
        /// <param name="welvidexMap"></param>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        private ActionResult populateData(MvCashDrDto? mvCashDrDto, MvCdReconDto mvCdReconDto
            , WelvidexMap welvidexMap, CashDrawerInquiryVM model )
        {
            // Totals start at zero; the float and withdrawal values are only replaced when a
            // reconciliation record is present.
            decimal withTotalCAD = 0.00M;
            decimal withTotalUSD=0.00M;
            decimal floatTotalCAD = 0.00M;
            decimal floatTotalUSD = 0.00M;
            decimal subTotalCADWithoutFloat = 0.00M;
            decimal subTotalUSDWithoutFloat = 0.00M;
            decimal grandTotalCAD = 0.00M;
            decimal grandTotalUSD = 0.00M;
            // Starts empty, so the filtering, merging and totalling below run over no rows when
            // the map's pay-type list is not loaded.
            List<MvCdReconPayTypeDto> reportCashDrawerMvCdReconPayTypeList = new List<MvCdReconPayTypeDto>();
            MvCdReconPayTypeDto? reportCashDrawerDto1 = null;
            MvCdReconPayTypeDto? reportCashDrawerDto2 = null;
            // The location is looked up once up front; its LocId forms the suffix of the composite
            // drawer id and its BankCodeReqF flag feeds the bank-code rule.
            CdLocationDto cdLocationDto=_CdLocationQueryService.getCdLocationDto(mvCashDrDto.LocId);
            try
            {
                if (mvCashDrDto != null)
                {
                    // Composite id in the form drawer-location, e.g. drawer 12 at location 5 gives
                    // "12-5"; every button handler below splits on '-' and takes element 0 to get
                    // 12 back, so they rely on the drawer part coming first.
                    model.CashDrawerId = mvCashDrDto.CashDrId + "-" + cdLocationDto.LocId;
                    model.ServiseLoc = _CdLocationQueryService.getCdLocationDto(mvCashDrDto.LocId).LocName;
                    model.CashDrawerUserId = mvCashDrDto.UserId.Trim().ToUpper();
                    // Maps the drawer status code to its display text through the CashDrStatus
                    // lookup; "O" is the code this method treats as an open drawer.
                    model.Status = CashDrStatus[mvCashDrDto.DrStat];
                    model.BusDt = mvCashDrDto.BusDt;
                    // The returned value is later split on '#' in CashDrawerInquiry_CheckDetails,
                    // and only its first part is used as the report path.
                    model.hfCheckDetailFilePath = chequeDetailsFilePath(mvCashDrDto.CashDrId);

                    // Bank code entry is required when the location demands it ("Y") or the user's
                    // role is one of the comma-separated collection roles, but never while the
                    // drawer is open (status "O").
                    model.hfBankCodeReqF = ((cdLocationDto.BankCodeReqF == "Y" 
                        || StringUtil.equalsIgnoreCaseOr(webContext.Role, UtilSettings.CollectionRoles.Split(','))) 
                        && mvCashDrDto.DrStat != "O");
                }

                if (mvCdReconDto != null)
                {
                    // Withdrawal amounts are cast straight from the map, whereas a missing float
                    // entry below is read as zero.
                    withTotalCAD = (decimal)welvidexMap.get("WITH_AMT_CAD");
                    // The general Withdrawal and Float fields carry the USD figures.
                    model.Withdrawal = withTotalUSD = (decimal)welvidexMap.get("WITH_AMT_USD");
                    floatTotalCAD = welvidexMap.get("FLAOTAMT_CAD") == null ? decimal.Zero : (decimal)welvidexMap.get("FLAOTAMT_CAD");
                    model.Float = floatTotalUSD = welvidexMap.get("FLAOTAMT_USD") == null ? decimal.Zero : (decimal)welvidexMap.get("FLAOTAMT_USD");
                    // The CAD fields reach the model only in a Canadian jurisdiction, yet
                    // withTotalCAD and floatTotalCAD still feed the CAD table rows built below
                    // either way.
                    if (IsCanadianJurisdiction)
                    {
                        model.WithdrawalCAD = withTotalCAD;
                        model.FloatCAD = floatTotalCAD;
                    }
                    // The report rows come from the map, not the database; for matching non-cash
                    // pay types their amounts are overwritten below with the database values.
                    reportCashDrawerMvCdReconPayTypeList = (List<MvCdReconPayTypeDto>)welvidexMap.get("MV_CD_RECON_PAY_TYPE");
                }
                //Load cashdrawer PayTypes from DB
                var cashDrawerMvCdReconPayTypeList = _cashDrawerQueryService.getMvCdReconPayTypeDtos(mvCdReconDto.ReconId, mvCashDrDto.DrStat);
                //remove escrow pay types when AllowEscrowPayTypes == false
                if (!Constants.AllowEscrowPayTypes)
                {
                    // Drops the listed escrow pay-type codes, compared without regard to case,
                    // before any merging or totalling, so they add nothing to either currency's
                    // total.
                    reportCashDrawerMvCdReconPayTypeList = reportCashDrawerMvCdReconPayTypeList
                       .Where(x => !StringUtil.equalsIgnoreCaseOr(x.PayType, "UIESCENT", "UIESCIRP", "UIESCIFT", "UIESCLPG", "UIESCPMT", "CIESCENT", "CIESCIRP", "CIESCIFT", "CIESCLPG", "CIESCPMT")).Select(x => x).ToList();
                }
                // For each report row other than the cash types UICSH and CICSH, copies TotSysAmt
                // from the database row with the same pay type (case-sensitive match). If several
                // database rows match, the last one wins; unmatched rows keep their map amount,
                // and cash rows always keep the amount from the map.
                for (int i = 0; i < reportCashDrawerMvCdReconPayTypeList.Count; i++)
                {
                    if (!StringUtil.equalsIgnoreCaseOr(reportCashDrawerMvCdReconPayTypeList[i].PayType, "UICSH", "CICSH"))
                    {
                        for (int j = 0; j < cashDrawerMvCdReconPayTypeList.Count; j++)
                        {
                            if (cashDrawerMvCdReconPayTypeList[j].PayType == reportCashDrawerMvCdReconPayTypeList[i].PayType)
                            {
                                reportCashDrawerMvCdReconPayTypeList[i].TotSysAmt = cashDrawerMvCdReconPayTypeList[j].TotSysAmt;
                            }
                        }
                    }
                }

                var reportCashDrawerDtos1 = new List<MvCdReconPayTypeDto>();

                foreach (var item in reportCashDrawerMvCdReconPayTypeList)
                {
                    // Removes the listed pay-type codes (exact, case-sensitive comparison) from
                    // the displayed tables and so from the subtotals.
                    if (item.PayType != "CIOSC" && item.PayType != "UIOSC" && item.PayType != "CIOPR"
                       && item.PayType != "UIOPR" && item.PayType != "CIISC" && item.PayType != "UIISC"
                       && item.PayType != "CIIPR" && item.PayType != "CIIPR" && item.PayType != "UIIPR"
                       && item.PayType != "UIIPR")
                    {
                        reportCashDrawerDtos1.Add(item);
                    }
                }

                // Rows are split by currency and sorted by Priority_Order; a row whose
                // CurrencyType is neither "CAD" nor "USD" appears in neither table and adds to
                // neither total.
                var rcCAD = reportCashDrawerDtos1.Where(a => a.CurrencyType == "CAD").OrderBy(a => a.Priority_Order).ToList();
                var reportCashDrawerDtosUSD = reportCashDrawerDtos1.Where(a => a.CurrencyType == "USD").OrderBy(a => a.Priority_Order).ToList();
                //totalize the recieved amount
                foreach (var itm in rcCAD)
                {
                    // The subtotal excludes the float and the withdrawal, which are appended as
                    // separate rows.
                    subTotalCADWithoutFloat += itm.TotSysAmt;
                }

                foreach (var itm in reportCashDrawerDtosUSD)
                {
                    subTotalUSDWithoutFloat += itm.TotSysAmt;
                }

                // The grand total adds the float but not the withdrawal. For example, CAD rows of
                // 100.00 and 50.00 with a 200.00 float give a 150.00 Total and a 350.00 GRAND
                // TOTAL, while a 30.00 withdrawal would only be shown on its own row.
                grandTotalCAD = subTotalCADWithoutFloat + floatTotalCAD;
                grandTotalUSD = subTotalUSDWithoutFloat + floatTotalUSD;

                // Current balances come straight from the map and are not derived from the totals
                // computed here.
                model.CurrentBal = (decimal)welvidexMap.get("CURRENTBALANCE_USD");
                model.CurrentBalCAD = (decimal)welvidexMap.get("CURRENTBALANCE_CAD");


                //add Sub-Total
                MvCdReconPayTypeDto? mvCashDrDto1 = new MvCdReconPayTypeDto();
                // Summary rows carry only a description and an amount, with no pay type or
                // currency. They are appended after sorting, so they stay at the bottom of the CAD
                // table in the order Total, Float, optional Withdrawal, GRAND TOTAL.
                mvCashDrDto1.PayTypeDesc = "Total";
                mvCashDrDto1.TotSysAmt = subTotalCADWithoutFloat;
                rcCAD.Add(mvCashDrDto1);

                //add float
                MvCdReconPayTypeDto? mvCashDrDto2 = new MvCdReconPayTypeDto();
                mvCashDrDto2.PayTypeDesc = "Float";
                mvCashDrDto2.TotSysAmt = floatTotalCAD;
                rcCAD.Add(mvCashDrDto2);

                // add wd only for open cd
                if (mvCashDrDto.DrStat == "O")
                {
                    // The withdrawal row appears only for an open drawer and, in the CAD table,
                    // sits before GRAND TOTAL.
                    reportCashDrawerDto1 = new MvCdReconPayTypeDto();
                    reportCashDrawerDto1.PayTypeDesc = "Withdrawal";
                    reportCashDrawerDto1.TotSysAmt = withTotalCAD;
                    rcCAD.Add(reportCashDrawerDto1);
                }

                // add grand total.
                MvCdReconPayTypeDto? mvCashDrDto3 = new MvCdReconPayTypeDto();
                mvCashDrDto3.PayTypeDesc = "GRAND TOTAL";
                mvCashDrDto3.TotSysAmt = grandTotalCAD;
                rcCAD.Add(mvCashDrDto3);

                //add Sub-Total
                MvCdReconPayTypeDto? mvCashDrDto4 = new MvCdReconPayTypeDto();
                // The USD table gets the same Total, Float and GRAND TOTAL rows, but its optional
                // withdrawal row is appended after GRAND TOTAL, unlike in the CAD table.
                mvCashDrDto4.PayTypeDesc = "Total";
                mvCashDrDto4.TotSysAmt = subTotalUSDWithoutFloat;
                reportCashDrawerDtosUSD.Add(mvCashDrDto4);

                //add float
                MvCdReconPayTypeDto? mvCashDrDto5 = new MvCdReconPayTypeDto();
                mvCashDrDto5.PayTypeDesc = "Float";
                mvCashDrDto5.TotSysAmt = floatTotalUSD;
                reportCashDrawerDtosUSD.Add(mvCashDrDto5);

                // add grand total.
                MvCdReconPayTypeDto? mvCashDrDto6 = new MvCdReconPayTypeDto();
                mvCashDrDto6.PayTypeDesc = "GRAND TOTAL";
                mvCashDrDto6.TotSysAmt = grandTotalUSD;
                reportCashDrawerDtosUSD.Add(mvCashDrDto6);

                // add wd only for open cd
                if (mvCashDrDto.DrStat == "O")
                {
                    reportCashDrawerDto2 = new MvCdReconPayTypeDto();
                    reportCashDrawerDto2.PayTypeDesc = "Withdrawal";
                    reportCashDrawerDto2.TotSysAmt = withTotalUSD;
                    reportCashDrawerDtosUSD.Add(reportCashDrawerDto2);
                }

                // The USD table goes to MvCdReconPayTypeList and the CAD table to
                // MvCdReconPayTypeListForCa.
                model.MvCdReconPayTypeList = reportCashDrawerDtosUSD;
                model.MvCdReconPayTypeListForCa = rcCAD;
                // ReconId is kept on the model so the button handlers can read it back from the
                // next post.
                model.ReconId = mvCdReconDto.ReconId;

                List<CommentDtoVO> comments = (List<CommentDtoVO>)welvidexMap.get("COMMENT_LIST");
                // The comments panel model is created only when the map holds at least one
                // comment; otherwise CommentsVM1 is left as the caller supplied it.
                if ((comments != null) && (0 < comments.Count))
                {
                    model.CommentsVM1 = new CommentsVM();
                    model.CommentsVM1.CommentList = model.CommentsVM1.SetCommentList(comments);
                }

                return View("CashDrawerInquiryView", model);
            }
            catch (Exception e)
            {
                // Rethrows as a plain Exception carrying only the message, so callers cannot catch
                // by the original exception type, and the original stack trace is not attached as
                // an inner exception.
                throw new Exception(e.Message);
            }
        }
        /// <summary>
        /// This method is to handle form submit and perform operation based on form button name
        /// </summary>
        /// <param name="incommingFormCollection"></param>
        /// <returns></returns>
        public ActionResult HandleCashDrawerInquiryView(IFormCollection incommingFormCollection)
        {
            logger.info("Entering HandleCashDrawerInquiryView()");
            // A fresh model is bound from the posted values. ModelState is cleared first so only
            // this binding's errors remain, and the async bind is waited on synchronously before
            // the dropdowns are bound.
            CashDrawerInquiryVM model = new CashDrawerInquiryVM();
            ModelState.Clear();
            TryUpdateModelAsync(model).Wait();
            ActionResult retView = null;
            // bindAllDropdowns returns the model, and that result replaces the local reference.
            model = bindAllDropdowns(model);
            // Outside a postback, and for the CdActivity, Comments and unmatched buttons, retView
            // stays null and null is returned.
            if (IsPostBack)
            {
                /* check which button was clicked */
                switch (model.form_button_Name)
                {
                    case Buttons.Quit:
                        {
                            // Quit returns at once, skipping the exit log line.
                            return Quit();
                        }
                    case Buttons.Back:
                        {
                            logger.info($"HandleCashDrawerInquiryView(), Button Clicked= Back");
                            retView = CashDrawerInquiryView_Back(model, incommingFormCollection);
                            break;
                        }
                    case Buttons.CdActivity:
                        {
                            break;
                        }
                    case Buttons.Comments:
                        {
                            break;
                        }
                    case Buttons.CheckDetails:
                        {
                            logger.info($"HandleCashDrawerInquiryView(), Button Clicked= Checketails");
                            retView = CashDrawerInquiry_CheckDetails(incommingFormCollection, model);
                            break;
                        }
                    case Buttons.ReconcileInquiry:
                        {
                            logger.info($"HandleCashDrawerInquiryView(), Button Clicked= ReconcileInquiry");
                            retView = CashDrawerInquiry_ReconcileInquiry(incommingFormCollection, model);
                            break;
                        }
                    case Buttons.CashDrawerReport:
                        {
                            logger.info($"HandleCashDrawerInquiryView(), Button Clicked= CashDrawerReport");
                            retView = CashDrawerInquiry_CashDrawerReport(incommingFormCollection, model);
                            break;
                        }
                    default: break;
                }
            }
            logger.info("Exiting HandleCashDrawerInquiryView()");
            return retView;
        }
        private ActionResult CashDrawerInquiry_CashDrawerReport(IFormCollection incommingFormCollection , CashDrawerInquiryVM model)
        {
            logger.info($"Entering CashDrawerInquiry_CashDrawerReport(), model: " + model?.ToString());
            AppErrors errors = new AppErrors();
            // The session context is captured before report generation and restored from this copy
            // once the report is shown.
            SessionContext context = webContext.ToSessionContext();
            int cashDrawerId = StringUtil.ConvertToInt(model.CashDrawerId.Split("-")[0]);
            List<string> fileList = new List<string>();
            
            // A CAD hold report is generated only in a Canadian jurisdiction, while the USD report
            // is always generated; both use type "D" and the numeric drawer id parsed from the
            // composite CashDrawerId.
            if (IsCanadianJurisdiction)
                fileList.Add(_EntGenerateReport.generateCashDrawerHoldReport(webContext.ToSessionContext(), model.BusDt,
                    webContext.LocId, StringUtil.ConvertToInt(model.CashDrawerId.Split("-")[0])
                    , "D", string.Empty, errors, "CAD"));
            fileList.Add(_EntGenerateReport.generateCashDrawerHoldReport(webContext.ToSessionContext(), model.BusDt,
                    webContext.LocId, StringUtil.ConvertToInt(model.CashDrawerId.Split("-")[0])
                    , "D", string.Empty, errors, "USD"));
            if (fileList.Count > 0)
            {
                string timeNow = DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");
                // The report name joins the btnCashDrawerReport text, the drawer id and a
                // timestamp in MM.dd.yyyy.HH.mm.ss.fff form with underscores, e.g. drawer 12 gives
                // that text + "_12_" + timestamp. getReportFileName then adapts it for PDF and the
                // current user.
                string reportName = btnCashDrawerReport + "_" + cashDrawerId + "_" + timeNow;
                string filePath = string.Empty;
                reportName = Constants.AppUtil.getReportFileName(reportName, CredentialFileSuffix.PDF, this.webContext.UserId);
                // The generated files are merged in list order, CAD first when present, into a
                // single PDF under the merge path.
                filePath = Constants.AppUtil.mergePdfFiles(fileList, Constants.IrpSettings.MergeFilePath, reportName, false);

                // A blank merged path means there is nothing to show, so ENTPAY77 is put into
                // ModelState instead of a script.
                if (StringUtil.isNotBlank(filePath))
                {
                    string javaScript = string.Empty;
                    errors.addAppErrors(_CoreUtil.ShowOrPrintReport(filePath, "Cash Drawer Report", "D"
                       , UtilSettings.AppUrl, out javaScript, webContext));
                    webContext.FromSessionContextVO(context);
                    // The script produced by ShowOrPrintReport is passed to the view to open or
                    // print the merged report.
                    ViewBag.JavaScript = javaScript;
                }
                else
                {
                    errors.addAppError(UtilSettings.ApplicationMessages("ENTPAY77"));
                    _CoreUtil.setModelErrors(errors, ModelState);
                }
            }
            // Whatever the outcome, the details page is rebuilt for the same drawer and
            // reconciliation.
            return CashDrawerInquiryDetails(StringUtil.ConvertToInt(model.CashDrawerId.Split("-")[0]), model.ReconId , model );
        }
        private ActionResult CashDrawerInquiry_ReconcileInquiry(IFormCollection incommingFormCollection , CashDrawerInquiryVM model)
        {
           logger.info("Entering CashDrawerInquiry_ReconcileInquiry()");
            string cashDrawerID = (model.CashDrawerId);
            // Takes the drawer part of the composite drawer-location id, e.g. "12-5" gives 12.
            string[] temparray = cashDrawerID.Split('-');
            string att = temparray[0];
            int cashDrawerId = StringUtil.ConvertToInt(att);
            int reconId=model.ReconId;
            // Clearing ModelState drops this form's binding results before the reconcile inquiry
            // page is loaded.
            ModelState.Clear();
            return loadForReconcileInquiry(cashDrawerId, reconId , model );
        }
        private ActionResult CashDrawerInquiry_CheckDetails(IFormCollection incommingFormCollection, CashDrawerInquiryVM model)
        {
            // Captured here so it can be put back after ShowOrPrintReport runs.
            SessionContext context = webContext.ToSessionContext();
            string cashDrawerID = (model.CashDrawerId);
            string[] temparray = cashDrawerID.Split('-');
            string att = temparray[0];
            int cashDrawerId = StringUtil.ConvertToInt(att);
            int reconId = model.ReconId;
            AppErrors errors = new AppErrors();
            if (StringUtil.isNotBlank(model.hfCheckDetailFilePath))
            {
                    string javaScript = "";
                    // The hidden path field may hold several '#'-separated parts; only the first
                    // is used as the report path, and a value without '#' is used whole.
                    string[] temp1 = model.hfCheckDetailFilePath.Split('#');
                    errors.addAppErrors(_CoreUtil.ShowOrPrintReport(temp1[0], btnCheckdetails, "D"
                       , UtilSettings.AppUrl, out javaScript, webContext));
                    webContext.FromSessionContextVO(context); // to restore lost context due to FOP                                
                    // The script goes to the view only when no errors were extracted; otherwise
                    // the errors go to ModelState.
                    if (Constants.AppUtil.extractErrors(errors) != null)
                {
                    _CoreUtil.setModelErrors(errors, ModelState);
                }
                else
                {
                    ViewBag.javascript = javaScript;
                }
            }
            else
            {
                // With no check detail file path recorded, ENTPAY77 is reported instead of showing
                // a report.
                errors.addAppError(UtilSettings.ApplicationMessages("ENTPAY77"));
                _CoreUtil.setModelErrors(errors, ModelState);
            }
            // Both branches end by rebuilding the details page for the same drawer and
            // reconciliation.
            return CashDrawerInquiryDetails(cashDrawerId, reconId , model );
        }
    }
}
