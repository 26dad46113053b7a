/*
 * Builds and handles the read-only reconcile inquiry screen for one cash drawer reconcile.
 * loadForReconcileInquiry gets a string-keyed map of reconcile details from the cash drawer query
 * service. It copies header values, denomination counts, per-pay-type amounts split into USD and
 * CAD lists, comments and a merged check-details PDF path onto a CashDrawerReconcileVM, along with
 * the inquiry's page, date range and status. HandleReconcileInquiryView binds posted form values
 * to a fresh model and dispatches on the pressed button. CashDrawerInquiryView_Back rebuilds the
 * inquiry search screen with its grid shown and role-based disabled fields.
 */
namespace EntMvc.Core.Controllers
{
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Mvc;
    using System.Collections.Generic;
    using System.Linq;
    using System;
    using GenServiceLayer.Standard.Service.IQuery;
    using EntServiceLayer.Standard.Service.IQuery;
    using Utility.Core.Models.CashDrawer;
    using Utility.Core.Models.Comments;
    using Utility.Core.Models.Payment;
    using Utility.Standard.Dto.Enterprise;
    using static Utility.Standard.Util.Constants;
    using Utility.Standard.Util;
    using Utility.Standard.Vo.Enterprise;
    using Utility.Core.Extensions;
    using Utility.Standard.Resources;
    using Utility.Standard.Vo;
    using Utility.Core.MVC;


    public partial class CashDrawerController : BaseController
    {
        #region  Reconcile

        /// <summary>
        /// Loads one reconcile, found by cashdrId and ReconId, into the ReconcileInquiryView.
        /// modelInq supplies the search criteria and page that are carried over onto the new model.
        /// </summary>
        public ActionResult loadForReconcileInquiry(int cashdrId, int ReconId, CashDrawerInquiryVM modelInq)
        {
            logger.info("Entering loadForReconcileInquiry()");
            CashDrawerReconcileVM model = new CashDrawerReconcileVM();
            modelInq.ReconId = ReconId;
            model.ReconId = ReconId;
            model.CurrentPage = modelInq.CurrentPage;
            model.InqBusDtFrom = modelInq.BusDtFrom;
            model.InqBusDtTo = modelInq.BusDtTo;
            model.InqStatus = modelInq.InqStatus;
            setSystemandUserTotalLabelName(model);

            // The full pay type list is turned into empty per-pay-type entries for the current
            // location. The query service fills these entries and returns them in the map under
            // RECONCILE_CASH_DR_PAY_TYPE_VO.
            List<CdPayTypeDto> paytypes = _CodeTableQueryService.getPayTypeDtos(webContext.ToSessionContext());
            List<MvCdReconPayTypeVo> mvCdPayTypeVoList = initializePayTypeVO(paytypes, webContext.LocId);
            WelvidexMap map = _cashDrawerQueryService.getReconcileDetailsMap(cashdrId, ReconId, mvCdPayTypeVoList, webContext.ToSessionContext());
            List<CheckDetailVO> checkDetails = new List<CheckDetailVO>();
            setSystemandUserTotalLabelName(model);

            if (map != null)
            {
                MvCdReconDto mvCdReconDto = map.get("MV_CD_RECON") == null ? null : (MvCdReconDto)map.get("MV_CD_RECON");
                checkDetails = (List<CheckDetailVO>)map.get("CHECK_DETAILS");
                // Check lines whose PayType starts with "CI" go into a separate list.
                // otherCheckDetails is a copy of all check lines, so the report gets both lists,
                // plus two empty online lists.
                var cashcheckCertifiedFundsDetails = checkDetails.Where(a => a.PayType.StartsWith("CI")).ToList();
                var otherCheckDetails = checkDetails.ToList();
                List<CheckDetailVO> onlineCheckDetails = new List<CheckDetailVO>();
                List<CheckDetailVO> onlineCashDetails = new List<CheckDetailVO>();
                model.InqStatus = modelInq.Status;
                bool printFalg = false;
                List<string> lstMergeFile = new List<string>();
                // The check details report is generated only when at least one configured pay type
                // is listed in Constants.CheckDetails. Otherwise lstMergeFile stays empty before
                // the merge, and printFalg stays false.
                if (paytypes.Count(a => Constants.CheckDetails.Any(b => a.PayType == b)) > 0)
                {
                    lstMergeFile.Add(_EntGenerateReport.generateChequeDetailsReport(cashcheckCertifiedFundsDetails,
                        otherCheckDetails, onlineCashDetails, onlineCheckDetails, 0, StringUtil.ConvertToInt(cashdrId), ref printFalg,
                        AppResources.lblcheckdetail, webContext.ToSessionContext(), false));
                }
                // A timestamp down to milliseconds keeps names distinct between calls. For
                // example, cashdrId 42 gives "CheckCash Details_42_" followed by that timestamp,
                // which AppUtil then adapts for the user and the PDF suffix.
                var date = System.DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");
                string fileName = "CheckCash Details_" + cashdrId + "_" + date;
                fileName = AppUtil.getReportFileName(fileName, CredentialFileSuffix.PDF, webContext.UserId);
                // The view receives the merge result with "#" and the print flag appended, so the
                // value ends in "#True" or "#False".
                model.hfCheckDetailFilePath = AppUtil.mergePdfFiles(lstMergeFile, IrpSettings.MergeFilePath, fileName, false)
                    + "#" + printFalg.ToString();
                model.CREATE_TS = mvCdReconDto?.CreateTs;
                // A stored creation timestamp on the reconcile record marks the screen as an
                // inquiry and blanks the reconcile date.
                if (model.CREATE_TS.HasValue)
                {
                    model.ReconcileDate = "";
                    model.IsReconEnquiry = true;
                }

            }

            List<ReconcileCashDrAmtVo> voCADList = new List<ReconcileCashDrAmtVo>();
            List<ReconcileCashDrAmtVo> voList = new List<ReconcileCashDrAmtVo>();
            // When the reconcile header is found, its drawer, location name, business date, user
            // and USD balance fields fill the screen. CAD balances are copied only in a Canadian
            // jurisdiction.
            ReconcileCashDrawerVO voRecon = (ReconcileCashDrawerVO)map.get("RECONCILE_CASH_DRAWER_VO");
            model.hfLocId = voRecon?.LocId;
            if (voRecon != null)
            {
                model.CashDrawerId = voRecon.CashDrId.ToString();
                model.ServiseLoc = _CdLocationQueryService.getCdLocationDto(voRecon.LocId).LocName;
                model.BusDt = voRecon.ReconDt;
                model.CashDrawerUserId = voRecon.UserId;
                model.CurrentBal = voRecon.PayRecAmtUsd;
                model.ClosingFloat = voRecon.EndFlAmtUsd;
                model.InitialFloat = voRecon.StartFlAmtUsd;
                if (Constants.IsCanadianJurisdiction)
                {
                    model.CurrentBalCAD = voRecon.PayRecAmt;
                    model.ClosingFloatCAD = voRecon.EndFlAmt;
                    model.InitialFloatCAD = voRecon.StartFlAmt;
                }
                model.CloseCashDrawerFlag = true;
            }

            mvCdPayTypeVoList = (List<MvCdReconPayTypeVo>)map.get(Constants.RECONCILE_CASH_DR_PAY_TYPE_VO);
            // Saved denomination counts come back per currency. The DENOMINATIONS_CAD and
            // DENOMINATIONS_USD lists are converted to view models and then merged into the full
            // denomination lists below.
            List<Denomination> voCAD = ((List<DenominationVo>)map.get("DENOMINATIONS_CAD")).ToVMs();
            List<Denomination> voUSD = ((List<DenominationVo>)map.get("DENOMINATIONS_USD")).ToVMs();
            MvCashDrDto mvCashDrDto1 = (MvCashDrDto)map.get("MV_CASH_DR");
            if (mvCashDrDto1 != null)
            {
                model.BankCode = mvCashDrDto1.BankCd;
                model.BankCodeList = bindbankddl().ToSelectListItems();
            }
            decimal cadCashTotal = new decimal(0.0);
            // fillDenonination supplies the full list of denominations. Each one whose billCoin
            // matches a saved CAD entry (compared ignoring case) takes that entry's amount and
            // total. For example, saved totals of 100 and 15 give cadCashTotal 115.
            List<Denomination> denominationsCAD = fillDenonination();
            foreach (Denomination den in denominationsCAD)
            {
                foreach (Denomination denVO in voCAD)
                {
                    if (StringUtil.equalsIgnoreCase(den.billCoin, denVO.billCoin))
                    {
                        den.billAmt = denVO.billAmt;
                        den.denTotal = denVO.denTotal;
                        cadCashTotal += denVO.denTotal;
                    }
                }
            }
            model.denominationCAD = denominationsCAD;
            model.Cash = cadCashTotal;

            CdLocationDto cdLocationDto = _CdLocationQueryService.getCdLocationDto(webContext.LocId);
            // DenFlag is true only when the current location is found and its DenLog is exactly
            // "Y". A missing location gives false.
            model.DenFlag = (((cdLocationDto!=null)? cdLocationDto.DenLog == "Y" ? 1 : 0: 0) != 0);
            decimal usdCashTotal = new decimal(0.0);
            // The USD list is filled the same way as the CAD one, and its total is the value left
            // in model.Cash.
            List<Denomination> denominations = fillDenonination();
            foreach (Denomination den in denominations)
            {
                foreach (Denomination denVO in voUSD)
                {
                    if (StringUtil.equalsIgnoreCase(den.billCoin, denVO.billCoin))
                    {
                        den.billAmt = denVO.billAmt;
                        den.denTotal = denVO.denTotal;
                        usdCashTotal += denVO.denTotal;
                    }
                }
            }
            // Entries whose billCoin equals one of these exact strings are dropped from the USD
            // list after the total is summed. Their amounts still count in usdCashTotal.
            if (denominations != null && denominations.Count > 0)
            {
                string[] coinArray = { "2", "0.25", "0.1", "0.05", "0.01" };
                denominations = denominations.Where(x => !coinArray.Contains(x.billCoin)).ToList();
            }

            model.denomination = denominations;
            model.Cash = usdCashTotal;
            List<MvCdReconPayTypeVo> voList2 = new List<MvCdReconPayTypeVo>();
            // These pay types are left out of both reconcile grids. The rest are split by
            // CurrencyType into USD and CAD lists, each ordered by Priority_Order.
            foreach (MvCdReconPayTypeVo dto in mvCdPayTypeVoList)
            {
                if (dto.PayType != "CIOSC" &&
                    dto.PayType != "UIOSC" &&
                    dto.PayType != "CIOPR" &&
                    dto.PayType != "UIOPR" &&
                    dto.PayType != "CIISC" &&
                    dto.PayType != "UIISC" && dto.PayType != "CIIPR" && dto.PayType != "CIIPR" && dto.PayType != "UIIPR" && dto.PayType != "UIIPR")
                {
                    voList2.Add(dto);
                }
            }

            List<MvCdReconPayTypeVo> voListUSD = voList2.Where(a => a.CurrencyType == "USD").OrderBy(b => b.Priority_Order).ToList();
            List<MvCdReconPayTypeVo> voListCAD = voList2.Where(a => a.CurrencyType == "CAD").OrderBy(b => b.Priority_Order).ToList();

            // The four subtotals start at zero before the loops add to them.
            model.SystemTotalOfCashCheckCertifiedFunds = StringUtil.ConvertToDecimal("0.00");
            model.UserTotalOfCashCheckCertifiedFunds = StringUtil.ConvertToDecimal("0.00");
            model.SystemTotalOfCashCheckCertifiedFundsForCad = StringUtil.ConvertToDecimal("0.00");
            model.UserTotalOfCashCheckCertifiedFundsForCad = StringUtil.ConvertToDecimal("0.00");

            // Every USD pay type becomes a grid row with amounts rounded to two places.
            // decimal.Round rounds half to even, so 10.005 gives 10.00 and 10.015 gives 10.02. A
            // blank adjustment reason becomes "", and a reason list is bound for that row.
            foreach (MvCdReconPayTypeVo vo in voListUSD)
            {
                ReconcileCashDrAmtVo voNew = new ReconcileCashDrAmtVo();
                voNew.PayType = vo.PayType;
                voNew.PayTypeDesc = vo.PayTypeDesc;
                voNew.SystemTotal = decimal.Round(vo.TotSysAmt, 2);
                voNew.UserTotal = decimal.Round(vo.UserAmount, 2);
                voNew.CorrectTotal = decimal.Round(vo.Amt, 2);
                voNew.Difference = decimal.Round(vo.AdjAmt, 2);
                voNew.ReasonCode = StringUtil.isNotBlank(vo.AdjReason) ? vo.AdjReason : "";
                voNew.ReasonCodes = bindReasonCodes(voNew.ReasonCode);
                voList.Add(voNew);
                // Only pay types in Constants.CheckDetails, plus UICSH, add their rounded system
                // and user amounts to the USD subtotal.
                if (StringUtil.equalsIgnoreCaseOr(vo.PayType, Constants.CheckDetails) ||
                    StringUtil.equalsIgnoreCase(vo.PayType, "UICSH")
                    )
                {
                    model.SystemTotalOfCashCheckCertifiedFunds += StringUtil.ConvertToDecimal(decimal.Round(vo.TotSysAmt, 2).ToString("0.00"));
                    model.UserTotalOfCashCheckCertifiedFunds += StringUtil.ConvertToDecimal(decimal.Round(vo.UserAmount, 2).ToString("0.00"));
                }
            }
            if (Constants.IsCanadianJurisdiction)
            {
                // CAD rows are built only in a Canadian jurisdiction, with the same rounding and
                // reason handling as the USD rows. Otherwise the CAD grid is empty.
                foreach (MvCdReconPayTypeVo vo in voListCAD)
                {
                    ReconcileCashDrAmtVo voNew = new ReconcileCashDrAmtVo();
                    voNew.PayType = vo.PayType;
                    voNew.PayTypeDesc = vo.PayTypeDesc;
                    voNew.SystemTotal = Math.Round(vo.TotSysAmt, 2);
                    voNew.UserTotal = Math.Round(vo.UserAmount, 2);
                    voNew.CorrectTotal = Math.Round(vo.Amt, 2);
                    voNew.Difference = Math.Round(vo.AdjAmt, 2);
                    voNew.ReasonCode = StringUtil.isNotBlank(vo.AdjReason) ? vo.AdjReason : "";
                    voNew.ReasonCodes = bindReasonCodes(voNew.ReasonCode);
                    voCADList.Add(voNew);
                    // The CAD subtotal: cash, certified funds and cheques.
                    if (StringUtil.equalsIgnoreCaseOr(vo.PayType, new string[] { "CICSH", "CICEF", "CICHQ" }))
                    {
                        model.SystemTotalOfCashCheckCertifiedFundsForCad += StringUtil.ConvertToDecimal(decimal.Round(vo.TotSysAmt, 2).ToString("0.00"));
                        model.UserTotalOfCashCheckCertifiedFundsForCad += StringUtil.ConvertToDecimal(decimal.Round(vo.UserAmount, 2).ToString("0.00"));
                    }
                }
            }
            var ReconcileCashDrVoList = voList.OrderBy(a => a.Priority_Order).ToList();
            var ReconcileCashDrVoListCAD = voCADList.OrderBy(a => a.Priority_Order).ToList();

            model.ReconcileCashDrVoList = ReconcileCashDrVoList;
            model.ReconcileCashDrVoListCAD = ReconcileCashDrVoListCAD;

            // A comments section is created only when the map holds at least one comment.
            // Otherwise CommentsVM1 is left unset.
            List<CommentDtoVO> commentList1 = (List<CommentDtoVO>)map.get("COMMENT_LIST");
            if (commentList1 != null && commentList1.Count > 0)
            {
                model.CommentsVM1 = new CommentsVM();
                model.CommentsVM1.CommentList = model.CommentsVM1.SetCommentList(commentList1);
            }
            logger.info("Exiting loadForReconcileInquiry()");
            return View("ReconcileInquiryView", model);
        }

        /// <summary>
        /// Returns to the cash drawer inquiry screen. It restores the searched status, shows the
        /// grid and refills the dropdowns.
        /// </summary>
        private ActionResult CashDrawerInquiryView_Back(CashDrawerInquiryVM model, IFormCollection incommingFormCollection)
        {
            logger.info("Entering CashDrawerInquiryView_Back(), model: " + model);
            // Clearing ModelState makes the view render from the model's values rather than from
            // earlier posted entries.
            ModelState.Clear();
            bindAllDropdowns(model);
            model.isDisplayGrid = true;
            model.fromBack = true;
            model.Status = model.InqStatus;
            List<string> disablePropsList = new List<string>();
            // SuperRoles is a comma-separated setting. For any other role, CashDrawerUserId is
            // disabled, and ServiseLoc is also disabled unless financial location is enabled for
            // that role.
            string[] SuperRoles = Constants.IrpSettings.SuperRoles.Split(',');
            if (!StringUtil.equalsIgnoreCaseOr(webContext.Role, SuperRoles))
            {
                bool flag = AppUtil.checkForFinancialLocationEnable(webContext.Role.ToString());

                if (!flag)
                {
                    disablePropsList.Add("ServiseLoc");
                }
                disablePropsList.Add("CashDrawerUserId");
            }
            model.setDisableProp(disablePropsList);
            logger.info("Exiting CashDrawerInquiryView_Back()");
            return View("CashDrawerInquiry", model);
        }

        /// <summary>
        /// Dispatches a post from the reconcile inquiry screen on form_button_Name. Print, post,
        /// refresh, set deposit slip, any unknown button and a request that is not a postback all
        /// return null.
        /// </summary>
        public ActionResult HandleReconcileInquiryView(IFormCollection incommingFormCollection)
        {
            logger.info("Entering HandleReconcileInquiryView()");
            CashDrawerReconcileVM model = new CashDrawerReconcileVM();
            ModelState.Clear();
            // Posted values are bound into the fresh model, and the call blocks until binding
            // finishes, so the switch sees the submitted button name.
            TryUpdateModelAsync(model).Wait();
            ActionResult actionResult = null;
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Utility.Core.Util.Buttons.BUTTON_EXIT:
                        return Quit();

                    case Utility.Core.Util.Buttons.BUTTON_PRINT:
                        break;

                    case Utility.Core.Util.Buttons.BUTTON_POST:
                        break;

                    case Utility.Core.Util.Buttons.BUTTON_BACK:
                        logger.info("HandleReconcileInquiryView(), Button Clicked= Back");
                        actionResult = ReconcileInquiryView_Back(model, incommingFormCollection);
                        break;

                    case Utility.Core.Util.Buttons.BUTTON_REFRESH:
                        break;

                    case Utility.Core.Util.Buttons.BUTTON_SET_DEPOSIT_SLIP:
                        break;

                    case Utility.Core.Util.Buttons.BUTTON_ONROW_SELECT:
                        logger.info("HandleReconcileInquiryView(), Button Clicked= GridSelect");
                        // Selecting a grid row or pressing Add refills the model from the posted
                        // form, then redisplays the same inquiry view.
                        model = fillPaymentDetails(model, incommingFormCollection);
                        actionResult = View("ReconcileInquiryView", model);
                        break;

                    case Utility.Core.Util.Buttons.BUTTON_ADD:
                        logger.info("HandleReconcileInquiryView(), Button Clicked= Add");
                        model = fillDenominationPopUp(model, incommingFormCollection);
                        actionResult = View("ReconcileInquiryView", model);
                        break;

                    case Utility.Core.Util.Buttons.BUTTON_CHECK_DETAILS:
                        logger.info("HandleReconcileInquiryView(), Button Clicked= CheckDetails");
                        // Check details are handled by a separate helper that gets both the raw
                        // form and the bound model.
                        actionResult = ReconcileCashDrawerInquiryView_CheckDetails(incommingFormCollection, model);
                        break;
                }
            }
            logger.info("Exiting HandleReconcileInquiryView()");
            return actionResult;
        }

        #endregion  Reconcile

    }
}
