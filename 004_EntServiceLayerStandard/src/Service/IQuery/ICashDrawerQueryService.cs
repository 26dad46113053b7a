using System;
using System.Collections.Generic;
using System.Data;
using GenServiceLayer.Standard.Service.Common;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace EntServiceLayer.Standard.Service.IQuery
{
    /// <summary>Cash drawers, their counts and the payments taken in them; deposits' pay types and denominations.</summary>
    public interface ICashDrawerQueryService
    {
        /// <summary>
        /// Checks a hold or maintain of the open drawer cashDrId: the counted amounts of payTypes
        /// against the system's (a difference is an overridable error and needs a reason), the
        /// denominations against the counted cash, and a maintain's operation and amount against
        /// the current balance (minCashAmounts[0] USD, [1] CAD).
        /// </summary>
        AppErrors validate(int cashDrId, string locId, string irpFunction, string userId, string userType, List<DenominationVo> denominations, string operationType, DateTime busDt, bool overrideError, List<decimal> minFloatAmounts, List<decimal> minCashAmounts, List<MvCdReconPayTypeDto> payTypes, neviagater step, SessionContext context);

        /// <summary>The drawer's latest count, or null.</summary>
        MvCdReconDto getMaxReconDtoForChDrIdForDeposit(int cashDrId);

        MvCashDrDto getCasgDrDtoByCashDrId(int cashDrId);

        /// <summary>The user's drawers of the location in the status, opened on busDt or before.</summary>
        List<MvCashDrDto> searchByUserIdLocIdBusDtStatus(string userId, DateTime busDt, string locId, string drStat);

        /// <summary>For an open drawer ("O"), the system's totals by pay type of the drawer of count reconId; otherwise the pay types of that count.</summary>
        List<MvCdReconPayTypeDto> getMvCdReconPayTypeDtos(int reconId, string drStat);

        /// <summary>The location's drawers in the status with their latest count.</summary>
        List<ReconcileCashDrawerVO> cashDrawersToReconcile(string locId, string drStat, string irpFunction, SessionContext context);

        int countOpenCashDrawers(string locId, string drStat);

        /// <summary>
        /// One block (1-based; -1 all) of the drawers by id (0 or less: any) or user (blank any), business
        /// date range and office: CASH_DR_ID, USER_ID, BUS_DT, LOC_ID; total the number of matches.
        /// </summary>
        DataSet searchByCashDrIdUserId(int cashDrId, string userId, DateTime fromDt, DateTime toDt, string officeId, int currentBlock, string sortExpression, SortDirection sortDirection, int blockSize, ref int totalCount);

        /// <summary>The invoices paid in the cart (a cart's invoices are recorded when paid, so paidOnly changes nothing).</summary>
        List<MvInvPayDto> getInvPayDtosGivenCartId(int cartId, bool paidOnly);

        /// <summary>One block (-1 all) of the vehicles of the invoices paid in the drawer.</summary>
        DataSet getAllsupplementforTransactionInquiry(int cashDrId, int currentBlock, string sortExpression, SortDirection sortDirection, int blockSize, ref int totalCount);

        List<MvDepositPayTypeDto> getMvDepositPayTypeDtosByDepId(int depId);

        MvCdReconDto getMvCdReconDto(int reconId);

        /// <summary>
        /// A held drawer's count reconId for reconciling: RECONCILE_CASH_DRAWER_VO (the count), MV_CASH_DR (the drawer with
        /// the count's bank and float), RECONCILE_CASH_DR_PAY_TYPE_VO (payTypes with the system's, the counted and the
        /// corrected amounts), DENOMINATIONS_USD/_CAD, CHECK_DETAILS (its cheques and certified funds), COMMENT_LIST.
        /// </summary>
        WelvidexMap getReconcileDetailsMap(int cashDrId, int reconId, List<MvCdReconPayTypeVo> payTypes, SessionContext context);

        /// <summary>
        /// A drawer's totals at count reconId: FLAOTAMT_USD/_CAD (its float), WITH_AMT_USD/_CAD (float withdrawn since it
        /// opened), CURRENTBALANCE_USD/_CAD (float and cash), MV_CD_RECON_PAY_TYPE (amounts by pay type), COMMENT_LIST.
        /// </summary>
        WelvidexMap getCashDrawerInquiryMap(int cashDrId, int reconId);

        /// <summary>
        /// Checks a reconciliation of the held drawer: an amount corrected away from the system's needs a reason and is
        /// an over or short that a supervisor may accept; the closing floats must not be negative.
        /// </summary>
        AppErrors validateReconcilation(int cashDrId, int? reconId, bool closeCashDrawer, decimal closingFloatCad, decimal closingFloatUsd, List<MvCdReconPayTypeVo> payTypesCad, List<MvCdReconPayTypeVo> payTypesUsd, SessionContext context);

        /// <summary>The users of the location.</summary>
        List<MvUserDto> getMvUserDtoList(string locId);

        List<MvSABHRSGlDistDto> getMvSabhrsGlDistDtosByFinancialTrans(int finTransId);
        List<MvDepoDenominationDto> getMvDepoDenominationDtosByDepId(int depId);

        /// <summary>The drawers of the location's business day in the statuses (comma-separated, blank: any); with depId, those deposited in it.</summary>
        List<CashDrawerInqVO> searchByLocIdBusDtStatus(DateTime busDt, string locId, string drStats, int depId);

        /// <summary>The location's business days after busDt, the next first.</summary>
        List<MvBusinessDayDto> isFutureBusinessDayFound(string locId, DateTime busDt);

        /// <summary>
        /// The drawers of the location's business day in status statInd with their latest count of txnType not yet deposited
        /// (with depId, those deposited in it), each with its amounts of the pay types of depositPayTypes (TotAmt CAD, TotAmtUsd USD).
        /// </summary>
        List<ReconcileCashDrawerVO> searchByTxnTypeStatInd(string txnType, string statInd, string locId, DateTime busDt, List<DepositCashDrawerVO> depositPayTypes, List<MvDepositPayTypeDto> mvDepositPayTypeDtos, decimal reconId, int depId, SessionContext context);

        /// <summary>The payments of the pay types (comma-separated) taken in the drawer cashDrId, the drawers of the counts reconIds (comma-separated) or of the deposit depId.</summary>
        List<CheckDetailVO> getPayTypeDetails(int cashDrId, string locId, DateTime busDt, string drStats, string payTypes, string reconIds, int depId);

        /// <summary>The deposit's bills and coins of the currency of the cash pay type (CICSH CAD, UICSH USD).</summary>
        List<MvDepoDenominationDto> getDenominationForAdjustDiscardDeposit(int depId, string payType);

        List<DenominationVo> convertFromMvDepositDenToDenomination(List<MvDepoDenominationDto> denominations);

        MvDepositPayTypeDto getMvDepositPayTypeDto(int depId, string payType);

        MvDepositDto getDepositDto(int depId);

        /// <summary>The location's deposits that were made (not discarded), latest first.</summary>
        List<MvDepositDto> getDepositDtos(string locId);

        /// <summary>A drawer of the location's business day not yet reconciled (open, initialized or held) is an error a supervisor may accept.</summary>
        AppErrors ValidateForAllCashDrawerReconciled(DateTime busDt, string locId, SessionContext context);
    }
}
