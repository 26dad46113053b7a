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

        public CashDrawerQueryService(MvCashDrDao mvCashDrDao, MvCdReconDao mvCdReconDao, CartDao cartDao, MvDepositPayTypeDao mvDepositPayTypeDao, MvDenDao mvDenDao)
        {
            _mvCashDrDao = mvCashDrDao;
            _mvCdReconDao = mvCdReconDao;
            _cartDao = cartDao;
            _mvDepositPayTypeDao = mvDepositPayTypeDao;
            _mvDenDao = mvDenDao;
        }

        public AppErrors validate(int cashDrId, string locId, string irpFunction, string userId, string userType, List<DenominationVo> denominations, string operationType, DateTime busDt, bool overrideError, List<decimal> minFloatAmounts, List<decimal> minCashAmounts, List<MvCdReconPayTypeDto> payTypes, neviagater step, SessionContext context)
        {
            AppErrors errors = new AppErrors();
            MvCashDrDto drawer = _mvCashDrDao.getMvCashDrDto(cashDrId);
            if (drawer == null || drawer.DrStat != "O" || drawer.LocId != locId)
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH40", userId, locId));
                return errors;
            }
            MvCdReconPayTypeDto cash = payTypes.FirstOrDefault(p => p.PayType == "UICSH");
            if (denominations.Count > 0 && cash != null && denominations.Sum(d => d.denTotal) != cash.Amt)
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH55", denominations.Sum(d => d.denTotal).ToString("0.00"), cash.Amt.ToString("0.00")));
            if (StringUtil.equalsIgnoreCase(irpFunction, "CASH_DRAWER_MAINTAIN"))
            {
                if (StringUtil.isBlank(operationType))
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH49"));
                else if (operationType == "R" && cash != null && cash.Amt > minCashAmounts[0])
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH54", cash.Amt.ToString("0.00"), minCashAmounts[0].ToString("0.00")));
                return errors;
            }
            foreach (MvCdReconPayTypeDto payType in payTypes.Where(p => p.AdjAmt != 0))
            {
                if (StringUtil.isBlank(payType.AdjReason))
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH29", payType.PayTypeDesc, payType.CurrencyType));
                // Over or short: a supervisor may accept it.
                errors.addAppError(new AppError(Constants.UtilSettings.ApplicationMessages("ENTCASH32", payType.PayTypeDesc, payType.CurrencyType, payType.AdjAmt.ToString("0.00")).getMessage(), true, true));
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
            return _mvCashDrDao.searchVehicles(new[] { cashDrId }, currentBlock, sortExpression, sortDirection, blockSize, ref totalCount);
        }

        public MvCdReconDto getMvCdReconDto(int reconId)
        {
            ReconcileCashDrawerVO recon = _mvCdReconDao.getRecon(reconId);
            return recon == null ? null : new MvCdReconDto { ReconId = recon.ReconcileId, CreateTs = recon.ReconDt };
        }

        public WelvidexMap getReconcileDetailsMap(int cashDrId, int reconId, List<MvCdReconPayTypeVo> payTypes, SessionContext context)
        {
            WelvidexMap map = new WelvidexMap();
            ReconcileCashDrawerVO recon = _mvCdReconDao.getRecon(reconId);
            map.put("RECONCILE_CASH_DRAWER_VO", recon);
            MvCashDrDto drawer = _mvCashDrDao.getMvCashDrDto(cashDrId);
            drawer.BankCd = recon.BankCode;
            drawer.StartFlAmtUsd = drawer.EndFlAmtUsd = recon.StartFlAmtUsd;
            drawer.StartFlAmtCad = drawer.EndFlAmtCad = recon.StartFlAmt;
            map.put("MV_CASH_DR", drawer);
            List<MvCdReconPayTypeDto> system = _mvCdReconDao.getSystemTotals(reconId);
            List<MvCdReconPayTypeDto> counted = _mvCdReconDao.getPayTypes(reconId);
            foreach (MvCdReconPayTypeVo payType in payTypes)
            {
                MvCdReconPayTypeDto count = counted.FirstOrDefault(c => c.PayType == payType.PayType);
                payType.TotSysAmt = system.Where(s => s.PayType == payType.PayType).Sum(s => s.TotSysAmt);
                payType.UserAmount = payType.Amt = count == null ? 0 : count.Amt;
                payType.AdjAmt = payType.Amt - payType.TotSysAmt;
                payType.AdjReason = count?.AdjReason;
            }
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
            map.put("FLAOTAMT_USD", recon.StartFlAmtUsd);
            map.put("FLAOTAMT_CAD", recon.StartFlAmt);
            map.put("WITH_AMT_USD", Math.Max(0, _mvCdReconDao.getStartFloat(cashDrId, true) - recon.StartFlAmtUsd));
            map.put("WITH_AMT_CAD", Math.Max(0, _mvCdReconDao.getStartFloat(cashDrId, false) - recon.StartFlAmt));
            map.put("CURRENTBALANCE_USD", recon.StartFlAmtUsd + payTypes.Where(p => p.PayType == "UICSH").Sum(p => drawer.DrStat == "O" ? p.TotSysAmt : p.Amt));
            map.put("CURRENTBALANCE_CAD", recon.StartFlAmt + payTypes.Where(p => p.PayType == "CICSH").Sum(p => drawer.DrStat == "O" ? p.TotSysAmt : p.Amt));
            map.put("MV_CD_RECON_PAY_TYPE", payTypes);
            map.put("COMMENT_LIST", _mvCdReconDao.getComments(cashDrId));
            return map;
        }

        public AppErrors validateReconcilation(int cashDrId, int? reconId, bool closeCashDrawer, decimal closingFloatCad, decimal closingFloatUsd, List<MvCdReconPayTypeVo> payTypesCad, List<MvCdReconPayTypeVo> payTypesUsd, SessionContext context)
        {
            AppErrors errors = new AppErrors();
            MvCashDrDto drawer = _mvCashDrDao.getMvCashDrDto(cashDrId);
            if (drawer == null || drawer.DrStat != "H")
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH90", cashDrId.ToString()));
                return errors;
            }
            if (closingFloatUsd < 0 || closingFloatCad < 0)
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH91"));
            foreach (MvCdReconPayTypeVo payType in payTypesUsd.Concat(payTypesCad).Where(p => p.Amt != p.TotSysAmt))
            {
                string currency = payTypesUsd.Contains(payType) ? "USD" : "CAD";
                if (StringUtil.isBlank(payType.AdjReason))
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH29", payType.PayTypeDesc, currency));
                // Over or short: a supervisor may accept it.
                errors.addAppError(new AppError(Constants.UtilSettings.ApplicationMessages("ENTCASH32", payType.PayTypeDesc, currency, (payType.Amt - payType.TotSysAmt).ToString("0.00")).getMessage(), true, true));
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
    }
}
