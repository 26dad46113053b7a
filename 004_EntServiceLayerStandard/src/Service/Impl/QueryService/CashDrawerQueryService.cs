/*
 * Serves the cash-drawer screens: it checks a drawer before an operation or a reconciliation,
 * builds the maps the reconcile and inquiry pages read, and lists drawers, deposits, denominations
 * and payments. Most methods delegate to one of the seven DAOs injected in the constructor. The
 * real logic sits in validate, validateReconcilation, getReconcileDetailsMap,
 * getCashDrawerInquiryMap and searchByTxnTypeStatInd. Validation methods collect messages in
 * AppErrors instead of throwing: plain errors are added from the message, while over/short and
 * unreconciled findings are added as AppError entries built with two true flags. Comma-separated
 * status, pay type and recon id arguments are turned into arrays by split.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.Common;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class CashDrawerQueryService : ICashDrawerQueryService
    {
        private readonly MvCashDrDao _mvCashDrDao;
        private readonly MvCdReconDao _mvCdReconDao;
        private readonly CartDao _cartDao;
        private readonly MvDepositPayTypeDao _mvDepositPayTypeDao;
        private readonly MvDenDao _mvDenDao;
        private readonly MvDepositDao _mvDepositDao;
        private readonly MvBusinessDayDao _mvBusinessDayDao;

        public CashDrawerQueryService(MvCashDrDao mvCashDrDao, MvCdReconDao mvCdReconDao, CartDao cartDao, MvDepositPayTypeDao mvDepositPayTypeDao, MvDenDao mvDenDao,
            MvDepositDao mvDepositDao, MvBusinessDayDao mvBusinessDayDao)
        {
            _mvDepositDao = mvDepositDao;
            _mvBusinessDayDao = mvBusinessDayDao;
            _mvCashDrDao = mvCashDrDao;
            _mvCdReconDao = mvCdReconDao;
            _cartDao = cartDao;
            _mvDepositPayTypeDao = mvDepositPayTypeDao;
            _mvDenDao = mvDenDao;
        }

        public AppErrors validate(int cashDrId, string locId, string irpFunction, string userId, string userType, List<DenominationVo> denominations, string operationType, DateTime busDt, bool overrideError, List<decimal> minFloatAmounts, List<decimal> minCashAmounts, List<MvCdReconPayTypeDto> payTypes, neviagater step, SessionContext context)
        {
            AppErrors errors = new AppErrors();
            // A drawer that is missing, not at status O, or at another location returns ENTCASH40
            // alone; every later check adds to the list.
            MvCashDrDto drawer = _mvCashDrDao.getMvCashDrDto(cashDrId);
            if (drawer == null || drawer.DrStat != "O" || drawer.LocId != locId)
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH40", userId, locId));
                return errors;
            }
            // Only the UICSH pay type is compared with the denomination total, and the check is
            // skipped when there are no denominations or no UICSH row; e.g. bills totalling 480.00
            // against a UICSH amount of 500.00 add ENTCASH93 with "480.00" and "500.00".
            MvCdReconPayTypeDto cash = payTypes.FirstOrDefault(p => p.PayType == "UICSH");
            if (denominations.Count > 0 && cash != null && denominations.Sum(d => d.denTotal) != cash.Amt)
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH93", denominations.Sum(d => d.denTotal).ToString("0.00"), cash.Amt.ToString("0.00")));
            // The maintain function is matched case-insensitively and returns early, so adjustment
            // reasons are not checked for it; operation R with a UICSH row reads
            // minCashAmounts[0], which must then exist.
            if (StringUtil.equalsIgnoreCase(irpFunction, "CASH_DRAWER_MAINTAIN"))
            {
                if (StringUtil.isBlank(operationType))
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH88"));
                else if (operationType == "R" && cash != null && cash.Amt > minCashAmounts[0])
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH89", cash.Amt.ToString("0.00"), minCashAmounts[0].ToString("0.00")));
                return errors;
            }
            // Each pay type with a non-zero adjustment gets the over/short entry, and first a
            // missing-reason error when AdjReason is blank; e.g. AdjAmt -12.50 with no reason
            // yields ENTCASH86 and then ENTCASH87 with "-12.50".
            foreach (MvCdReconPayTypeDto payType in payTypes.Where(p => p.AdjAmt != 0))
            {
                if (StringUtil.isBlank(payType.AdjReason))
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH86", payType.PayTypeDesc, payType.CurrencyType));
                // Over or short: a supervisor may accept it.
                errors.addAppError(new AppError(Constants.UtilSettings.ApplicationMessages("ENTCASH87", payType.PayTypeDesc, payType.CurrencyType, payType.AdjAmt.ToString("0.00")).getMessage(), true, true));
            }
            return errors;
        }

        public MvCdReconDto getMaxReconDtoForChDrIdForDeposit(int cashDrId)
        {
            return _mvCdReconDao.getMaxReconDto(cashDrId);
        }

        public MvCashDrDto getCasgDrDtoByCashDrId(int cashDrId)
        {
            return _mvCashDrDao.getMvCashDrDto(cashDrId);
        }

        public List<MvCashDrDto> searchByUserIdLocIdBusDtStatus(string userId, DateTime busDt, string locId, string drStat)
        {
            return _mvCashDrDao.searchByUserIdLocIdBusDtStatus(userId, busDt, locId, drStat);
        }

        /// <summary>
        /// A drawer at status O reads the system totals, and any other status reads the pay types
        /// stored with the reconciliation.
        /// </summary>
        public List<MvCdReconPayTypeDto> getMvCdReconPayTypeDtos(int reconId, string drStat)
        {
            return drStat == "O" ? _mvCdReconDao.getSystemTotals(reconId) : _mvCdReconDao.getPayTypes(reconId);
        }

        public List<ReconcileCashDrawerVO> cashDrawersToReconcile(string locId, string drStat, string irpFunction, SessionContext context)
        {
            return _mvCashDrDao.searchWithLatestRecon(locId, drStat);
        }

        public int countOpenCashDrawers(string locId, string drStat)
        {
            return _mvCashDrDao.countByLocIdStatus(locId, drStat);
        }

        public DataSet searchByCashDrIdUserId(int cashDrId, string userId, DateTime fromDt, DateTime toDt, string officeId, int currentBlock, string sortExpression, SortDirection sortDirection, int blockSize, ref int totalCount)
        {
            return _mvCashDrDao.searchByCashDrIdUserId(cashDrId, userId, fromDt, toDt, officeId, currentBlock, sortExpression, sortDirection, blockSize, ref totalCount);
        }

        public List<MvInvPayDto> getInvPayDtosGivenCartId(int cartId, bool paidOnly)
        {
            return _cartDao.getInvPays(cartId);
        }

        public DataSet getAllsupplementforTransactionInquiry(int cashDrId, int currentBlock, string sortExpression, SortDirection sortDirection, int blockSize, ref int totalCount)
        {
            // Wraps the single drawer id in an array for the DAO's multi-drawer search; paging
            // arguments and the ref totalCount pass straight through.
            return _mvCashDrDao.searchVehicles(new[] { cashDrId }, currentBlock, sortExpression, sortDirection, blockSize, ref totalCount);
        }

        public MvCdReconDto getMvCdReconDto(int reconId)
        {
            ReconcileCashDrawerVO recon = _mvCdReconDao.getRecon(reconId);
            // Maps the VO to a DTO and turns a DepId of 0 into null; a missing reconciliation
            // returns null instead of throwing.
            return recon == null ? null : new MvCdReconDto { ReconId = recon.ReconcileId, CashDrId = recon.CashDrId, CreateTs = recon.ReconDt, DepId = recon.DepId == 0 ? (int?)null : recon.DepId };
        }

        public WelvidexMap getReconcileDetailsMap(int cashDrId, int reconId, List<MvCdReconPayTypeVo> payTypes, SessionContext context)
        {
            WelvidexMap map = new WelvidexMap();
            // Both the reconciliation and the drawer must exist, because their members are read
            // with no null checks.
            ReconcileCashDrawerVO recon = _mvCdReconDao.getRecon(reconId);
            map.put("RECONCILE_CASH_DRAWER_VO", recon);
            MvCashDrDto drawer = _mvCashDrDao.getMvCashDrDto(cashDrId);
            // Overwrites the drawer's bank code and its start and end floats in memory with the
            // reconciliation's values, so the map shows the float recorded there; nothing is
            // saved.
            drawer.BankCd = recon.BankCode;
            drawer.StartFlAmtUsd = drawer.EndFlAmtUsd = recon.StartFlAmtUsd;
            drawer.StartFlAmtCad = drawer.EndFlAmtCad = recon.StartFlAmt;
            map.put("MV_CASH_DR", drawer);
            List<MvCdReconPayTypeDto> system = _mvCdReconDao.getSystemTotals(reconId);
            List<MvCdReconPayTypeDto> counted = _mvCdReconDao.getPayTypes(reconId);
            // Fills the caller's pay type VOs in place: the system total sums every system row of
            // that pay type, and a pay type with no count gets Amt 0 and a derived adjustment;
            // e.g. no count and a system total of 150.00 give AdjAmt -150.00, while a stored count
            // keeps its own AdjAmt and reason.
            foreach (MvCdReconPayTypeVo payType in payTypes)
            {
                MvCdReconPayTypeDto count = counted.FirstOrDefault(c => c.PayType == payType.PayType);
                payType.TotSysAmt = system.Where(s => s.PayType == payType.PayType).Sum(s => s.TotSysAmt);
                payType.UserAmount = payType.Amt = count == null ? 0 : count.Amt;
                payType.AdjAmt = count == null ? payType.Amt - payType.TotSysAmt : count.AdjAmt;
                payType.AdjReason = count?.AdjReason;
            }
            // The page reads these map keys; denominations are fetched once per currency, and the
            // check details are this drawer's payments of the Constants.CheckDetails pay types.
            map.put(Constants.RECONCILE_CASH_DR_PAY_TYPE_VO, payTypes);
            map.put("DENOMINATIONS_USD", _mvCdReconDao.getDenominations(reconId, "USD"));
            map.put("DENOMINATIONS_CAD", _mvCdReconDao.getDenominations(reconId, "CAD"));
            map.put("CHECK_DETAILS", _mvCdReconDao.getPaymentsOfPayTypes(cashDrId, Constants.CheckDetails));
            map.put("COMMENT_LIST", _mvCdReconDao.getComments(cashDrId));
            return map;
        }

        public WelvidexMap getCashDrawerInquiryMap(int cashDrId, int reconId)
        {
            WelvidexMap map = new WelvidexMap();
            ReconcileCashDrawerVO recon = _mvCdReconDao.getRecon(reconId);
            MvCashDrDto drawer = _mvCashDrDao.getMvCashDrDto(cashDrId);
            List<MvCdReconPayTypeDto> payTypes = getMvCdReconPayTypeDtos(reconId, drawer.DrStat);
            // Floats come from the reconciliation record, not from the drawer row.
            map.put("FLAOTAMT_USD", recon.StartFlAmtUsd);
            map.put("FLAOTAMT_CAD", recon.StartFlAmt);
            // The withdrawn amount is the drawer's start float minus the reconciliation float,
            // floored at 0; e.g. 300.00 against 200.00 gives 100.00, and 150.00 against 200.00
            // gives 0.
            map.put("WITH_AMT_USD", Math.Max(0, _mvCdReconDao.getStartFloat(cashDrId, true) - recon.StartFlAmtUsd));
            map.put("WITH_AMT_CAD", Math.Max(0, _mvCdReconDao.getStartFloat(cashDrId, false) - recon.StartFlAmt));
            // A held or reconciled drawer's cash was counted with its float in it.
            map.put("CURRENTBALANCE_USD", (drawer.DrStat == "O" ? recon.StartFlAmtUsd : 0) + payTypes.Where(p => p.PayType == "UICSH").Sum(p => drawer.DrStat == "O" ? p.TotSysAmt : p.Amt));
            // CAD mirrors the USD line with CICSH and the CAD float; e.g. at status O, a float of
            // 200.00 plus a CICSH system total of 350.00 gives 550.00, while any other status uses
            // the counted CICSH amount alone.
            map.put("CURRENTBALANCE_CAD", (drawer.DrStat == "O" ? recon.StartFlAmt : 0) + payTypes.Where(p => p.PayType == "CICSH").Sum(p => drawer.DrStat == "O" ? p.TotSysAmt : p.Amt));
            map.put("MV_CD_RECON_PAY_TYPE", payTypes);
            map.put("COMMENT_LIST", _mvCdReconDao.getComments(cashDrId));
            return map;
        }

        public AppErrors validateReconcilation(int cashDrId, int? reconId, bool closeCashDrawer, decimal closingFloatCad, decimal closingFloatUsd, List<MvCdReconPayTypeVo> payTypesCad, List<MvCdReconPayTypeVo> payTypesUsd, SessionContext context)
        {
            AppErrors errors = new AppErrors();
            // Only a drawer at status H goes on; otherwise ENTCASH90 with the drawer id is the
            // only error.
            MvCashDrDto drawer = _mvCashDrDao.getMvCashDrDto(cashDrId);
            if (drawer == null || drawer.DrStat != "H")
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH90", cashDrId.ToString()));
                return errors;
            }
            // Negative closing floats add ENTCASH91, and the pay type checks still run.
            if (closingFloatUsd < 0 || closingFloatCad < 0)
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH91"));
            // Cash is counted with the drawer's float in it (as the hold counts it).
            decimal floatUsd = _mvCdReconDao.getFloatAmt(reconId ?? 0, true), floatCad = _mvCdReconDao.getFloatAmt(reconId ?? 0, false);
            // A null reconId reads the floats of recon 0. The difference is counted minus system
            // minus the matching float for the cash types; e.g. UICSH counted 700.00, system
            // 500.00 and USD float 200.00 give 0 and no message, while a count of 690.00 gives
            // -10.00.
            decimal difference(MvCdReconPayTypeVo p) => p.Amt - p.TotSysAmt - (p.PayType == "UICSH" ? floatUsd : p.PayType == "CICSH" ? floatCad : 0);
            // USD entries are checked before CAD ones, and the currency is decided by whether the
            // VO is in payTypesUsd, so a VO present in both lists is reported as USD.
            foreach (MvCdReconPayTypeVo payType in payTypesUsd.Concat(payTypesCad).Where(p => difference(p) != 0))
            {
                string currency = payTypesUsd.Contains(payType) ? "USD" : "CAD";
                if (StringUtil.isBlank(payType.AdjReason))
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH86", payType.PayTypeDesc, currency));
                // Over or short: a supervisor may accept it.
                errors.addAppError(new AppError(Constants.UtilSettings.ApplicationMessages("ENTCASH87", payType.PayTypeDesc, currency, difference(payType).ToString("0.00")).getMessage(), true, true));
            }
            return errors;
        }

        public List<MvUserDto> getMvUserDtoList(string locId)
        {
            return _mvCashDrDao.getUsersByLocId(locId);
        }

        public List<MvSABHRSGlDistDto> getMvSabhrsGlDistDtosByFinancialTrans(int finTransId)
        {
            return _mvCashDrDao.getSabhrsGlDists(finTransId);
        }

        public List<MvDepositPayTypeDto> getMvDepositPayTypeDtosByDepId(int depId)
        {
            return _mvDepositPayTypeDao.getMvDepositPayTypeDtos(depId);
        }

        public List<MvDepoDenominationDto> getMvDepoDenominationDtosByDepId(int depId)
        {
            return _mvDenDao.getMvDepoDenominationDtos(depId);
        }
    
        public List<CashDrawerInqVO> searchByLocIdBusDtStatus(DateTime busDt, string locId, string drStats, int depId)
        {
            // drStats is a comma list, e.g. "O, H" becomes O and H.
            return _mvDepositDao.getDrawersOfDay(busDt, locId, split(drStats), depId);
        }

        public List<MvBusinessDayDto> isFutureBusinessDayFound(string locId, DateTime busDt)
        {
            return _mvBusinessDayDao.getLaterBusinessDays(locId, busDt);
        }

        public List<ReconcileCashDrawerVO> searchByTxnTypeStatInd(string txnType, string statInd, string locId, DateTime busDt, List<DepositCashDrawerVO> depositPayTypes, List<MvDepositPayTypeDto> mvDepositPayTypeDtos, decimal reconId, int depId, SessionContext context)
        {
            // For each drawer, builds one line per requested pay type. Currency comes from the
            // first matching deposit pay type DTO, and the summed counted amounts go into TotAmt
            // when the currency is CAD, otherwise into TotAmtUsd, even when no currency was found;
            // e.g. 40.00 and 60.00 counted for a CAD type give TotAmt 100.00 and TotAmtUsd 0.
            List<ReconcileCashDrawerVO> drawers = _mvDepositDao.getReconciledDrawers(txnType, statInd, locId, busDt, depId);
            foreach (ReconcileCashDrawerVO drawer in drawers)
            {
                // One counted-amount query is made per drawer.
                List<MvCdReconPayTypeDto> counted = _mvDepositDao.getCountedAmounts(drawer.ReconcileId);
                drawer.PaymentList = depositPayTypes.Select(p =>
                {
                    string currency = mvDepositPayTypeDtos.Where(c => c.PayType == p.PayType).Select(c => c.CurrType).FirstOrDefault();
                    decimal amount = counted.Where(c => c.PayType == p.PayType).Sum(c => c.Amt);
                    return new DepositCashDrawerVO { PayType = p.PayType, PayTypeDesc = p.PayTypeDesc, CurrType = currency, Priority_order = p.Priority_order,
                        TotAmt = currency == "CAD" ? amount : 0, TotAmtUsd = currency == "CAD" ? 0 : amount };
                }).ToList();
            }
            return drawers;
        }

        public List<CheckDetailVO> getPayTypeDetails(int cashDrId, string locId, DateTime busDt, string drStats, string payTypes, string reconIds, int depId)
        {
            // Pay types and recon ids arrive comma-separated; the recon ids are converted with
            // StringUtil.ConvertToInt before the DAO call.
            return _mvDepositDao.getPayments(split(payTypes), cashDrId, split(reconIds).Select(StringUtil.ConvertToInt).ToArray(), depId);
        }

        public List<MvDepoDenominationDto> getDenominationForAdjustDiscardDeposit(int depId, string payType)
        {
            // Currency comes from the pay type's prefix: anything starting with CI is CAD and
            // everything else, e.g. UICSH, is USD; payType must not be null.
            string currency = payType.StartsWith("CI") ? "CAD" : "USD";
            return _mvDenDao.getMvDepoDenominationDtos(depId).Where(d => d.CurrType == currency).ToList();
        }

        public List<DenominationVo> convertFromMvDepositDenToDenomination(List<MvDepoDenominationDto> denominations)
        {
            // The line total is face value times count; e.g. a BillCoin of "20" with 15 pieces
            // gives 300, and billAmt holds the count, not money.
            return denominations.Select(d => new DenominationVo { billCoin = d.BillCoin, billAmt = d.BillCnt,
                denTotal = StringUtil.ConvertToDecimal(d.BillCoin) * d.BillCnt }).ToList();
        }

        public MvDepositPayTypeDto getMvDepositPayTypeDto(int depId, string payType)
        {
            // Returns the first deposit pay type whose code matches exactly, or null if none does.
            return _mvDepositPayTypeDao.getMvDepositPayTypeDtos(depId).FirstOrDefault(p => p.PayType == payType);
        }

        public MvDepositDto getDepositDto(int depId)
        {
            return _mvDepositDao.getMvDepositDto(depId);
        }

        public List<MvDepositDto> getDepositDtos(string locId)
        {
            return _mvDepositDao.getMadeDeposits(locId);
        }

        public AppErrors ValidateForAllCashDrawerReconciled(DateTime busDt, string locId, SessionContext context)
        {
            AppErrors errors = new AppErrors();
            List<CashDrawerInqVO> notReconciled = _mvDepositDao.getDrawersOfDay(busDt, locId, new[] { "O", "I", "H" }, 0);
            if (notReconciled.Count > 0)
                errors.addAppError(new AppError(Constants.UtilSettings.ApplicationMessages("ENTCASH85", string.Join(", ", notReconciled.Select(d => d.CashDrId)),
                    StringUtil.DateToString(busDt)).getMessage(), true, true));
            return errors;
        }

        private static string[] split(string values)
        {
            // Null input gives an empty array, and empty entries are dropped before trimming, so
            // "O, H,,I" gives O, H and I, but "A, ,B" keeps an empty string between A and B.
            return (values ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(v => v.Trim()).ToArray();
        }
    }
}
