/*
 * Records cash-office money movements: bank deposits made up of cash drawers, and the
 * reconciliation rows a drawer gets when its float is changed (M), it is reconciled (R) or it is
 * put on hold (H). A deposit is written in a TransactionScope together with its pay-type amounts,
 * its bill counts and the link to each selected drawer; an adjustment or discard of a deposit is
 * scoped the same way. The drawer methods each insert one reconciliation row through the
 * reconciliation DAO and return an informational message. toBills turns the USD and CAD
 * denomination lists into one list of bill rows for both the save and the adjustment paths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    public class CashDrawerCommandService : ICashDrawerCommandService
    {
        private readonly MvCdReconDao _mvCdReconDao;
        private readonly MvDepositDao _mvDepositDao;

        public CashDrawerCommandService(MvCdReconDao mvCdReconDao, MvDepositDao mvDepositDao)
        {
            _mvCdReconDao = mvCdReconDao;
            _mvDepositDao = mvDepositDao;
        }

        public AppErrors saveDepositCashDrawer(MvDepositDto deposit, List<ReconcileCashDrawerVO> drawers, bool overrideError, string userId, List<CommentDtoVO> comments, MvBusinessDayDto businessDay, List<MvDepositPayTypeDto> payTypes, List<DenominationVo> denominationsCad, List<DenominationVo> denominations, SessionContext context, string locId)
        {
            // The caller's deposit DTO is changed in place: it takes the location and business
            // date before it is inserted.
            deposit.LocId = locId;
            deposit.BusDt = businessDay.BusDt;
            // Writes that enlist in this scope are kept only if Complete is reached. An exception
            // on any step rolls back the deposit, its amounts and its drawer links together.
            using (TransactionScope scope = new TransactionScope())
            {
                int depId = _mvDepositDao.insertDeposit(deposit, userId);
                // USD bills come first, then CAD bills, in one list. Each row is tagged with its
                // currency, and denominations with a zero count are left out.
                _mvDepositDao.saveAmounts(depId, payTypes, toBills(denominations, "USD").Concat(toBills(denominationsCad, "CAD")).ToList());
                // Only drawers marked as selected are tied to the new deposit id. An unselected
                // drawer stays undeposited.
                foreach (ReconcileCashDrawerVO drawer in drawers.Where(d => d.SelectedFlag))
                {
                    _mvDepositDao.depositDrawer(depId, drawer.ReconcileId, userId);
                    // The same comment list is added to each selected drawer, keyed by that
                    // drawer's id and reconciliation id.
                    addComments(drawer.CashDrId, drawer.ReconcileId, comments, userId);
                }
                scope.Complete();
            }
            // The list is returned empty. A failure here comes back as an exception, not as an
            // entry in AppErrors.
            return new AppErrors();
        }

        public AppErrors saveAdjustDiscardDeposit(string button, List<MvDepositPayTypeDto> payTypes, MvDepositDto deposit, List<CommentDtoVO> comments, int depId, bool overrideError, List<DenominationVo> denominationsCad, List<DenominationVo> denominations, SessionContext context)
        {
            using (TransactionScope scope = new TransactionScope())
            {
                // The button is matched against the resource text of the discard button. Any other
                // text updates the deposit and replaces its amounts.
                if (button == AppResources.btnDiscard)
                {
                    _mvDepositDao.discardDeposit(depId, context.UserId);
                }
                else
                {
                    _mvDepositDao.updateDeposit(deposit, context.UserId);
                    _mvDepositDao.saveAmounts(depId, payTypes, toBills(denominations, "USD").Concat(toBills(denominationsCad, "CAD")).ToList());
                }
                scope.Complete();
            }
            return new AppErrors();
        }

        /// <summary>
        /// A null list gives no rows. For example, billCoin 20 with billAmt 3 and currency "USD"
        /// becomes CurrType "USD", BillCoin 20, BillCnt 3, while a billAmt of 0 is skipped.
        /// </summary>
        private static IEnumerable<MvDepoDenominationDto> toBills(List<DenominationVo> denominations, string currency)
        {
            return (denominations ?? new List<DenominationVo>()).Where(d => d.billAmt != 0).Select(d => new MvDepoDenominationDto { CurrType = currency, BillCoin = d.billCoin, BillCnt = d.billAmt });
        }

        private void addComments(int cashDrId, int reconId, List<CommentDtoVO> comments, string userId)
        {
            // Comments with blank text are skipped, so an empty comment box adds nothing.
            foreach (CommentDtoVO comment in comments.Where(c => StringUtil.isNotBlank(c.CommentTxt)))
                _mvDepositDao.addComment(cashDrId, reconId, comment.CommentTxt, userId);
        }

        public AppErrors maintainCashDrawer(List<DenominationVo> denominationsCad, List<DenominationVo> denominations, string irpFunction, int cashDrId, string operationType, string userId, SessionContext context, List<MvCdReconPayTypeDto> payTypes, DateTime busDt, SessionContext sessionContext)
        {
            // Operation "R" removes money, and any other code adds it. For example, with "R" and
            // UICSH amounts of 50 and 25, changeUsd is -75; changeCad is built the same way from
            // CICSH rows.
            int sign = operationType == "R" ? -1 : 1;
            decimal changeUsd = sign * payTypes.Where(p => p.PayType == "UICSH").Sum(p => p.Amt);
            decimal changeCad = sign * payTypes.Where(p => p.PayType == "CICSH").Sum(p => p.Amt);
            // The maintenance row (type M) records only the float changes and the denominations.
            // It gets no bank code, no file path and empty pay-type and comment lists.
            int reconId = _mvCdReconDao.insertRecon(cashDrId, "M", null, changeUsd, changeCad, null, context.UserId,
                new List<MvCdReconPayTypeDto>(), denominations, denominationsCad, new List<CommentDtoVO>(), null);
            AppErrors messages = new AppErrors();
            // The ENTCASH94 message names the drawer and the float read back for the new row with
            // the true flag. Reconcile uses that same flag for the USD float. The amount is
            // formatted with two decimals.
            messages.addAppError(new AppError(Constants.UtilSettings.ApplicationMessages("ENTCASH94", cashDrId.ToString(), _mvCdReconDao.getFloatAmt(reconId, true).ToString("0.00")).getMessage(), false));
            return messages;
        }

        public AppErrors reconcileCashDrawer(int cashDrId, List<MvCdReconPayTypeDto> payTypes, decimal closingFloatUsd, decimal closingFloatCad, string bankCode, List<DenominationVo> denominations, List<DenominationVo> denominationsCad, List<CommentDtoVO> comments, SessionContext context)
        {
            // The change is the closing float minus the float of the latest row before this one.
            // For example, a float of 200.00 and a closing amount of 150.00 give -50.00.
            MvCdReconDto latest = _mvCdReconDao.getMaxReconDto(cashDrId);
            decimal changeUsd = closingFloatUsd - _mvCdReconDao.getFloatAmt(latest.ReconId, true);
            decimal changeCad = closingFloatCad - _mvCdReconDao.getFloatAmt(latest.ReconId, false);
            // The new R row carries the counted pay types, the denominations and the comments,
            // along with the bank code.
            _mvCdReconDao.insertRecon(cashDrId, "R", bankCode, changeUsd, changeCad, null, context.UserId, payTypes, denominations, denominationsCad, comments, "R");
            AppErrors messages = new AppErrors();
            // The user named in ENTCASH92 is read from the row that was latest before this
            // reconciliation, not from the row just inserted.
            messages.addAppError(new AppError(Constants.UtilSettings.ApplicationMessages("ENTCASH92", cashDrId.ToString(), _mvCdReconDao.getRecon(latest.ReconId).UserId).getMessage(), false));
            return messages;
        }

        public AppErrors holdCashDrawer(List<DenominationVo> denominationsCad, List<DenominationVo> denominations, int cashDrId, string irpFunction, string userId, SessionContext context, List<MvCdReconPayTypeDto> payTypes, DateTime busDt, List<CommentDtoVO> comments, string bankCode, string checkDetailFilePath, string locId)
        {
            // A hold changes neither float, so both changes are 0. It stores the check-detail file
            // path along with the counts and comments.
            _mvCdReconDao.insertRecon(cashDrId, "H", bankCode, 0, 0, checkDetailFilePath, context.UserId, payTypes, denominations, denominationsCad, comments, "H");
            AppErrors messages = new AppErrors();
            // The ENTCASH17 message names the userId argument, not the session user who is
            // recorded on the row.
            messages.addAppError(new AppError(Constants.UtilSettings.ApplicationMessages("ENTCASH17", cashDrId.ToString(), userId).getMessage(), false));
            return messages;
        }
    }
}
