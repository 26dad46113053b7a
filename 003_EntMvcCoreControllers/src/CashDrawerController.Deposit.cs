using System;
using System.Collections.Generic;
using System.Linq;
using EntServiceLayer.Standard.Service.ICommand;
using EntServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.ICommand;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Utility.Core.Extensions;
using Utility.Core.Models.CashDrawer;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace EntMvc.Core.Controllers
{
    /// <summary>
    /// The bank deposit of a location's business day (IrpFunction CASH_DR_DEPOSIT) and the adjust or discard of a
    /// deposit made (ADJUST_DISCARD_DEPOSIT, the deposit chosen from the location's deposits): page 1 DepositCashDrawer,
    /// checked by DepositCashDrawer_Proceed, shown on DepositCashDrawerView and saved from there.
    /// </summary>
    public partial class CashDrawerController
    {
        private readonly IBusinessDayQueryService _businessDayQueryService;
        private readonly IBusinessDayCommandService _businessDayCommandService;
        private readonly ICorrespondenceCommandService _CorrespondenceCommandService;

        /// <summary>The deposit named in the query (depId) for an adjust right after a deposit.</summary>
        private int DepositIdParameter => StringUtil.ConvertToInt(Constants.AppUtil.getQueryStringValue("depId"));

        /// <summary>
        /// Opened: the business day's deposit (for an adjust or discard, the list of deposits to choose from). Posted:
        /// Refresh reads another business date, Select chooses a deposit (grid_argument "depId#busDt#status#end float"),
        /// TransactionDetails opens the drawers' cart report, CheckDetails shows the cheque details, Proceed or Discard checks.
        /// </summary>
        private ActionResult HandleDepositCashDrawer(IFormCollection form)
        {
            CashDrawerDepositVM model = new CashDrawerDepositVM();
            if (IsPostBack)
                TryUpdateModelAsync(model).Wait();
            bindDropdowns(model);
            switch (IsPostBack ? model.form_button_Name : null)
            {
                case Buttons.Quit:
                    return Quit();
                case Buttons.Refresh:
                    return DepositCashDrawer_TextChange(model, form);
                case "TransactionDetails":
                    return DepositCashDrawer_TransactionDetails(model, form);
                case Buttons.CheckDetails:
                    string url;
                    SetErrors(_CoreUtil.ShowOrPrintReport(model.hfCheckDetailFilePath, AppResources.lblcheckdetail, "D", Constants.UtilSettings.AppUrl, out url, webContext));
                    ViewBag.ReportLink = url;
                    return View("DepositCashDrawer", model);
                case Buttons.Proceed:
                    return DepositCashDrawer_Proceed(model, form);
                case "Discard":
                    model.hfButtonName = AppResources.btnDiscard;
                    return DepositCashDrawer_Proceed(model, form);
                case Buttons.Select:
                    TempData["Deposit_Arguments"] = model.grid_argument;
                    break;
                default:
                    if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "ADJUST_DISCARD_DEPOSIT"))
                    {
                        ViewBag.Deposits = _cashDrawerQueryService.getDepositDtos(webContext.LocId);
                        return View("DepositCashDrawer", model);
                    }
                    break;
            }
            return fillDepositPage(searchRecordsForDeposite(DateTime.MinValue, 0, new AppErrors(), model), model);
        }

        /// <summary>
        /// The page from the business day's deposit data: its drawers, the reconciled totals by pay type, the amounts
        /// deposited (the stored ones of a deposit being adjusted, with its floats, else as posted, else the reconciled totals)
        /// and its bills.
        /// </summary>
        private ActionResult fillDepositPage(WelvidexMap map, CashDrawerDepositVM model)
        {
            MvBusinessDayDto businessDay = (MvBusinessDayDto)map.get("MV_BUSINESS_DAY");
            if (businessDay == null)
                return View("DepositCashDrawer", model);
            model.ServiseLoc = businessDay.LocName;
            model.hfLocId = businessDay.LocId;
            if (StringUtil.isBlank(model.DepositDt))
                model.DepositDt = StringUtil.DateToString(DateTime.Today);
            model.ReconcileCashDrawerVOList = (List<ReconcileCashDrawerVO>)map.get("RECONCILEVOLIST") ?? new List<ReconcileCashDrawerVO>();
            if (Constants.IsCanadianJurisdiction)
                model.ReconcileCashDrawerVOListForCa = model.ReconcileCashDrawerVOList;
            bool adjust = StringUtil.equalsIgnoreCase(webContext.IrpFunction, "ADJUST_DISCARD_DEPOSIT");
            MvDepositDto deposit = adjust ? _cashDrawerQueryService.getDepositDto(model.DepId) : null;
            if (deposit != null)
            {
                model.EndFloatAmt = deposit.USEndFlAmt;
                model.EndFloatAmtCAD = deposit.EndFlAmtCad;
            }
            Dictionary<string, string> descriptions = _CodeTableQueryService.getPayTypeDtos(webContext.ToSessionContext()).ToDictionary(p => p.PayType, p => p.PayTypeDesc);
            List<MvDepositPayTypeDto> payTypes = (List<MvDepositPayTypeDto>)map.get("MV_DEPOSIT_PAY_TYPE_DTOS");
            fillAmounts(payTypes.Where(p => p.CurrType != "CAD").ToList(), descriptions, model.totalByPaymentTypeUs, model.ActualDepositByPaymentTypeUs, p => p.TotalReconAmtUsd, p => p.TotalDepositAmtUsd, adjust);
            if (Constants.IsCanadianJurisdiction)
                fillAmounts(payTypes.Where(p => p.CurrType == "CAD").ToList(), descriptions, model.totalByPaymentTypeCa, model.ActualDepositByPaymentTypeCa, p => p.TotalReconAmtCad, p => p.TotalDepositAmtCad, adjust);
            List<DenominationVo> bills = (List<DenominationVo>)map.get("DENOMINATIONS_USD");
            if (bills != null)
                model.denomination = bills.ToVMs();
            else if (model.denomination.Count == 0)
                model.denomination = fillDenonination();
            List<DenominationVo> billsCad = (List<DenominationVo>)map.get("DENOMINATIONS_CAD");
            if (billsCad != null)
                model.denominationCAD = billsCad.ToVMs();
            else if (model.denominationCAD.Count == 0 && Constants.IsCanadianJurisdiction)
                model.denominationCAD = fillDenonination();
            return View("DepositCashDrawer", model);
        }

        private static void fillAmounts(List<MvDepositPayTypeDto> payTypes, Dictionary<string, string> descriptions, List<DepositByPaymentType> totals, List<DepositByPaymentType> actual,
            Func<MvDepositPayTypeDto, decimal> reconciled, Func<MvDepositPayTypeDto, decimal> deposited, bool adjust)
        {
            bool posted = actual.Count > 0;
            totals.Clear();
            foreach (MvDepositPayTypeDto payType in payTypes)
            {
                string description = descriptions.TryGetValue(payType.PayType, out string text) ? text : payType.PayType;
                totals.Add(new DepositByPaymentType { payType = payType.PayType, PayTypeDesc = description, TotalAmt = reconciled(payType) });
                if (!posted)
                    actual.Add(new DepositByPaymentType { payType = payType.PayType, PayTypeDesc = description, TotalAmt = adjust ? deposited(payType) : reconciled(payType) });
            }
        }

        /// <summary>Back on page 1: the fields a new deposit does not change stay disabled.</summary>
        private CashDrawerDepositVM setDisableForDepositPage(CashDrawerDepositVM model)
        {
            List<string> disabled = new List<string> { "ServiseLoc", "DepositDt" };
            if (model.EndFloatAmt > 0)
                disabled.AddRange(new[] { "EndFloatAmt", "EndFloatAmtCAD" });
            model.setDisableProp(disabled);
            return model;
        }

        /// <summary>The reconciled totals by pay type (USD) as one row.</summary>
        private ReconcileCashDrawerVO getTotalDepositUs(CashDrawerDepositVM model)
        {
            return new ReconcileCashDrawerVO
            {
                PayType = "Total",
                PaymentList = model.totalByPaymentTypeUs.Select(t => new DepositCashDrawerVO { PayType = t.payType, TotAmtUsd = t.TotalAmt ?? 0 }).ToList(),
            };
        }

        /// <summary>The amounts deposited by pay type (CAD) as one row.</summary>
        private ReconcileCashDrawerVO getActualDepositCa(CashDrawerDepositVM model)
        {
            return new ReconcileCashDrawerVO
            {
                PayType = AppResources.lblActualDeposit,
                PaymentList = model.ActualDepositByPaymentTypeCa.Select(t => new DepositCashDrawerVO { PayType = t.payType, TotAmt = t.TotalAmt ?? 0 }).ToList(),
            };
        }
    }
}
